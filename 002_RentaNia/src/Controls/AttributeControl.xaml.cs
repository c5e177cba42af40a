using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Controls
{
	/// <summary>
	/// Attribute control.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AttributeControl : ContentView
	{
		#region BindableProperties
		/// <summary>
		/// The title property.
		/// </summary>
		public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(AttributeControl), propertyChanged: TitlePropertyChanged);

		/// <summary>
		/// The detail property.
		/// </summary>
		public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(AttributeControl), propertyChanged: DetailPropertyChanged);

		/// <summary>
		/// The command property.
		/// </summary>
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(AttributeControl), propertyChanged: CommandPropertyChanged);

		/// <summary>
		/// The is visible action arrow property.
		/// </summary>
		public static readonly BindableProperty IsVisibleActionArrowProperty = BindableProperty.Create(nameof(IsVisibleActionArrow), typeof(bool), typeof(AttributeControl), defaultValue: true, propertyChanged: IsVisibleActionArrowPropertyChanged);

		/// <summary>
		/// The has separator property.
		/// </summary>
		public static readonly BindableProperty HasSeparatorProperty = BindableProperty.Create(nameof(HasSeparator), typeof(bool), typeof(AttributeControl), defaultValue: true);
		#endregion

		#region Ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="AttributeControl"/> class.
		/// </summary>
		public AttributeControl()
		{
			// This must run first because the property-changed callbacks write to the named
			// elements title, detail, arrow and TapGestureRecognizer.
			InitializeComponent();
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// Occurs when cell changed.
		/// </summary>
		public event EventHandler CellChanged;
		#endregion

		#region Public Props

		/// <summary>
		/// Gets or sets the title.
		/// </summary>
		/// <value>The title.</value>
		public string Title
		{
			get
			{
				return (string)GetValue(TitleProperty);
			}
			set
			{
				SetValue(TitleProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the detail.
		/// </summary>
		/// <value>The detail.</value>
		public string Detail
		{
			get
			{
				return (string)GetValue(DetailProperty);
			}
			set
			{
				SetValue(DetailProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the command.
		/// </summary>
		/// <value>The command.</value>
		public ICommand Command
		{
			get
			{
				return (ICommand)GetValue(CommandProperty);
			}
			set
			{
				SetValue(CommandProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AttributeControl"/> is visible action arrow.
		/// </summary>
		/// <value><c>true</c> if is visible action arrow; otherwise, <c>false</c>.</value>
		public bool IsVisibleActionArrow
		{
			get
			{
				return (bool)GetValue(IsVisibleActionArrowProperty);
			}
			set
			{
				SetValue(IsVisibleActionArrowProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="AttributeControl"/> has separator.
		/// </summary>
		/// <value><c>true</c> if has separator; otherwise, <c>false</c>.</value>
		public bool HasSeparator
		{
			get
			{
				return (bool)GetValue(HasSeparatorProperty);
			}
			set
			{
				SetValue(HasSeparatorProperty, value);
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Detailproperty changed
		/// </summary>
		/// <param name="bindable">Bindable.</param>
		/// <param name="oldValue">Old value.</param>
		/// <param name="newValue">New value.</param>
		static void DetailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is AttributeControl attributeControl)
			{
				// A null detail becomes an empty string, so the label is cleared and hidden.
				string detailText = newValue != null ? newValue.ToString() : string.Empty;
				attributeControl.detail.Text = detailText;
				// Whitespace-only text such as "  " is hidden, which keeps the empty second grid
				// row out of the layout.
				attributeControl.detail.IsVisible = !string.IsNullOrWhiteSpace(detailText);
				// CellChanged is raised only when the new detail is visible, so clearing the
				// detail or setting blank text raises nothing. Xamarin.Forms calls this method
				// only when the value actually changes, so setting the same text twice raises it
				// once.
				if (attributeControl.CellChanged != null && attributeControl.detail.IsVisible)
				{
					attributeControl.CellChanged?.Invoke(attributeControl, null);
				}
			}
		}

		/// <summary>
		/// Titles the property changed.
		/// </summary>
		/// <param name="bindable">Bindable.</param>
		/// <param name="oldValue">Old value.</param>
		/// <param name="newValue">New value.</param>
		static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is AttributeControl attributeControl)
			{
				string titleString = newValue != null ? newValue.ToString() : string.Empty;
				// A null title becomes an empty string, so the label shows nothing.
				attributeControl.title.Text = titleString;
			}
		}

		/// <summary>
		/// Commands the property changed.
		/// </summary>
		/// <param name="bindable">Bindable.</param>
		/// <param name="oldValue">Old value.</param>
		/// <param name="newValue">New value.</param>
		static void CommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			if (bindable is AttributeControl attributeControl)
			{
				// A null or non-ICommand value leaves the tap recognizer with no command, so
				// tapping does nothing.
				attributeControl.TapGestureRecognizer.Command = newValue as ICommand;
				// The parameter holds the Detail value at the moment Command is assigned. Later
				// Detail changes do not update it.
				attributeControl.TapGestureRecognizer.CommandParameter = attributeControl.Detail;
			}
		}

		/// <summary>
		/// Determines whether action arrow visible
		/// </summary>
		/// <param name="bindable">Bindable.</param>
		/// <param name="oldvalue">Oldvalue.</param>
		/// <param name="newvalue">Newvalue.</param>
		static void IsVisibleActionArrowPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
		{
			if (bindable is AttributeControl attributeControl)
			{
				// The default value true never reaches this callback, so the arrow relies on its
				// XAML default IsVisible of true to match it.
				attributeControl.arrow.IsVisible = Convert.ToBoolean(newvalue);
			}
		}
		#endregion
	}
}
