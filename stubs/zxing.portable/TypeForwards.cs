// Stands in for zxing.portable: the types 002's XAML names under assembly=zxing.portable, forwarded to ZXing.Net's zxing.
using System.Runtime.CompilerServices;

[assembly: TypeForwardedTo(typeof(ZXing.Common.EncodingOptions))]
[assembly: TypeForwardedTo(typeof(ZXing.BarcodeFormat))]
