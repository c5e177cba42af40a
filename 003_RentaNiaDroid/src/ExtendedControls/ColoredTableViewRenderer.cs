/*
 * Configures the native Android list behind a Xamarin.Forms TableView. It hides the selection
 * highlight and all row dividers, then hands row building to ColoredHeaderTableViewModelRenderer.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using RentaNia.Constants;
using RentaNia.Droid.CameraControl;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AView = Android.Views.View;
using Color = Xamarin.Forms.Color;
using ListView = Android.Widget.ListView;

namespace RentaNia.Droid.ExtendedControls
{
	public class ColoredTableViewRenderer : TableViewRenderer
	{
		public ColoredTableViewRenderer(Context context) : base(context)
		{
		}

		protected override TableViewModelRenderer GetModelRenderer(ListView listView, TableView view)
		{
			// With no list, the styling is skipped, but the model renderer is still created.
			if (listView != null)
			{
				listView.SetSelector(global::Android.Resource.Color.Transparent);
				listView.CacheColorHint = Android.Graphics.Color.Transparent;

				// Remove the lines
				listView.Divider.SetTint(Color.Transparent.GetHashCode());
				listView.SetHeaderDividersEnabled(false);
				listView.SetFooterDividersEnabled(false);
				listView.Divider = new ColorDrawable(Color.Transparent.ToAndroid());
				// A zero divider height leaves no gap between rows, even though the divider is
				// already transparent.
				listView.DividerHeight = 0;
			}

			return new ColoredHeaderTableViewModelRenderer(Context, listView, view);
		}

	}
}
