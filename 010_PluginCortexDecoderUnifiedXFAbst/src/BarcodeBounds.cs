/*
 * Holds one barcode's outline as an array of points and their count.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public struct BarcodeBounds
	{
		public BarcodeCoordinate[] pointsArray { get; set; }
		public int pointsCnt { get; set; }

		public BarcodeBounds(BarcodeCoordinate[] points) {
			pointsArray = points;
			// The count is fixed here; replacing pointsArray later does not update it.
			pointsCnt = points.Length;	
		}
	};
}
