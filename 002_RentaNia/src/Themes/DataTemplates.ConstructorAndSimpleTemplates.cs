using RentaNia.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Themes
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DataTemplates : ResourceDictionary
	{
		public DataTemplates()
		{
			InitializeComponent();
			// Called after InitializeComponent, so the resources loaded from XAML are already in
			// the dictionary before more templates are added.
			AddTemplates();
		}

		private static DataTemplate CreateValueTextCellTemplate()
		{
			// The factory lambda runs each time the template is used, so every item gets its own
			// new cell rather than a shared one.
			return new DataTemplate(() => new ValueTextCell());
		}

		private static DataTemplate CreateMiniatureImageTemplate()
		{
			return new DataTemplate(() => new MiniatureImageControl());
		}
	}
}
