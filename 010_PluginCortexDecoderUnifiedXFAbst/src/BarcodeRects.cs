/*
 * Groups several barcode outlines with their count, the shape GetScannedBarcodeRectangles returns.
 */
namespace Plugin.CortexDecoderUnifiedXF.Abstractions
{
	public struct BarcodeRects
	{
		public BarcodeBounds[] rectsArray { get; set; }
		public int rectsCnt { get; set; }

		public BarcodeRects(BarcodeBounds[] rects) {
			rectsArray = rects;
			rectsCnt = rects.Length;	
		}
	};
}
