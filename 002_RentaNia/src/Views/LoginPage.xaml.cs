/*
 * Builds the login page's visual tree in code. A root grid has a top row sized by device idiom, a
 * content grid with the logo, the title and a scrolling form (email, password, sign-in button,
 * links), and a loader overlay across both rows. Controls bind to view-model properties by name.
 * Helpers choose values per idiom or platform, find resources, and get localized text.
 */
using System;
using System.Linq;
using System.Reflection;
using RentaNia.Behaviors;
using RentaNia.ExtendedControls;
using MvvmCross.Forms.Bindings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RentaNia.Views
{
    public partial class LoginPage : CommonContentPage<ViewModels.LoginPageViewModel>
    {
        private void InitializeComponent()
        {
            var gridRowHeight = new OnIdiom<GridLength>
            {
                Tablet = new GridLength(0.3, GridUnitType.Star),
                Phone = new GridLength(0)
            };
            Resources = new ResourceDictionary { { "GridRowHeight", gridRowHeight } };

            NavigationPage.SetHasNavigationBar(this, false);
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            AutomationId = "pgLogin";

            var rootGrid = new Grid
            {
                Padding = ForPlatform(ForIdiom(new Thickness(0, 24, 0, 0), new Thickness(0)), default(Thickness))
            };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = gridRowHeight });
            rootGrid.RowDefinitions.Add(new RowDefinition());

            var contentGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(contentGrid, 1);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = ForIdiom(new GridLength(80), new GridLength(50)) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0.5, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3.2, GridUnitType.Star) });

            // Logo header
            logoFrame = new StackLayout
            {
                StyleId = "logoFrame",
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = ForIdiom(LayoutOptions.FillAndExpand, LayoutOptions.Center),
                Padding = ForIdiom(ForPlatform(new Thickness(0, 32, 0, 0), new Thickness(0, 16)), new Thickness(0))
            };
            Grid.SetRow(logoFrame, 0);
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                logoFrame.WidthRequest = 360;
            }

            var logoImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.End,
                Aspect = Aspect.AspectFit,
                Source = "Splash_Elteza_Logo",
                Margin = ForIdiom(new Thickness(16, 0, 0, 0), new Thickness(0)),
                HeightRequest = ForIdiom(30d, 42d),
                WidthRequest = ForIdiom(130d, 180d)
            };
            logoFrame.Children.Add(logoImage);

            var logoSeparator = new BoxView
            {
                Style = GetResource<Style>("ItemSeparatorBoxViewStyle"),
                Margin = new Thickness(0, 16),
                IsVisible = ForIdiom(true, false)
            };
            logoFrame.Children.Add(logoSeparator);
            contentGrid.Children.Add(logoFrame);

            // Title
            var titleLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(20, 36),
                HorizontalOptions = ForIdiom(LayoutOptions.Start, LayoutOptions.Center),
                WidthRequest = ForIdiom(400d, 360d),
                Margin = ForIdiom(new Thickness(0), new Thickness(20, 0))
            };
            Grid.SetRow(titleLayout, 1);

            var titleLabel = new Label
            {
                Style = GetResource<Style>("BaseLabelStyle"),
                HorizontalOptions = LayoutOptions.Start,
                TextTransform = TextTransform.Uppercase
            };
            titleLabel.Text = Localize(titleLabel, Label.TextProperty, "LogInTitle");
            titleLabel.FontSize = ForIdiom(20d, 24d);
            titleLayout.Children.Add(titleLabel);
            contentGrid.Children.Add(titleLayout);

            // Login form
            var formScrollView = new ScrollView();
            Grid.SetRow(formScrollView, 2);

            var formLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                Spacing = 0,
                WidthRequest = 400
            };

            var emailLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(15, 15, 20, 0),
                HeightRequest = ForPlatform(105d, 90d)
            };

            var emailIcon = new Image
            {
                Source = "ic_person.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = GetResource<double>("ProjectIconSize"),
                HeightRequest = GetResource<double>("ProjectIconSize"),
                Margin = ForPlatform(new Thickness(0, 10, 0, 5), new Thickness(0, 0, 0, 5))
            };
            emailLayout.Children.Add(emailIcon);

            emailEntry = new MaterialEntry { StyleId = "emailEntry" };
            emailEntry.SetBinding(Entry.TextProperty, "UserEmail");
            emailEntry.Placeholder = Localize(emailEntry, Entry.PlaceholderProperty, "UserEmailText");
            emailEntry.ErrorText = Localize(emailEntry, MaterialEntry.ErrorTextProperty, "InvalidEmailText");
            emailEntry.ErrorImageSource = "ic_alert_error.png";
            emailEntry.ErrorColor = GetResource<Color>("Error");
            emailEntry.SetBinding(MaterialEntry.IsErrorProperty, "IsEmailNotValid");
            emailEntry.Keyboard = Keyboard.Email;
            emailEntry.Style = GetResource<Style>("BaseMaterialEntryStyle");
            emailEntry.AutomationId = "txtEmail";
            emailEntry.Margin = ForPlatform(new Thickness(0, 18, 0, 0), new Thickness(0, 10, 0, 15));

            var validateEmailBehavior = new EventToCommandBehavior();
            validateEmailBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Unfocused");
            validateEmailBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ValidateEmailCommand");
            emailEntry.Behaviors.Add(validateEmailBehavior);
            emailLayout.Children.Add(emailEntry);
            formLayout.Children.Add(emailLayout);

            var passwordLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = ForPlatform(new Thickness(15, 15, 20, 0), new Thickness(20, 25, 20, 0))
            };

            var passwordIcon = new Image
            {
                Source = "ic_lock.png",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = GetResource<double>("ProjectIconSize"),
                HeightRequest = GetResource<double>("ProjectIconSize"),
                Margin = ForPlatform(new Thickness(0, 10, 0, 15), new Thickness(0, 0, 0, 5))
            };
            passwordLayout.Children.Add(passwordIcon);

            passwordEntry = new MaterialEntry { StyleId = "passwordEntry" };
            passwordEntry.SetBinding(Entry.TextProperty, "UserPassword");
            passwordEntry.Placeholder = Localize(passwordEntry, Entry.PlaceholderProperty, "PasswordText");
            passwordEntry.IsPassword = true;
            passwordEntry.Style = GetResource<Style>("BaseMaterialEntryStyle");
            passwordEntry.AutomationId = "txtPassword";
            passwordLayout.Children.Add(passwordEntry);
            formLayout.Children.Add(passwordLayout);

            var loginButton = new Button { Margin = new Thickness(20, 10) };
            loginButton.Text = Localize(loginButton, Button.TextProperty, "SignInText");
            loginButton.Style = GetResource<Style>("LoginButtonStyle");
            loginButton.SetBinding(Button.CommandProperty, "LoginCommand");
            loginButton.SetBinding(VisualElement.IsEnabledProperty, "IsLoginButtonActive");
            loginButton.AutomationId = "btnLogin";
            loginButton.TextTransform = TextTransform.None;
            loginButton.HeightRequest = ForIdiom(GetResource<double>("MobileButtonSize"), GetResource<double>("TabletButtonSize"));
            formLayout.Children.Add(loginButton);

            // Links
            var linksLayout = new StackLayout
            {
                Margin = new Thickness(20, 5),
                Orientation = StackOrientation.Vertical
            };

            var forgotPasswordLabel = new Label { AutomationId = "btnForgotPassword" };
            forgotPasswordLabel.Text = Localize(forgotPasswordLabel, Label.TextProperty, "ForgotPasswordText");
            forgotPasswordLabel.Style = GetResource<Style>("BaseLabelStyle");
            forgotPasswordLabel.HorizontalTextAlignment = TextAlignment.Start;
            forgotPasswordLabel.HorizontalOptions = LayoutOptions.Start;
            forgotPasswordLabel.FontFamily = GetResource<string>("BoldFont");
            var forgotPasswordTap = new TapGestureRecognizer();
            forgotPasswordTap.SetBinding(TapGestureRecognizer.CommandProperty, "ForgotPasswordCommand");
            forgotPasswordLabel.GestureRecognizers.Add(forgotPasswordTap);
            linksLayout.Children.Add(forgotPasswordLabel);

            var tryTrialLabel = new Label { Margin = new Thickness(0, 15) };
            tryTrialLabel.Text = Localize(tryTrialLabel, Label.TextProperty, "TryFreeTrialText");
            tryTrialLabel.Style = GetResource<Style>("BaseLabelStyle");
            tryTrialLabel.HorizontalOptions = LayoutOptions.Start;
            tryTrialLabel.HorizontalTextAlignment = TextAlignment.Start;
            tryTrialLabel.AutomationId = "btnTryTrial";
            tryTrialLabel.FontFamily = GetResource<string>("BoldFont");
            tryTrialLabel.IsVisible = ForPlatform(true, false);
            var tryTrialTap = new TapGestureRecognizer();
            tryTrialTap.SetBinding(TapGestureRecognizer.CommandProperty, "TryTrialCommand");
            tryTrialLabel.GestureRecognizers.Add(tryTrialTap);
            linksLayout.Children.Add(tryTrialLabel);

            formLayout.Children.Add(linksLayout);
            formScrollView.Content = formLayout;
            contentGrid.Children.Add(formScrollView);
            rootGrid.Children.Add(contentGrid);

            // Loading overlay
            var loaderView = new ContentView();
            Grid.SetRow(loaderView, 0);
            Grid.SetRowSpan(loaderView, 2);
            loaderView.SetBinding(VisualElement.IsVisibleProperty, "IsLoaderVisible");
            loaderView.Style = GetResource<Style>("PageLoaderStyle");
            loaderView.AutomationId = "pnlLoading";
            loaderView.Content = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.Center,
                IsRunning = true
            };
            rootGrid.Children.Add(loaderView);

            Content = rootGrid;
        }

        private static T ForIdiom<T>(T phone, T tablet)
        {
            // The implicit OnIdiom-to-T conversion on return picks the phone or tablet value from
            // Device.Idiom.
            var idiomValue = new OnIdiom<T> { Phone = phone, Tablet = tablet };
            return idiomValue;
        }

        private static T ForPlatform<T>(T android, T iOS)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                return android;
            }
            if (Device.RuntimePlatform == Device.iOS)
            {
                return iOS;
            }
            // Platforms other than Android and iOS get default(T), such as zero thickness or false
            // visibility.
            return default(T);
        }

        private T GetResource<T>(string key)
        {
            object value;
            // The indexer of this Forms version does not look into dictionaries merged by Source.
            if (!Resources.TryGetValue(key, out value) && !Application.Current.Resources.TryGetValue(key, out value))
            {
                throw new System.Collections.Generic.KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            if (value is T typedValue)
            {
                return typedValue;
            }
            // A stored value of another type is converted through its implicit operator; for
            // example, an OnIdiom<double> resource yields a double.
            var conversion = value.GetType().GetRuntimeMethods()
                .FirstOrDefault(m => m.Name == "op_Implicit" && m.ReturnType == typeof(T));
            return (T)conversion.Invoke(null, new[] { value });
        }

        private static string Localize(BindableObject target, BindableProperty property, string key)
        {
            var extension = new MvxLangExtension { Source = key };
            return (string)((IMarkupExtension)extension).ProvideValue(new ValueTargetProvider(target, property));
        }

        private sealed class ValueTargetProvider : IServiceProvider, IProvideValueTarget
        {
            public ValueTargetProvider(object targetObject, object targetProperty)
            {
                TargetObject = targetObject;
                TargetProperty = targetProperty;
            }

            public object TargetObject { get; }

            public object TargetProperty { get; }

            /// <summary>
            /// Only IProvideValueTarget is served; every other request returns null.
            /// </summary>
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(IProvideValueTarget) ? this : null;
            }
        }
    }
}
