// Stands in for Xamarin.Forms.Platform.Android's renderer bases: a renderer is a view group that takes an element (SetElement), raises
// OnElementChanged, follows the element's PropertyChanged, bounds and focus requests, holds its native control as its child and, as
// Forms' packager does, its child elements' renderers; the element's effects are attached to it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Xamarin.Forms.Internals;
using AListView = Android.Widget.ListView;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public interface IPickerRenderer
    {
        void OnClick();
    }

    public interface IImageViewHandler : IRegisterable
    {
        Task LoadImageAsync(ImageSource imagesource, ImageView imageView, CancellationToken cancellationToken = default);
    }

    public abstract class PlatformEffect : PlatformEffect<global::Android.Views.ViewGroup, AView>
    {
        // Forms sets these through its internal setters, as here.
        internal void SetContainer(global::Android.Views.ViewGroup container) => typeof(PlatformEffect<global::Android.Views.ViewGroup, AView>).GetProperty(nameof(Container)).SetValue(this, container);

        internal void SetControl(AView control) => typeof(PlatformEffect<global::Android.Views.ViewGroup, AView>).GetProperty(nameof(Control)).SetValue(this, control);
    }

    public class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
    {
        private readonly List<IVisualElementRenderer> childRenderers = new List<IVisualElementRenderer>();

        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        VisualElement IVisualElementRenderer.Element => Element;

        public AView View => this;

        public global::Android.Views.ViewGroup ViewGroup => this;

        protected bool AutoPackage { get; set; } = true;

        public event EventHandler<ElementChangedEventArgs<TElement>> ElementChanged;

        public event EventHandler<PropertyChangedEventArgs> ElementPropertyChanged;

        void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TElement)element);

        public void SetElement(TElement element)
        {
            var oldElement = Element;
            if (oldElement != null)
                Unhook(oldElement);
            Element = element;
            if (element != null)
                element.PropertyChanged += OnElementPropertyChangedHandler;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
            if (element == null)
                return;
            if (AutoPackage)
            {
                foreach (var child in ((IElementController)element).LogicalChildren)
                    OnChildAdded(element, new ElementEventArgs(child));
                element.ChildAdded += OnChildAdded;
                element.ChildRemoved += OnChildRemoved;
            }
            ((IElementController)element).EffectControlProvider = this;
            UpdateLayout();
        }

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            if (effect is PlatformEffect platformEffect)
                OnRegisterEffect(platformEffect);
        }

        protected virtual void OnRegisterEffect(PlatformEffect effect) => effect.SetContainer(this);

        // A child element gets its renderer when it comes, and loses it when it goes.
        private void OnChildAdded(object sender, ElementEventArgs e)
        {
            lock (Platform.Gate)
            {
                if (Element != null && e.Element is VisualElement child && Platform.GetRenderer(child) == null)
                {
                    var renderer = Platform.CreateRendererWithContext(child, Context);
                    childRenderers.Add(renderer);
                    AddView(renderer.View);
                }
            }
        }

        private void OnChildRemoved(object sender, ElementEventArgs e)
        {
            lock (Platform.Gate)
            {
                if (e.Element is VisualElement child && Platform.GetRenderer(child) is IVisualElementRenderer renderer && childRenderers.Remove(renderer))
                {
                    RemoveView(renderer.View);
                    renderer.Dispose();
                }
            }
        }

        private void Unhook(TElement element)
        {
            element.PropertyChanged -= OnElementPropertyChangedHandler;
            element.ChildAdded -= OnChildAdded;
            element.ChildRemoved -= OnChildRemoved;
            foreach (var renderer in childRenderers)
            {
                RemoveView(renderer.View);
                renderer.Dispose();
            }
            childRenderers.Clear();
            ((IElementController)element).EffectControlProvider = null;
            Platform.SetRenderer(element, null);
        }

        // The native view takes the element's bounds, in pixels, as Forms' tracker gives them.
        private void UpdateLayout()
        {
            var element = Element;
            if (element == null || element.Width < 0 || element.Height < 0)
                return;
            Layout((int)Context.ToPixels(element.X), (int)Context.ToPixels(element.Y), (int)Context.ToPixels(element.X + element.Width), (int)Context.ToPixels(element.Y + element.Height));
        }

        protected override void Dispose(bool disposing)
        {
            lock (Platform.Gate)
            {
                if (disposing && Element != null)
                {
                    Unhook(Element);
                    Element = null;
                }
            }
            base.Dispose(disposing);
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) => ElementChanged?.Invoke(this, e);

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) => ElementPropertyChanged?.Invoke(this, e);

        private void OnElementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == VisualElement.XProperty.PropertyName || e.PropertyName == VisualElement.YProperty.PropertyName
                || e.PropertyName == VisualElement.WidthProperty.PropertyName || e.PropertyName == VisualElement.HeightProperty.PropertyName)
            {
                lock (Platform.Gate)
                    UpdateLayout();
            }
            OnElementPropertyChanged(sender, e);
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        protected virtual TNativeView CreateNativeControl() => default;

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            if (control != null)
                AddView(control);
        }

        // The controls of the stock renderers below are made as theirs are: on the first element.
        protected void EnsureNativeControl()
        {
            if (Element != null && Control == null)
                SetNativeControl(CreateNativeControl());
        }

        protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
            if (e.OldElement != null)
                e.OldElement.FocusChangeRequested -= OnFocusChangeRequested;
            if (e.NewElement != null)
                e.NewElement.FocusChangeRequested += OnFocusChangeRequested;
            base.OnElementChanged(e);
        }

        protected override void OnRegisterEffect(PlatformEffect effect)
        {
            base.OnRegisterEffect(effect);
            effect.SetControl(Control);
        }

        // The native control fills the renderer.
        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            if (Control == null)
                return;
            Control.Measure(MeasureSpec.MakeMeasureSpec(r - l, global::Android.Views.MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(b - t, global::Android.Views.MeasureSpecMode.Exactly));
            Control.Layout(0, 0, r - l, b - t);
        }

        protected virtual void OnFocusChangeRequested(object sender, VisualElement.FocusRequestArgs e)
        {
            if (Control == null)
                return;
            if (e.Focus)
                e.Result = Control.RequestFocus();
            else
                Control.ClearFocus();
        }
    }

    public class PageRenderer : VisualElementRenderer<Page>
    {
        public PageRenderer(Context context) : base(context)
        {
        }
    }

    public class ProgressBarRenderer : ViewRenderer<ProgressBar, global::Android.Widget.ProgressBar>
    {
        public ProgressBarRenderer(Context context) : base(context)
        {
        }

        protected override global::Android.Widget.ProgressBar CreateNativeControl() => new global::Android.Widget.ProgressBar(Context);

        /// <summary>
        /// The native bar's progress is never set from the element here, unlike Forms, which maps
        /// Progress onto the bar's range and follows its changes.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
        {
            EnsureNativeControl();
            base.OnElementChanged(e);
        }
    }

    public class ImageRenderer : ViewRenderer<Image, ImageView>
    {
        public ImageRenderer(Context context) : base(context)
        {
        }

        protected override ImageView CreateNativeControl() => new ImageView(Context);

        /// <summary>
        /// The image's Source is never loaded into the ImageView here. Forms loads it through the
        /// image handler registered for the source's type.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            EnsureNativeControl();
            base.OnElementChanged(e);
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        protected override TextView CreateNativeControl() => new TextView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            EnsureNativeControl();
            if (e.NewElement != null)
                Control.Text = e.NewElement.Text;
            base.OnElementChanged(e);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Label.TextProperty.PropertyName && Control != null)
                Control.Text = Element.Text;
            base.OnElementPropertyChanged(sender, e);
        }
    }

    public class SearchBarRenderer : ViewRenderer<SearchBar, SearchView>
    {
        public SearchBarRenderer(Context context) : base(context)
        {
        }

        protected override SearchView CreateNativeControl() => new SearchView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            EnsureNativeControl();
            base.OnElementChanged(e);
        }
    }

    public class ListViewRenderer : ViewRenderer<ListView, AListView>
    {
        public ListViewRenderer(Context context) : base(context)
        {
        }

        protected override AListView CreateNativeControl() => new AListView(Context);

        /// <summary>
        /// No item-click handler is attached to the native list here, so taps on rows never reach
        /// the ListView. In Forms they raise ItemTapped and set SelectedItem.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
        {
            EnsureNativeControl();
            if (e.NewElement != null)
                Control.Adapter = new ListViewAdapter(Context, e.NewElement);
            base.OnElementChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
                CellFactory.Release(Control);
            base.Dispose(disposing);
        }
    }

    // As Forms' list adapter: a row for each cell of the list's templated items (with grouping, each group's header cell, then its
    // cells), made again when they change.
    internal sealed class ListViewAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly ListView list;

        public ListViewAdapter(Context context, ListView list)
        {
            this.context = context;
            this.list = list;
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            items.CollectionChanged += (sender, e) => OnChanged();
            items.GroupedCollectionChanged += (sender, e) => OnChanged();
        }

        public override int Count => Cells().Count();

        private void OnChanged()
        {
            lock (Platform.Gate)
                NotifyDataSetChanged();
        }

        public override AView GetView(int position, AView convertView, global::Android.Views.ViewGroup parent)
            => CellFactory.GetCell(Cells().ElementAt(position), parent, context);

        private IEnumerable<Cell> Cells()
        {
            var items = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            for (var i = 0; i < items.Count; i++)
            {
                if (!list.IsGroupingEnabled)
                {
                    yield return items[i];
                    continue;
                }
                var group = items.GetGroup(i);
                if (group.HeaderContent != null)
                    yield return group.HeaderContent;
                for (var j = 0; j < group.Count; j++)
                    yield return group[j];
            }
        }
    }

    // The renderer of a cell: the one registered for its type (its ExportRenderer or ExportCell), else the view cell's or the
    // stock one. A view cell's row is the renderer of its view, which goes (is disposed) with the row.
    internal static class CellFactory
    {
        public static AView GetCell(Cell cell, global::Android.Views.ViewGroup parent, Context context)
        {
            var renderer = Registrar.Registered.GetHandlerForObject<CellRenderer>(cell) ?? (cell is ViewCell ? new ViewCellRenderer() : new CellRenderer());
            // Here convertView is always passed as null, so every row is built anew. Forms'
            // adapters hand the recycled view on for reuse.
            return renderer.GetCell(cell, null, parent, context);
        }

        // The renderers of a list's rows, as the list goes.
        public static void Release(global::Android.Views.ViewGroup rows)
        {
            for (var i = 0; i < rows.ChildCount; i++)
            {
                var row = rows.GetChildAt(i);
                if (row is IVisualElementRenderer renderer)
                    renderer.Dispose();
                else if (row is global::Android.Views.ViewGroup group)
                    Release(group);
            }
        }
    }

    public class TableViewRenderer : ViewRenderer<TableView, AListView>
    {
        public TableViewRenderer(Context context) : base(context)
        {
        }

        public TableViewModelRenderer Adapter { get; private set; }

        protected override AListView CreateNativeControl() => new AListView(Context);

        protected virtual TableViewModelRenderer GetModelRenderer(AListView listView, TableView view) => new TableViewModelRenderer(Context, listView, view);

        protected override void OnElementChanged(ElementChangedEventArgs<TableView> e)
        {
            EnsureNativeControl();
            if (e.NewElement != null)
                Control.Adapter = Adapter = GetModelRenderer(Control, e.NewElement);
            base.OnElementChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Control != null)
                CellFactory.Release(Control);
            base.Dispose(disposing);
        }
    }

    public abstract class DatePickerRendererBase<TControl> : ViewRenderer<DatePicker, TControl>, IPickerRenderer where TControl : AView
    {
        protected DatePickerRendererBase(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            EnsureNativeControl();
            base.OnElementChanged(e);
        }

        /// <summary>
        /// The year, month and day are ignored here and the dialog has no date-set callback, so it
        /// opens on the platform's default date and sets nothing back on the element. Forms' dialog
        /// opens on the given date and writes the chosen date to the DatePicker.
        /// </summary>
        protected virtual DatePickerDialog CreateDatePickerDialog(int year, int month, int day) => new DatePickerDialog(Context);

        void IPickerRenderer.OnClick()
        {
            var date = Element?.Date ?? DateTime.Today;
            CreateDatePickerDialog(date.Year, date.Month - 1, date.Day).Show();
        }
    }

    public class DatePickerRenderer : DatePickerRendererBase<EditText>
    {
        public DatePickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    public class CellRenderer : IRegisterable
    {
        protected Cell Cell { get; private set; }

        public AView GetCell(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
        {
            Cell = item;
            return GetCellCore(item, convertView, parent, context);
        }

        // As Forms' BaseCellView: [image, [text, detail]].
        protected virtual AView GetCellCore(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
        {
            var text = new TextView(context) { Text = (item as TextCell)?.Text ?? (item as SwitchCell)?.Text };
            var detail = new TextView(context) { Text = (item as TextCell)?.Detail };
            var texts = new LinearLayout(context);
            texts.AddView(text);
            texts.AddView(detail);
            var cell = new LinearLayout(context);
            cell.AddView(new ImageView(context));
            cell.AddView(texts);
            return cell;
        }
    }

    /// <summary>
    /// Overrides nothing, so a switch cell's row is the base row, with the cell's text and no
    /// switch. Forms shows a switch there, bound to the cell's On.
    /// </summary>
    public class SwitchCellRenderer : CellRenderer
    {
    }

    public class ViewCellRenderer : CellRenderer
    {
        protected override AView GetCellCore(Cell item, AView convertView, global::Android.Views.ViewGroup parent, Context context)
        {
            var view = ((ViewCell)item).View;
            if (view == null)
                return new AView(context);
            Platform.GetRenderer(view)?.Dispose();
            return Platform.CreateRendererWithContext(view, context).View;
        }
    }

    public class TextCellRenderer : CellRenderer
    {
    }

    // A table's rows: each section's title as a TextCell, then its cells; each row as Forms lays it: [cell view, divider]; made
    // again when the sections or their cells change.
    public class TableViewModelRenderer : BaseAdapter
    {
        protected readonly Context Context;
        private readonly TableView view;

        public TableViewModelRenderer(Context context, AListView listView, TableView view)
        {
            Context = context;
            this.view = view;
            view.Root.CollectionChanged += (sender, e) => OnChanged();
            foreach (var section in view.Root)
                section.CollectionChanged += (sender, e) => OnChanged();
        }

        private void OnChanged()
        {
            lock (Platform.Gate)
                NotifyDataSetChanged();
        }

        public override int Count
        {
            get
            {
                var count = 0;
                foreach (var section in view.Root)
                    count += 1 + section.Count;
                return count;
            }
        }

        protected virtual Cell GetCellForPosition(int position)
        {
            foreach (var section in view.Root)
            {
                if (position == 0)
                    return new TextCell { Text = section.Title };
                if (position <= section.Count)
                    return section[position - 1];
                position -= 1 + section.Count;
            }
            return null;
        }

        public override AView GetView(int position, AView convertView, global::Android.Views.ViewGroup parent)
        {
            var row = new LinearLayout(Context);
            var cell = CellFactory.GetCell(GetCellForPosition(position), row, Context);
            cell.LayoutParameters = new global::Android.Views.ViewGroup.LayoutParams(-1, -2);
            row.AddView(cell);
            row.AddView(new AView(Context));
            return row;
        }
    }
}

namespace Xamarin.Forms.Platform.Android.AppCompat
{
    public class ViewRenderer<TView, TNativeView> : Xamarin.Forms.Platform.Android.ViewRenderer<TView, TNativeView> where TView : View where TNativeView : AView
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }
    }

    public class ButtonRenderer : ViewRenderer<Button, AndroidX.AppCompat.Widget.AppCompatButton>
    {
        public ButtonRenderer(Context context) : base(context)
        {
        }

        protected override AndroidX.AppCompat.Widget.AppCompatButton CreateNativeControl() => new AndroidX.AppCompat.Widget.AppCompatButton(Context);

        /// <summary>
        /// Clicks on the native button are not passed to the element here, and only Text is copied,
        /// once, when a new element arrives. Forms' button renderer sends clicks to the Button and
        /// follows its property changes.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            EnsureNativeControl();
            if (e.NewElement != null)
                Control.Text = e.NewElement.Text;
            base.OnElementChanged(e);
        }
    }

    public abstract class PickerRendererBase<TControl> : ViewRenderer<Picker, TControl>, IPickerRenderer where TControl : AView
    {
        protected PickerRendererBase(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            EnsureNativeControl();
            base.OnElementChanged(e);
        }

        /// <summary>
        /// Does nothing in this stub. Forms' picker renderer opens a dialog listing the picker's
        /// items and sets SelectedIndex from the choice.
        /// </summary>
        void IPickerRenderer.OnClick()
        {
        }
    }

    public class PickerRenderer : PickerRendererBase<EditText>
    {
        public PickerRenderer(Context context) : base(context)
        {
        }

        protected override EditText CreateNativeControl() => new EditText(Context);
    }

    // Holds the renderers of the pages on the stack (the packager's), under the toolbar that the activity's ToolbarResource names.
    public class NavigationPageRenderer : VisualElementRenderer<NavigationPage>
    {
        private AView toolbar;

        public NavigationPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<NavigationPage> e)
        {
            if (e.NewElement != null && toolbar == null && FormsAppCompatActivity.ToolbarResource != 0)
                AddView(toolbar = global::Android.Views.LayoutInflater.From(Context).Inflate(FormsAppCompatActivity.ToolbarResource, null));
            base.OnElementChanged(e);
        }
    }
}

namespace Xamarin.Forms.Platform.Android.FastRenderers
{
    /// <summary>
    /// Only a plain ImageView here that takes no element. Forms' fast image renderer is itself an
    /// IVisualElementRenderer for an Image.
    /// </summary>
    public class ImageRenderer : ImageView
    {
        public ImageRenderer(Context context) : base(context)
        {
        }
    }
}
