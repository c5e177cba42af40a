/*
 * Pairs a corner index with a SkiaSharp offset.
 */
using SkiaSharp;

namespace RentaNia.Helpers {
    //Touch input coordinates
    public struct TouchPoint
    {
        public int CornerIndex { get; set; }
        public SKPoint Offset { get; set; }
    }
}
