/*
 * Holds one float x, y point of a barcode outline.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public struct BarcodeCoordinate
	{
		public float x { get; set; }

		public float y { get; set; }

		public BarcodeCoordinate(float xPos, float yPos) { 
			x = xPos;
			y = yPos;
		}
	};
}
