// Stands in for Xamarin.Forms.Platform.Android's Platform: each element that is shown gets a renderer, found as Forms' Android platform
// finds it (the one the Registrar has for its type or its nearest base type, from the ExportRenderer attributes; else the stock one;
// else the default renderer, which only holds its children's), and kept on the element so that GetRenderer finds it.
using System;
using Android.Content;
using Xamarin.Forms.Internals;
using AView = Android.Views.View;

namespace Xamarin.Forms.Platform.Android
{
    public interface IVisualElementRenderer : IRegisterable, IDisposable
    {
        VisualElement Element { get; }

        AView View { get; }

        void SetElement(VisualElement element);
    }

    public static class Platform
    {
        // On a phone renderers are only made, changed and disposed on the UI thread. Here the app's work can reach them from other
        // threads (Device.BeginInvokeOnMainThread runs at once off the main looper), so that work is serialized on this gate.
        internal static readonly object Gate = new object();

        public static readonly BindableProperty RendererProperty = BindableProperty.CreateAttached("Renderer", typeof(IVisualElementRenderer), typeof(Platform), default(IVisualElementRenderer),
            propertyChanged: (bindable, oldValue, newValue) => ((VisualElement)bindable).IsPlatformEnabled = newValue != null);

        // The stock renderers, for an element with no registered one: the first whose element type is the element's or its nearest base.
        private static readonly (Type Element, Func<Context, IVisualElementRenderer> Create)[] stock =
        {
            (typeof(NavigationPage), c => new AppCompat.NavigationPageRenderer(c)),
            (typeof(Page), c => new PageRenderer(c)),
            (typeof(Label), c => new LabelRenderer(c)),
            (typeof(Image), c => new ImageRenderer(c)),
            (typeof(Button), c => new AppCompat.ButtonRenderer(c)),
            (typeof(SearchBar), c => new SearchBarRenderer(c)),
            (typeof(ListView), c => new ListViewRenderer(c)),
            (typeof(TableView), c => new TableViewRenderer(c)),
            (typeof(ProgressBar), c => new ProgressBarRenderer(c)),
            (typeof(Picker), c => new AppCompat.PickerRenderer(c)),
            (typeof(DatePicker), c => new DatePickerRenderer(c)),
        };

        public static IVisualElementRenderer GetRenderer(VisualElement bindable) => (IVisualElementRenderer)bindable.GetValue(RendererProperty);

        public static void SetRenderer(VisualElement bindable, IVisualElementRenderer value) => bindable.SetValue(RendererProperty, value);

        public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
        {
            lock (Gate)
            {
                var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context) ?? Stock(element, context);
                renderer.SetElement(element);
                SetRenderer(element, renderer);
                return renderer;
            }
        }

        private static IVisualElementRenderer Stock(VisualElement element, Context context)
        {
            for (var type = element.GetType(); type != null; type = type.BaseType)
                foreach (var (elementType, create) in stock)
                    if (elementType == type)
                        return create(context);
            return new DefaultRenderer(context);
        }
    }

    public class DefaultRenderer : VisualElementRenderer<VisualElement>
    {
        public DefaultRenderer(Context context) : base(context)
        {
        }
    }
}
