/*
 * Resolves a XAML image name to an ImageSource per platform. iOS looks under "Images/", Android
 * uses the bare name, and other platforms or a null Source give null.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.MarkupExtensions
{
	/// <summary>
	/// Lets XAML supply Source as element content.
	/// </summary>
	[ContentProperty("Source")]
	public class ImagePathMarkupExtension : IMarkupExtension
	{
		public string Source { get; set; }

		public object ProvideValue(IServiceProvider serviceProvider)
		{
			ImageSource imageSource = null;

			if (Source != null)
			{
				switch (Device.RuntimePlatform)
				{
					case Device.iOS:
						imageSource = ImageSource.FromFile("Images/" + Source);
						break;
					case Device.Android:
						imageSource = ImageSource.FromFile(Source);
						break;
					default:
						imageSource = null;
						break;
				}
			}

			return imageSource;
		}
	}
}
