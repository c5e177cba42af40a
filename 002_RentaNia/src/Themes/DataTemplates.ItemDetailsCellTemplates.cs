/*
 * Builds, on each call, one fresh cell or view whose bindable properties are tied by path to
 * whatever object later becomes its binding context. Seven private factory methods each create a
 * single control and attach a new, empty name scope to it. All but the last then bind two to nine
 * properties before returning the control as object. No state is shared between the methods or
 * between calls, so every instance gets its own bindings and name scope. The bindings are created
 * before any binding context exists and resolve once one is assigned. A path the context lacks
 * leaves the target property at its default.
 */
namespace RentaNia.Themes
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	public partial class DataTemplates : global::Xamarin.Forms.ResourceDictionary
	{
		
		/// <summary>
		/// Builds a text cell showing the context's Title and Detail. The object return type
		/// matches the Func&lt;object&gt; loader that a Xamarin.Forms DataTemplate accepts, so the
		/// method has the shape of such a loader.
		/// </summary>
		private object LoadDataTemplate()
		{
		var firstRD = new RentaNia.Controls.TextCellWithHorizontalAlign();
		// Giving each instance its own NameScope means names registered under this cell resolve
		// only within it, not across sibling cells produced by the same method.
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			Xamarin.Forms.Xaml.BindingExtension titleExtension;
			titleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			titleExtension.Path = "Title";
			// ProvideValue is called with a null service provider. The Binding is built from the
			// extension's own Path, and no XAML parsing context is supplied. Mode is left unset,
			// so the target property's default binding mode applies. No converter is set either,
			// so the source value passes through unchanged.
			global::Xamarin.Forms.BindingBase titleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)titleExtension).ProvideValue(null);
			// SetBinding only records the binding. It resolves against Title once a BindingContext
			// is assigned, for example when the cell is given its row item. It updates again if
			// that object raises property-changed for Title.
			firstRD.SetBinding(RentaNia.Controls.TextCellWithHorizontalAlign.TitleProperty, titleBinding);
			Xamarin.Forms.Xaml.BindingExtension detailExtension;
			detailExtension = new Xamarin.Forms.Xaml.BindingExtension();
			detailExtension.Path = "Detail";
			global::Xamarin.Forms.BindingBase detailBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)detailExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.TextCellWithHorizontalAlign.DetailProperty, detailBinding);
		}
		// A new cell is returned on every call, never a shared instance, so bindings set on one
		// row cannot reach another.
		return firstRD;
		}
		
		/// <summary>
		/// Builds a button cell. Title supplies its label and OnClickCommand supplies the command
		/// exposed through CommandProperty. If the context has no OnClickCommand, the command stays
		/// at the property's default.
		/// </summary>
		private object LoadDataTemplate1()
		{
		var firstRD = new RentaNia.Controls.ButtonCell();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			Xamarin.Forms.Xaml.BindingExtension titleExtension;
			titleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			titleExtension.Path = "Title";
			global::Xamarin.Forms.BindingBase titleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)titleExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.ButtonCell.TitleProperty, titleBinding);
			Xamarin.Forms.Xaml.BindingExtension commandExtension;
			commandExtension = new Xamarin.Forms.Xaml.BindingExtension();
			commandExtension.Path = "OnClickCommand";
			global::Xamarin.Forms.BindingBase commandBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)commandExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.ButtonCell.CommandProperty, commandBinding);
		}
		return firstRD;
		}
		
		/// <summary>
		/// Builds a date cell. The context's IsBackOfficeOnly feeds IsAbleOpenDatePickerProperty;
		/// the names differ, but with no converter the value arrives as is. LinkedText feeds
		/// LinkedTextProperty.
		/// </summary>
		private object LoadDataTemplate2()
		{
		var firstRD = new RentaNia.Controls.DateCell();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			Xamarin.Forms.Xaml.BindingExtension pickerExtension;
			pickerExtension = new Xamarin.Forms.Xaml.BindingExtension();
			pickerExtension.Path = "IsBackOfficeOnly";
			global::Xamarin.Forms.BindingBase pickerBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)pickerExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DateCell.IsAbleOpenDatePickerProperty, pickerBinding);
			Xamarin.Forms.Xaml.BindingExtension linkedTextExtension;
			linkedTextExtension = new Xamarin.Forms.Xaml.BindingExtension();
			linkedTextExtension.Path = "LinkedText";
			global::Xamarin.Forms.BindingBase linkedTextBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)linkedTextExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DateCell.LinkedTextProperty, linkedTextBinding);
		}
		return firstRD;
		}
		
		/// <summary>
		/// Builds a titled cell with a check action view. IsSelected feeds CheckProperty and
		/// SelectedValueChangedCommand feeds CommandProperty. No Mode is set here, so whether a
		/// change in the check state flows back to IsSelected depends on CheckProperty's default
		/// binding mode.
		/// </summary>
		private object LoadDataTemplate3()
		{
		var firstRD = new RentaNia.Controls.TextCellWithCheckActionView();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			Xamarin.Forms.Xaml.BindingExtension titleExtension;
			titleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			titleExtension.Path = "Title";
			global::Xamarin.Forms.BindingBase titleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)titleExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.TextCellWithCheckActionView.TitleProperty, titleBinding);
			Xamarin.Forms.Xaml.BindingExtension checkExtension;
			checkExtension = new Xamarin.Forms.Xaml.BindingExtension();
			checkExtension.Path = "IsSelected";
			global::Xamarin.Forms.BindingBase checkBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)checkExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.TextCellWithCheckActionView.CheckProperty, checkBinding);
			Xamarin.Forms.Xaml.BindingExtension commandExtension;
			commandExtension = new Xamarin.Forms.Xaml.BindingExtension();
			commandExtension.Path = "SelectedValueChangedCommand";
			global::Xamarin.Forms.BindingBase commandBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)commandExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.TextCellWithCheckActionView.CommandProperty, commandBinding);
		}
		return firstRD;
		}
		
		/// <summary>
		/// Builds a removable text cell. Title and Detail are bound as in LoadDataTemplate, and
		/// RemoveCommand is added on RemoveCommandProperty. All three resolve against the same
		/// context object.
		/// </summary>
		private object LoadDataTemplate4()
		{
		var firstRD = new RentaNia.Controls.RemovableTextCell();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			Xamarin.Forms.Xaml.BindingExtension titleExtension;
			titleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			titleExtension.Path = "Title";
			global::Xamarin.Forms.BindingBase titleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)titleExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.RemovableTextCell.TitleProperty, titleBinding);
			Xamarin.Forms.Xaml.BindingExtension detailExtension;
			detailExtension = new Xamarin.Forms.Xaml.BindingExtension();
			detailExtension.Path = "Detail";
			global::Xamarin.Forms.BindingBase detailBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)detailExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.RemovableTextCell.DetailProperty, detailBinding);
			Xamarin.Forms.Xaml.BindingExtension removeExtension;
			removeExtension = new Xamarin.Forms.Xaml.BindingExtension();
			removeExtension.Path = "RemoveCommand";
			global::Xamarin.Forms.BindingBase removeBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)removeExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.RemovableTextCell.RemoveCommandProperty, removeBinding);
		}
		return firstRD;
		}
		
		/// <summary>
		/// Builds the largest template: nine bindings on one control. There are three commands
		/// (ScanDmcCodeCommand, EnterBatchNumberCommand, EnterSerialNumberCommand) and three value
		/// and title pairs (BatchNumber, ArticleNumber, SerialNumber and their Title counterparts).
		/// All nine resolve against one binding context, so that object must expose every path for
		/// every field to fill.
		/// </summary>
		private object LoadDataTemplate5()
		{
		var firstRD = new RentaNia.Controls.DmcCodeAttributesControl();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		{
			// Each binding below follows the same three steps: set Path, turn the extension into a
			// BindingBase, attach it to one bindable property. Each targets a different property,
			// so their order among themselves does not change the result.
			Xamarin.Forms.Xaml.BindingExtension scanExtension;
			scanExtension = new Xamarin.Forms.Xaml.BindingExtension();
			scanExtension.Path = "ScanDmcCodeCommand";
			global::Xamarin.Forms.BindingBase scanBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)scanExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.ScanDmcCodeCommandProperty, scanBinding);
			Xamarin.Forms.Xaml.BindingExtension batchNumberExtension;
			batchNumberExtension = new Xamarin.Forms.Xaml.BindingExtension();
			batchNumberExtension.Path = "BatchNumber";
			global::Xamarin.Forms.BindingBase batchNumberBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)batchNumberExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.BatchNumberProperty, batchNumberBinding);
			Xamarin.Forms.Xaml.BindingExtension batchNumberTitleExtension;
			batchNumberTitleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			batchNumberTitleExtension.Path = "BatchNumberTitle";
			global::Xamarin.Forms.BindingBase batchNumberTitleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)batchNumberTitleExtension).ProvideValue(null);
			// BatchNumberTitle is a separate path from BatchNumber, so the caption and the value
			// update independently when the context raises changes for either.
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.BatchNumberTitleProperty, batchNumberTitleBinding);
			Xamarin.Forms.Xaml.BindingExtension articleNumberExtension;
			articleNumberExtension = new Xamarin.Forms.Xaml.BindingExtension();
			articleNumberExtension.Path = "ArticleNumber";
			global::Xamarin.Forms.BindingBase articleNumberBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)articleNumberExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.ArticleNumberProperty, articleNumberBinding);
			Xamarin.Forms.Xaml.BindingExtension articleNumberTitleExtension;
			articleNumberTitleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			articleNumberTitleExtension.Path = "ArticleNumberTitle";
			global::Xamarin.Forms.BindingBase articleNumberTitleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)articleNumberTitleExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.ArticleNumberTitleProperty, articleNumberTitleBinding);
			Xamarin.Forms.Xaml.BindingExtension serialNumberExtension;
			serialNumberExtension = new Xamarin.Forms.Xaml.BindingExtension();
			serialNumberExtension.Path = "SerialNumber";
			global::Xamarin.Forms.BindingBase serialNumberBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)serialNumberExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.SerialNumberProperty, serialNumberBinding);
			Xamarin.Forms.Xaml.BindingExtension serialNumberTitleExtension;
			serialNumberTitleExtension = new Xamarin.Forms.Xaml.BindingExtension();
			serialNumberTitleExtension.Path = "SerialNumberTitle";
			global::Xamarin.Forms.BindingBase serialNumberTitleBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)serialNumberTitleExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.SerialNumberTitleProperty, serialNumberTitleBinding);
			Xamarin.Forms.Xaml.BindingExtension enterBatchNumberExtension;
			enterBatchNumberExtension = new Xamarin.Forms.Xaml.BindingExtension();
			enterBatchNumberExtension.Path = "EnterBatchNumberCommand";
			global::Xamarin.Forms.BindingBase enterBatchNumberBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)enterBatchNumberExtension).ProvideValue(null);
			// The two Enter commands are bound separately from the scan command, so the context
			// can supply a different handler for each of the three actions.
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.EnterBatchNumberCommandProperty, enterBatchNumberBinding);
			Xamarin.Forms.Xaml.BindingExtension enterSerialNumberExtension;
			enterSerialNumberExtension = new Xamarin.Forms.Xaml.BindingExtension();
			enterSerialNumberExtension.Path = "EnterSerialNumberCommand";
			global::Xamarin.Forms.BindingBase enterSerialNumberBinding = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)enterSerialNumberExtension).ProvideValue(null);
			firstRD.SetBinding(RentaNia.Controls.DmcCodeAttributesControl.EnterSerialNumberCommandProperty, enterSerialNumberBinding);
		}
		return firstRD;
		}
		
		/// <summary>
		/// Returns a ViewCell with no View and no bindings. Its item still becomes its binding
		/// context when the cell is used, but nothing in the cell reads from it.
		/// </summary>
		private object LoadDataTemplate6()
		{
		var firstRD = new global::Xamarin.Forms.ViewCell();
		global::Xamarin.Forms.Internals.NameScope.SetNameScope(firstRD, new global::Xamarin.Forms.Internals.NameScope());
		// The name scope is attached here just as in the other methods, so every returned object
		// is set up the same way regardless of its type.
		return firstRD;
		}
	}
}
