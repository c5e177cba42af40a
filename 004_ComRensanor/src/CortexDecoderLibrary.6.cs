using System;
using Android.Runtime;

namespace Com.Rensanor
{
	public partial class CortexDecoderLibrary : Java.Lang.Object
	{
		public partial class Symbologies : Java.Lang.Object
		{
		}
	}
}
