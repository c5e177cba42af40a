/*
 * Builds the row layouts used by list views as part of a resource dictionary: one nested class
 * builds a project-list row as a ViewCell, with an icon, a title bound to Title and a separator
 * line; another builds an AttributeTextCell whose five properties are bound to the item. Each
 * LoadDataTemplate call returns a new cell, so rows never share element instances. The project-row
 * builder creates every element first, then sets properties. It resolves each static resource
 * through a service provider that carries the chain of enclosing elements followed by the entries
 * of parentValues, which must be assigned before the call. ResourceTemplate here holds only the
 * same two fields.
 */
namespace RentaNia.Themes {
    /// <summary>
    /// DataTemplates.
    /// </summary>
    public partial class DataTemplates : global::Xamarin.Forms.ResourceDictionary {
        
        /// <summary>
        /// Clase que almacena cada elemento del listview que muestra la lista de proyectos.
        /// </summary>
        private class ProjectListItemTemplate {
            
            // Field for passing parent values through to the inflator invoke lambda
            internal object[] parentValues;
            
            // Field for passing root through to the inflator invoke lambda
            internal RentaNia.Themes.DataTemplates root;
            
            // Default constructor for private nested subclass
            public ProjectListItemTemplate() {
            }
            
            /// <summary>
            /// Returns a new ViewCell as object. Its view is a Grid with a fixed 54-unit column and
            /// a star column. The first column holds an inner Grid containing a 32×32 image, the
            /// second holds a label bound to Title, and a BoxView spans both. This method reads
            /// this.parentValues.Length several times, so parentValues must be non-null before the
            /// call or a NullReferenceException is thrown. Any lookup that cannot be resolved stops
            /// the build before the cell is returned.
            /// </summary>
            internal object LoadDataTemplate() {
                // All elements are constructed up front, each registered with its XAML position
                // for visual diagnostics. This is done before any property is set so that later
                // steps can put any element, including outer ones like Grid2 and ViewCell1, into
                // the parent arrays regardless of nesting order.
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(StaticResourceExtension1 = new global::Xamarin.Forms.Xaml.StaticResourceExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 402, 23);
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(ColumnDefinition1 = new global::Xamarin.Forms.ColumnDefinition(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 404, 26);
                global::Xamarin.Forms.ColumnDefinition ColumnDefinition2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(ColumnDefinition2 = new global::Xamarin.Forms.ColumnDefinition(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 405, 26);
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(StaticResourceExtension2 = new global::Xamarin.Forms.Xaml.StaticResourceExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 410, 32);
                global::Xamarin.Forms.Image Image1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(Image1 = new global::Xamarin.Forms.Image(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 410, 26);
                global::Xamarin.Forms.Grid Grid1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(Grid1 = new global::Xamarin.Forms.Grid(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 408, 22);
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 418, 28);
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(StaticResourceExtension3 = new global::Xamarin.Forms.Xaml.StaticResourceExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 420, 28);
                global::Xamarin.Forms.Label Label2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(Label2 = new global::Xamarin.Forms.Label(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 418, 22);
                global::Xamarin.Forms.Xaml.StaticResourceExtension StaticResourceExtension4;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(StaticResourceExtension4 = new global::Xamarin.Forms.Xaml.StaticResourceExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 425, 30);
                global::Xamarin.Forms.BoxView BoxView1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BoxView1 = new global::Xamarin.Forms.BoxView(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 425, 22);
                global::Xamarin.Forms.Grid Grid2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(Grid2 = new global::Xamarin.Forms.Grid(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 401, 18);
                global::Xamarin.Forms.ViewCell ViewCell1;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(ViewCell1 = new global::Xamarin.Forms.ViewCell(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 399, 10);
                // The name scope is attached to the ViewCell, so names in each built cell resolve
                // within that cell only. The same scope object is handed to every
                // SimpleValueTargetProvider below.
                global::Xamarin.Forms.Internals.NameScope __ns = new global::Xamarin.Forms.Internals.NameScope();
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(ViewCell1, __ns);
                // Zero column spacing makes the icon column and the text column touch; the visible
                // gaps come only from the image and label margins.
                Grid2.SetValue(global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0D);
                // The minimum row height comes from a static resource rather than a literal, so it
                // is found by walking the parent objects supplied in the service provider
                // assembled in the next steps.
                StaticResourceExtension1.Key = "ItemsSearchListViewMinRowHeight";
                global::Xamarin.Forms.Xaml.StaticResourceExtension __valueproviderStaticResourceExtension1 = StaticResourceExtension1;
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider117 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider116 = __serviceProvider117;
                global::System.Type __type380 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
                int __it93;
                // The lookup chain puts this element's own ancestors first, innermost at index 0,
                // then the caller's parentValues shifted by 2. For example, three incoming entries
                // give a length-5 array [Grid2, ViewCell1, p0, p1, p2]. Resources on the grid or
                // cell are therefore checked before those of outer objects.
                object[] __dataTemplateParentValues117 = new object[(__it93 = this.parentValues.Length) + 2];
                global::System.Array.Copy(this.parentValues, 0, __dataTemplateParentValues117, 2, __it93);
                __dataTemplateParentValues117[0] = Grid2;
                __dataTemplateParentValues117[1] = ViewCell1;
                // The target provider tells the extension which object and property it is filling,
                // here MinimumHeightRequest, and exposes the parent array. The same provider is
                // registered under both IProvideValueTarget and IReferenceProvider.
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __provider15 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__dataTemplateParentValues117, global::Xamarin.Forms.VisualElement.MinimumHeightRequestProperty, __ns);
                object __provider14 = __provider15;
                __serviceProvider116.Add(__type380, __provider15);
                __serviceProvider117.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __provider14);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider115 = __serviceProvider117;
                global::System.Type __type381 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
                // These prefixes mirror the namespace declarations of the XAML source. With them,
                // a type name met while providing the value can be resolved against this assembly.
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver8 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __nsResolver8.Add("", "http://xamarin.com/schemas/2014/forms");
                __nsResolver8.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __nsResolver8.Add("extendedControls", "clr-namespace:RentaNia.ExtendedControls");
                __nsResolver8.Add("controls", "clr-namespace:RentaNia.Controls");
                __nsResolver8.Add("behaviors", "clr-namespace:RentaNia.Behaviors");
                __nsResolver8.Add("converters", "clr-namespace:RentaNia.Converters");
                __nsResolver8.Add("system", "clr-namespace:System;assembly=netstandard");
                __nsResolver8.Add("dataTemplateSelectors", "clr-namespace:RentaNia.Themes.DataTemplateSelectors");
                __serviceProvider115.Add(__type381, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver8, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(DataTemplates.ProjectListItemTemplate)).Assembly));
                // The stored line and column let an error raised during this lookup point at the
                // matching spot in the XAML file.
                __serviceProvider117.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(402, 23)));
                var __v137 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__valueproviderStaticResourceExtension1).ProvideValue(__serviceProvider117);
                // The result is unboxed to double, so the resource under this key must be a boxed
                // double. A boxed int would throw InvalidCastException here even though it is
                // numeric.
                Grid2.MinimumHeightRequest = (double)__v137;
                // GridLengthTypeConverter turns "54" into an absolute width of 54. "*" on the next
                // column becomes a one-star width that takes whatever remains. For example, a
                // 360-wide cell gives the text column 306.
                ColumnDefinition1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("54"));
                Grid2.ColumnDefinitions.Add(ColumnDefinition1);
                ColumnDefinition2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("*"));
                Grid2.ColumnDefinitions.Add(ColumnDefinition2);
                // The inner grid sits in the fixed 54-unit column, so the icon never competes with
                // the title for width.
                Grid1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                // The icon style is looked up the same way as the row height, but the target
                // property is Style.
                StaticResourceExtension2.Key = "CenteredImageStyle";
                global::Xamarin.Forms.Xaml.StaticResourceExtension __valueproviderStaticResourceExtension2 = StaticResourceExtension2;
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider121 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider120 = __serviceProvider121;
                global::System.Type __type383 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
                int __it95;
                // The image is nested one level deeper than the label, inside Grid1, so its chain
                // has four own entries: Image1, Grid1, Grid2, ViewCell1. The incoming parentValues
                // start at index 4; three incoming entries give a length-7 array.
                object[] __dataTemplateParentValues121 = new object[(__it95 = this.parentValues.Length) + 4];
                global::System.Array.Copy(this.parentValues, 0, __dataTemplateParentValues121, 4, __it95);
                __dataTemplateParentValues121[0] = Image1;
                __dataTemplateParentValues121[1] = Grid1;
                __dataTemplateParentValues121[2] = Grid2;
                __dataTemplateParentValues121[3] = ViewCell1;
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __provider17 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__dataTemplateParentValues121, global::Xamarin.Forms.VisualElement.StyleProperty, __ns);
                object __provider16 = __provider17;
                __serviceProvider120.Add(__type383, __provider17);
                __serviceProvider121.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __provider16);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider119 = __serviceProvider121;
                global::System.Type __type384 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver9 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __nsResolver9.Add("", "http://xamarin.com/schemas/2014/forms");
                __nsResolver9.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __nsResolver9.Add("extendedControls", "clr-namespace:RentaNia.ExtendedControls");
                __nsResolver9.Add("controls", "clr-namespace:RentaNia.Controls");
                __nsResolver9.Add("behaviors", "clr-namespace:RentaNia.Behaviors");
                __nsResolver9.Add("converters", "clr-namespace:RentaNia.Converters");
                __nsResolver9.Add("system", "clr-namespace:System;assembly=netstandard");
                __nsResolver9.Add("dataTemplateSelectors", "clr-namespace:RentaNia.Themes.DataTemplateSelectors");
                __serviceProvider119.Add(__type384, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver9, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(DataTemplates.ProjectListItemTemplate)).Assembly));
                __serviceProvider121.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(410, 32)));
                var __v138 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__valueproviderStaticResourceExtension2).ProvideValue(__serviceProvider121);
                // The cast requires the resource under CenteredImageStyle to be a Style. The local
                // values set next take precedence over any setters in that style for the same
                // properties.
                Image1.Style = (global::Xamarin.Forms.Style)__v138;
                // The image is 32×32 with margins 6 left, 12 top, 0 right and 12 bottom, so it
                // asks for 38 of the column's 54 units of width and 56 units of height.
                Image1.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(6, 12, 0, 12));
                Image1.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 32D);
                Image1.SetValue(global::Xamarin.Forms.VisualElement.WidthRequestProperty, 32D);
                // ImageSourceConverter turns the file name into an image source. How the file is
                // located is left to the platform.
                Image1.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ic_search_project.png"));
                // The image goes into the inner grid and that grid into the outer grid before the
                // label is added. Child order sets drawing order, so later children draw over
                // earlier ones where they overlap.
                Grid1.Children.Add(Image1);
                Grid2.Children.Add(Grid1);
                // The label text binds to Title on the cell's binding context, which is the list
                // item the row displays. The binding extension is given no service provider
                // because building a plain path binding needs none.
                BindingExtension1.Path = "Title";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension1 = BindingExtension1;
                global::Xamarin.Forms.BindingBase __valueproviderBinding1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension1).ProvideValue(null);
                Label2.SetBinding(global::Xamarin.Forms.Label.TextProperty, __valueproviderBinding1);
                // Column 1 is the star column, so long titles wrap or truncate within the width
                // left after the 54-unit icon column.
                Label2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                // The label's style chain has three own entries, Label2, Grid2 and ViewCell1,
                // because the label is a direct child of the outer grid.
                StaticResourceExtension3.Key = "MultiLineTruncatedLabelTemplatesStyle";
                global::Xamarin.Forms.Xaml.StaticResourceExtension __valueproviderStaticResourceExtension3 = StaticResourceExtension3;
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider125 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider124 = __serviceProvider125;
                global::System.Type __type386 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
                int __it97;
                object[] __dataTemplateParentValues125 = new object[(__it97 = this.parentValues.Length) + 3];
                global::System.Array.Copy(this.parentValues, 0, __dataTemplateParentValues125, 3, __it97);
                __dataTemplateParentValues125[0] = Label2;
                __dataTemplateParentValues125[1] = Grid2;
                __dataTemplateParentValues125[2] = ViewCell1;
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __provider19 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__dataTemplateParentValues125, global::Xamarin.Forms.VisualElement.StyleProperty, __ns);
                object __provider18 = __provider19;
                __serviceProvider124.Add(__type386, __provider19);
                __serviceProvider125.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __provider18);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider123 = __serviceProvider125;
                global::System.Type __type387 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver10 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __nsResolver10.Add("", "http://xamarin.com/schemas/2014/forms");
                __nsResolver10.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __nsResolver10.Add("extendedControls", "clr-namespace:RentaNia.ExtendedControls");
                __nsResolver10.Add("controls", "clr-namespace:RentaNia.Controls");
                __nsResolver10.Add("behaviors", "clr-namespace:RentaNia.Behaviors");
                __nsResolver10.Add("converters", "clr-namespace:RentaNia.Converters");
                __nsResolver10.Add("system", "clr-namespace:System;assembly=netstandard");
                __nsResolver10.Add("dataTemplateSelectors", "clr-namespace:RentaNia.Themes.DataTemplateSelectors");
                __serviceProvider123.Add(__type387, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver10, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(DataTemplates.ProjectListItemTemplate)).Assembly));
                __serviceProvider125.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(420, 28)));
                var __v139 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__valueproviderStaticResourceExtension3).ProvideValue(__serviceProvider125);
                // As with the image, this cast requires a Style. The font size, alignment and
                // margin set afterwards override matching setters from it.
                Label2.Style = (global::Xamarin.Forms.Style)__v139;
                // The font size goes through FontSizeConverter as an extended converter that
                // receives a service provider. That converter also accepts named sizes, whose
                // meaning depends on the target element. The plain string "16" becomes 16.0.
                global::Xamarin.Forms.Label __self38 = Label2;
                global::Xamarin.Forms.BindableProperty __bindabundefined4 = global::Xamarin.Forms.Label.FontSizeProperty;
                global::Xamarin.Forms.FontSizeConverter __converter4 = new global::Xamarin.Forms.FontSizeConverter();
                string __value4 = "16";
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider129 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider128 = __serviceProvider129;
                global::System.Type __type389 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
                int __it99;
                // This provider repeats the label's three-entry parent chain, but the target
                // property is FontSize instead of Style.
                object[] __dataTemplateParentValues129 = new object[(__it99 = this.parentValues.Length) + 3];
                global::System.Array.Copy(this.parentValues, 0, __dataTemplateParentValues129, 3, __it99);
                __dataTemplateParentValues129[0] = Label2;
                __dataTemplateParentValues129[1] = Grid2;
                __dataTemplateParentValues129[2] = ViewCell1;
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __provider21 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__dataTemplateParentValues129, global::Xamarin.Forms.Label.FontSizeProperty, __ns);
                object __provider20 = __provider21;
                __serviceProvider128.Add(__type389, __provider21);
                __serviceProvider129.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __provider20);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider127 = __serviceProvider129;
                global::System.Type __type390 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver11 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __nsResolver11.Add("", "http://xamarin.com/schemas/2014/forms");
                __nsResolver11.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __nsResolver11.Add("extendedControls", "clr-namespace:RentaNia.ExtendedControls");
                __nsResolver11.Add("controls", "clr-namespace:RentaNia.Controls");
                __nsResolver11.Add("behaviors", "clr-namespace:RentaNia.Behaviors");
                __nsResolver11.Add("converters", "clr-namespace:RentaNia.Converters");
                __nsResolver11.Add("system", "clr-namespace:System;assembly=netstandard");
                __nsResolver11.Add("dataTemplateSelectors", "clr-namespace:RentaNia.Themes.DataTemplateSelectors");
                __serviceProvider127.Add(__type390, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver11, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(DataTemplates.ProjectListItemTemplate)).Assembly));
                __serviceProvider129.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(421, 28)));
                __self38.SetValue(__bindabundefined4, ((global::Xamarin.Forms.IExtendedTypeConverter)__converter4).ConvertFromInvariantString(__value4, __serviceProvider129));
                // Centering the label vertically keeps a one-line title level with the icon when
                // the row is taller than the text. The margin of 0 left, 4 top, 16 right and 4
                // bottom keeps text off the right edge.
                Label2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
                Label2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 4, 16, 4));
                Grid2.Children.Add(Label2);
                // The separator's look comes entirely from the ItemSeparatorBoxViewStyle resource.
                // Only its column span is set locally.
                StaticResourceExtension4.Key = "ItemSeparatorBoxViewStyle";
                global::Xamarin.Forms.Xaml.StaticResourceExtension __valueproviderStaticResourceExtension4 = StaticResourceExtension4;
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider133 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider132 = __serviceProvider133;
                global::System.Type __type392 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
                int __it101;
                // The BoxView is a direct child of the outer grid, so its chain matches the
                // label's shape: BoxView1, Grid2, ViewCell1, then the incoming entries from index
                // 3.
                object[] __dataTemplateParentValues133 = new object[(__it101 = this.parentValues.Length) + 3];
                global::System.Array.Copy(this.parentValues, 0, __dataTemplateParentValues133, 3, __it101);
                __dataTemplateParentValues133[0] = BoxView1;
                __dataTemplateParentValues133[1] = Grid2;
                __dataTemplateParentValues133[2] = ViewCell1;
                global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider __provider23 = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__dataTemplateParentValues133, global::Xamarin.Forms.VisualElement.StyleProperty, __ns);
                object __provider22 = __provider23;
                __serviceProvider132.Add(__type392, __provider23);
                __serviceProvider133.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), __provider22);
                global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider131 = __serviceProvider133;
                global::System.Type __type393 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
                global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __nsResolver12 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
                __nsResolver12.Add("", "http://xamarin.com/schemas/2014/forms");
                __nsResolver12.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
                __nsResolver12.Add("extendedControls", "clr-namespace:RentaNia.ExtendedControls");
                __nsResolver12.Add("controls", "clr-namespace:RentaNia.Controls");
                __nsResolver12.Add("behaviors", "clr-namespace:RentaNia.Behaviors");
                __nsResolver12.Add("converters", "clr-namespace:RentaNia.Converters");
                __nsResolver12.Add("system", "clr-namespace:System;assembly=netstandard");
                __nsResolver12.Add("dataTemplateSelectors", "clr-namespace:RentaNia.Themes.DataTemplateSelectors");
                __serviceProvider131.Add(__type393, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__nsResolver12, global::System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof(DataTemplates.ProjectListItemTemplate)).Assembly));
                __serviceProvider133.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(425, 30)));
                var __v140 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)__valueproviderStaticResourceExtension4).ProvideValue(__serviceProvider133);
                // This cast requires the ItemSeparatorBoxViewStyle resource to be a Style, as with
                // the other two style lookups.
                BoxView1.Style = (global::Xamarin.Forms.Style)__v140;
                // The outer grid defines no rows, so every child shares one row. The BoxView spans
                // both columns and, being added last, is drawn over the icon and label wherever
                // they overlap. Its position within the row comes from its style.
                BoxView1.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
                Grid2.Children.Add(BoxView1);
                // The grid is assigned as the cell's view only after all children are in place.
                // The ViewCell, not the grid, is the object returned.
                ViewCell1.View = Grid2;
                return ViewCell1;
            }
        }
        
        /// <summary>
        /// Builds the cell used for attribute rows: a new AttributeTextCell whose display and
        /// action properties are each bound by path to the item in its binding context. No static
        /// resources are looked up and no layout values are set locally.
        /// </summary>
        private class AttributeCellTemplate {
            
            // Field for passing parent values through to the inflator invoke lambda
            internal object[] parentValues;
            
            // Field for passing root through to the inflator invoke lambda
            internal RentaNia.Themes.DataTemplates root;
            
            // Default constructor for private nested subclass
            public AttributeCellTemplate() {
            }
            
            /// <summary>
            /// Returns a new AttributeTextCell on each call, with five bindings set and nothing
            /// else. Unlike the project-row builder, it never reads parentValues, because no lookup
            /// here needs a parent chain.
            /// </summary>
            internal object LoadDataTemplate() {
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 435, 13);
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension3;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension3 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 436, 13);
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension4;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension4 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 437, 13);
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension5;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension5 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 438, 13);
                global::Xamarin.Forms.Xaml.BindingExtension BindingExtension6;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(BindingExtension6 = new global::Xamarin.Forms.Xaml.BindingExtension(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 439, 13);
                global::RentaNia.Controls.AttributeTextCell AttributeTextCell2;
                global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(AttributeTextCell2 = new global::RentaNia.Controls.AttributeTextCell(), new global::System.Uri("Themes/DataTemplates.xaml;assembly=RentaNia", global::System.UriKind.Relative), 434, 10);
                global::Xamarin.Forms.Internals.NameScope __ns = new global::Xamarin.Forms.Internals.NameScope();
                // Each built cell gets its own name scope, as in the project-row template. No
                // element inside this cell is looked up through it in this method.
                global::Xamarin.Forms.Internals.NameScope.SetNameScope(AttributeTextCell2, __ns);
                // Title and Detail bind by name to same-named properties on the item. If the item
                // changes them and raises change notifications, the cell updates.
                BindingExtension2.Path = "Title";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension5 = BindingExtension2;
                global::Xamarin.Forms.BindingBase __valueproviderBinding5 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension5).ProvideValue(null);
                AttributeTextCell2.SetBinding(global::RentaNia.Controls.AttributeTextCell.TitleProperty, __valueproviderBinding5);
                BindingExtension3.Path = "Detail";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension6 = BindingExtension3;
                global::Xamarin.Forms.BindingBase __valueproviderBinding6 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension6).ProvideValue(null);
                AttributeTextCell2.SetBinding(global::RentaNia.Controls.AttributeTextCell.DetailProperty, __valueproviderBinding6);
                // LinkedText on the cell comes from the item's LinkedText property.
                BindingExtension4.Path = "LinkedText";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension7 = BindingExtension4;
                global::Xamarin.Forms.BindingBase __valueproviderBinding7 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension7).ProvideValue(null);
                AttributeTextCell2.SetBinding(global::RentaNia.Controls.AttributeTextCell.LinkedTextProperty, __valueproviderBinding7);
                // The item's property is named OnClickCommand but feeds the cell's
                // CommandProperty. An item type must expose OnClickCommand, not Command, for the
                // cell to receive an action.
                BindingExtension5.Path = "OnClickCommand";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension8 = BindingExtension5;
                global::Xamarin.Forms.BindingBase __valueproviderBinding8 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension8).ProvideValue(null);
                AttributeTextCell2.SetBinding(global::RentaNia.Controls.AttributeTextCell.CommandProperty, __valueproviderBinding8);
                // The item's IsVisibleActionArrow value drives the cell property of the same name,
                // letting each item choose per row whether that arrow is visible.
                BindingExtension6.Path = "IsVisibleActionArrow";
                global::Xamarin.Forms.Xaml.BindingExtension __valueproviderBindingExtension9 = BindingExtension6;
                global::Xamarin.Forms.BindingBase __valueproviderBinding9 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__valueproviderBindingExtension9).ProvideValue(null);
                AttributeTextCell2.SetBinding(global::RentaNia.Controls.AttributeTextCell.IsVisibleActionArrowProperty, __valueproviderBinding9);
                // The cell is returned as object with only bindings applied. Its values stay unset
                // until a binding context is assigned to it.
                return AttributeTextCell2;
            }
        }
        
        private partial class ResourceTemplate {
            
            // Field for passing parent values through to the inflator invoke lambda
            internal object[] parentValues;
            
            // Field for passing root through to the inflator invoke lambda
            internal RentaNia.Themes.DataTemplates root;
            
            // Default constructor for private nested subclass
            public ResourceTemplate() {
            }
        }
    }
}
