/*
 * A list or table cell that shows an article number, a batch number and a serial number, each with
 * its own title, plus a scan button. Each value arrives through a bindable property on the cell,
 * and that property's change callback copies the value onto a named child element. The three text
 * values go to each child's Detail, the three titles go to its Title, and the three commands go to
 * the button and to the batch and serial children. The children are only written through these
 * callbacks, so the callbacks are the one path from the binding context to what the user sees.
 */
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DmcCodeAttributesControl : ViewCell
    {
        /// <summary>
        /// Command for the scan button. Like every property here, it uses the default one-way
        /// binding and a null default, and it is typed ICommand so that values of other types are
        /// rejected when set.
        /// </summary>
        public static readonly BindableProperty ScanDmcCodeCommandProperty =
            BindableProperty.Create(
                propertyName: "ScanDmcCodeCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: ScanDmcCodePropertyChanged);

        /// <summary>
        /// Value properties: ArticleNumber, BatchNumber and SerialNumber each feed the Detail of
        /// the matching child. Because the default is null, binding null before any other value
        /// fires no callback, and the child keeps whatever Detail it started with.
        /// </summary>
        public static readonly BindableProperty ArticleNumberProperty =
            BindableProperty.Create(
                propertyName: "ArticleNumber",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: ArticleNumberPropertyChanged);

        public static readonly BindableProperty BatchNumberProperty =
            BindableProperty.Create(
                propertyName: "BatchNumber",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: BatchNumberPropertyChanged);

        public static readonly BindableProperty SerialNumberProperty =
            BindableProperty.Create(
                propertyName: "SerialNumber",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: SerialNumberPropertyChanged);

        /// <summary>
        /// Caption properties: each one feeds the Title of the matching child, separately from its
        /// Detail, so a caption and its value can change on their own.
        /// </summary>
        public static readonly BindableProperty ArticleNumberTitleProperty =
            BindableProperty.Create(
                propertyName: "ArticleNumberTitle",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: ArticleNumberTitlePropertyChanged);

        public static readonly BindableProperty BatchNumberTitleProperty =
            BindableProperty.Create(
                propertyName: "BatchNumberTitle",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: BatchNumberTitlePropertyChanged);

        public static readonly BindableProperty SerialNumberTitleProperty =
            BindableProperty.Create(
                propertyName: "SerialNumberTitle",
                returnType: typeof(string),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: SerialNumberTitlePropertyChanged);

        /// <summary>
        /// Per-row commands for the batch and serial children. There is no matching command for the
        /// article number child, so that row is never given a command by this class.
        /// </summary>
        public static readonly BindableProperty EnterBatchNumberCommandProperty =
            BindableProperty.Create(
                propertyName: "EnterBatchNumberCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: EnterBatchNumberCommandPropertyChanged);

        public static readonly BindableProperty EnterSerialNumberCommandProperty =
            BindableProperty.Create(
                propertyName: "EnterSerialNumberCommand",
                returnType: typeof(ICommand),
                declaringType: typeof(DmcCodeAttributesControl),
                validateValue: null,
                propertyChanged: EnterSerialNumberCommandPropertyChanged);

        /// <summary>
        /// CLR wrappers only call GetValue and SetValue. Logic added here would be skipped by
        /// bindings and by XAML setters, which write the bindable property directly.
        /// </summary>
        public ICommand ScanDmcCodeCommand
        {
            get => (ICommand)GetValue(ScanDmcCodeCommandProperty);
            set => SetValue(ScanDmcCodeCommandProperty, value);
        }

        public string ArticleNumber
        {
            get => (string)GetValue(ArticleNumberProperty);
            set => SetValue(ArticleNumberProperty, value);
        }

        public string BatchNumber
        {
            get => (string)GetValue(BatchNumberProperty);
            set => SetValue(BatchNumberProperty, value);
        }

        public string SerialNumber
        {
            get => (string)GetValue(SerialNumberProperty);
            set => SetValue(SerialNumberProperty, value);
        }


        public string ArticleNumberTitle
        {
            get => (string)GetValue(ArticleNumberTitleProperty);
            set => SetValue(ArticleNumberTitleProperty, value);
        }

        public string BatchNumberTitle
        {
            get => (string)GetValue(BatchNumberTitleProperty);
            set => SetValue(BatchNumberTitleProperty, value);
        }

        public string SerialNumberTitle
        {
            get => (string)GetValue(SerialNumberTitleProperty);
            set => SetValue(SerialNumberTitleProperty, value);
        }

        public ICommand EnterBatchNumberCommand
        {
            get => (ICommand)GetValue(EnterBatchNumberCommandProperty);
            set => SetValue(EnterBatchNumberCommandProperty, value);
        }

        public ICommand EnterSerialNumberCommand
        {
            get => (ICommand)GetValue(EnterSerialNumberCommandProperty);
            set => SetValue(EnterSerialNumberCommandProperty, value);
        }

        /// <summary>
        /// The constructor runs before any property on this cell can be set, so the named children
        /// exist before the first change callback runs.
        /// </summary>
        public DmcCodeAttributesControl()
        {
            // Builds the visual tree and assigns ScanDmcBtn, articleNumberControl,
            // batchNumberControl and serialNumberControl, which every callback below dereferences.
            InitializeComponent();
        }

        /// <summary>
        /// Change callbacks are static and shared by all instances, so each one first narrows
        /// bindable to this type and ignores anything else. They run only when the stored value
        /// actually changes, so setting the same command twice does nothing.
        /// </summary>
        private static void ScanDmcCodePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                // A null or non-command newValue clears the button's command instead of leaving
                // the old one attached, so rebinding the cell never keeps a stale handler.
                attributesControl.ScanDmcBtn.Command = newValue as ICommand;
            }
        }

        /// <summary>
        /// When the cell is reused for another item, this fires with the new item's value, and
        /// Detail is overwritten every time. For example, going from "A1" to null blanks the Detail
        /// rather than keeping "A1".
        /// </summary>
        private static void ArticleNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                // The same pattern as the batch and serial callbacks that follow: the value is
                // forwarded unchanged, with no trimming or formatting.
                attributesControl.articleNumberControl.Detail = newValue as string;
            }
        }

        private static void BatchNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.batchNumberControl.Detail = newValue as string;
            }
        }

        private static void SerialNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.serialNumberControl.Detail = newValue as string;
            }
        }

        /// <summary>
        /// Title callbacks mirror the value callbacks but write Title, so a caption change never
        /// touches the displayed number.
        /// </summary>
        private static void ArticleNumberTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.articleNumberControl.Title = newValue as string;
            }
        }

        private static void BatchNumberTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.batchNumberControl.Title = newValue as string;
            }
        }

        private static void SerialNumberTitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.serialNumberControl.Title = newValue as string;
            }
        }

        /// <summary>
        /// Forwards the batch command to the batch child. It is cleared to null when the bound
        /// value is removed.
        /// </summary>
        private static void EnterBatchNumberCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.batchNumberControl.Command = newValue as ICommand;
            }
        }

        /// <summary>
        /// Forwards the serial command the same way. The scan, batch and serial commands are
        /// independent, so any of them can be null while the others stay active.
        /// </summary>
        private static void EnterSerialNumberCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is DmcCodeAttributesControl attributesControl)
            {
                attributesControl.serialNumberControl.Command = newValue as ICommand;
            }
        }
    }
}
