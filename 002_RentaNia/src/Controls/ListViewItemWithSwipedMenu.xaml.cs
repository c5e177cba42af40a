/*
 * Implements a list row whose body slides left to reveal three fixed-width action buttons for
 * sync, detail and remove. Opening and closing move rootSwipedView horizontally while the buttons
 * and their grid column widen or shrink over the same duration. The messenger links rows together:
 * a row that is tapped or opened publishes ItemSelectedMessage, and every other open row closes
 * itself when it receives it. ListViewScrolledMessage keeps IsListScrolled current, and
 * ApplyAnimation uses it to force a close. Each command property wires a tap recognizer on its
 * button that runs the bound command with CommandParameter and closes the row.
 */
using System;
using System.Collections.Generic;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Models.Messages;
using Models.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ViewModels;
using ViewModels.SubViewModels;

namespace RentaNia.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListViewItemWithSwipedMenu : ContentView
    {
        /// <summary>
        /// Duration of each animation in milliseconds, passed as the length argument to
        /// Animation.Commit.
        /// </summary>
        private const int AnimationSpeed = 250;

        /// <summary>
        /// Width of one fully opened button; the open state uses this value for each button's
        /// WidthRequest.
        /// </summary>
        private const double ButtonWidth = 64.0;

        /// <summary>
        /// Frame interval in milliseconds, passed as the rate argument to Animation.Commit.
        /// </summary>
        private const int StandartAnimationRate = 16;

        /// <summary>
        /// The two constant names are the animation handles used to commit and abort animations on
        /// this view, so each one must stay the same in both places.
        /// </summary>
        private const string ItemBodyTranslationAnimationName = "ItemBodyTranslationAnimation";

        private const string ButtonsColumWidthAnimationName = "ButtonsColumWidthAnimation";

        /// <summary>
        /// The tokens are held in fields so that both messenger subscriptions stay active for the
        /// lifetime of the control.
        /// </summary>
        private readonly MvxSubscriptionToken projectSelectedMessageToken;

        private readonly MvxSubscriptionToken listViewScrollMessageToken;

        private readonly IMvxMessenger messenger;

        /// <summary>
        /// Signed horizontal drag distance; a negative value means the row was dragged to the left.
        /// </summary>
        private double currentAnimationDistance;

        private double animationStartX;

        /// <summary>
        /// True once CompleteAnimation has run with isForward set to true, and false again after
        /// any closing CompleteAnimation call.
        /// </summary>
        private bool isOpened;

        /// <summary>
        /// Total width of the revealed menu: 64 × 3 buttons = 192.
        /// </summary>
        private double buttonsAreaWidth;

        private List<View> animationViews;

        private TapGestureRecognizer syncTapGestureRecognizer;

        private TapGestureRecognizer detailTapGestureRecognizer;

        private TapGestureRecognizer removeTapGestureRecognizer;

        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string),
            typeof(ListViewItemWithSwipedMenu), null, BindingMode.OneWay, null, TitlePropertyChanged);

        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
            nameof(CommandParameter), typeof(ProjectInfo), typeof(ListViewItemWithSwipedMenu), null,
            BindingMode.OneWay, null, null);

        public static readonly BindableProperty SyncCommandProperty = BindableProperty.Create(nameof(SyncCommand),
            typeof(IMvxCommand<ProjectInfo>), typeof(ListViewItemWithSwipedMenu), null, BindingMode.OneWay, null,
            SyncCommandPropertyChanged);

        public static readonly BindableProperty DetailCommandProperty = BindableProperty.Create(nameof(DetailCommand),
            typeof(IMvxCommand<ProjectInfo>), typeof(ListViewItemWithSwipedMenu), null, BindingMode.OneWay, null,
            DetailCommandPropertyChanged);

        public static readonly BindableProperty RemoveCommandProperty = BindableProperty.Create(nameof(RemoveCommand),
            typeof(IMvxCommand<ProjectInfo>), typeof(ListViewItemWithSwipedMenu), null, BindingMode.OneWay, null,
            RemoveCommandPropertyChanged);

        public bool IsListScrolled { get; private set; }

        public ListViewItemWithSwipedMenu()
        {
            messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
            InitializeComponent();
            syncButton.SetOpenedButtonWidth(ButtonWidth);
            detailButton.SetOpenedButtonWidth(ButtonWidth);
            removeButton.SetOpenedButtonWidth(ButtonWidth);
            animationViews = new List<View>
            {
                syncButton,
                detailButton,
                removeButton
            };
            // Derived from the list count, so adding a button to animationViews widens the open
            // menu with no other change needed.
            buttonsAreaWidth = ButtonWidth * animationViews.Count;
            projectSelectedMessageToken = messenger.Subscribe<ItemSelectedMessage>(OnMoveListViewItem);
            listViewScrollMessageToken = messenger.Subscribe<ListViewScrolledMessage>(OnListViewScroll);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);

            set => SetValue(TitleProperty, value);
        }

        public ProjectInfo CommandParameter
        {
            get => (ProjectInfo)GetValue(CommandParameterProperty);

            set => SetValue(CommandParameterProperty, value);
        }

        public IMvxCommand<ProjectInfo> SyncCommand
        {
            get => (IMvxCommand<ProjectInfo>)GetValue(SyncCommandProperty);

            set => SetValue(SyncCommandProperty, value);
        }

        public IMvxCommand<ProjectInfo> DetailCommand
        {
            get => (IMvxCommand<ProjectInfo>)GetValue(DetailCommandProperty);

            set => SetValue(DetailCommandProperty, value);
        }

        public IMvxCommand<ProjectInfo> RemoveCommand
        {
            get => (IMvxCommand<ProjectInfo>) GetValue(RemoveCommandProperty);

            set => SetValue(RemoveCommandProperty, value);
        }

        private static void TitlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var itemView = (ListViewItemWithSwipedMenu)bindable;

            // A null title leaves the label text null.
            itemView.title.Text = newValue?.ToString();

            if (Device.RuntimePlatform == Device.Android)
            {
                itemView.title.LineHeight = 0.8;
            }
        }

        private static void SyncCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is ListViewItemWithSwipedMenu control))
            {
                return;
            }

            // The recognizer is created only on the first change of the property. The handler
            // reads SyncCommand when the tap happens, so a later rebinding still takes effect
            // without a second recognizer.
            if (control.syncTapGestureRecognizer != null)
            {
                return;
            }

            var tapGestureRecognizer = control.syncTapGestureRecognizer = new TapGestureRecognizer();
            // Sync runs its command first and then closes the row; Remove uses the opposite order.
            tapGestureRecognizer.Tapped += (sender, eventArgs) =>
            {
                control.SyncCommand?.Execute(control.CommandParameter);
                control.CompleteAnimation(false);
            };
            control.syncButton.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private static void DetailCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is ListViewItemWithSwipedMenu control))
            {
                return;
            }

            if (control.detailTapGestureRecognizer != null)
            {
                return;
            }

            var tapGestureRecognizer = control.detailTapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (sender, eventArgs) =>
            {
                control.DetailCommand?.Execute(control.CommandParameter);
                control.CompleteAnimation(false);
            };
            control.detailButton.GestureRecognizers.Add(tapGestureRecognizer);
        }

        private static void RemoveCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is ListViewItemWithSwipedMenu control))
            {
                return;
            }

            if (control.removeTapGestureRecognizer != null)
            {
                return;
            }

            var tapGestureRecognizer = control.removeTapGestureRecognizer = new TapGestureRecognizer();
            // The row closes before RemoveCommand runs.
            tapGestureRecognizer.Tapped += (sender, eventArgs) =>
            {
                control.CompleteAnimation(false);
                control.RemoveCommand?.Execute(control.CommandParameter);
            };
            control.removeButton.GestureRecognizers.Add(tapGestureRecognizer);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // The localized button captions come from the parent's binding context, not from this
            // view's. If that context is not a ProjectViewModel, the captions are left unchanged.
            if (!(Parent?.BindingContext is ProjectViewModel viewModel))
            {
                return;
            }
            syncButton.Title = viewModel.TextSource.GetText("SyncButtonText");
            detailButton.Title = viewModel.TextSource.GetText("DetailButtonText");
            removeButton.Title = viewModel.TextSource.GetText("RemoveButtonText");
        }

        private void OnListViewScroll(ListViewScrolledMessage listViewScrollMessage)
        {
            IsListScrolled = listViewScrollMessage.IsScrolled;
        }

        private void OnMoveListViewItem(ItemSelectedMessage itemSelectedMessage)
        {
            // Senders are compared by reference, so the row that published the message does not
            // close itself.
            if (this != itemSelectedMessage.Sender && isOpened)
            {
                CompleteAnimation(false);
            }
        }

        /// <summary>
        /// Both named animations are aborted first so that a running animation cannot overwrite the
        /// reset values on its next frame.
        /// </summary>
        public void HideSwipedMenuWithoutAnimation()
        {
            if (rootSwipedView.TranslationX != 0)
            {
                this.AbortAnimation(ItemBodyTranslationAnimationName);
                this.AbortAnimation(ButtonsColumWidthAnimationName);
                rootSwipedView.TranslationX = 0;
                buttonsColumn.Width = 0;
            }
        }

        /// <summary>
        /// Animates the row to match a partial drag. Forward means opening from closed, and
        /// backward means closing from open.
        /// </summary>
        private void ProcessSwipeAnimation(bool isForward)
        {
            // Forward with d = -96 moves the body to -96. Backward with d = 48 from open moves it
            // to -(192 - 48) = -144.
            var swipedViewFinalPosition = isForward ? currentAnimationDistance : -(buttonsAreaWidth - currentAnimationDistance);
            SwipeRootViewAmination(swipedViewFinalPosition);

            // The drag is shared equally among the buttons. Forward with d = -96 gives |-96 / 3| =
            // 32 each; backward with d = 48 gives 64 - 16 = 48 each.
            var buttonsFinalWidth = isForward
                ? Math.Abs(currentAnimationDistance / animationViews.Count)
                : ButtonWidth - currentAnimationDistance / animationViews.Count;
            var parentAnimation = new Animation();
            foreach (var view in animationViews)
            {
                ButtonChangeWidthAnimation(buttonsFinalWidth, parentAnimation, view);
            }

            // The column animates from its current width, so a new animation continues from
            // wherever an earlier one stopped.
            var buttonsColumnStartWidth = buttonsColumn.Width.Value;
            var buttonsColumfinalWith = isForward
                ? Math.Abs(currentAnimationDistance)
                : buttonsAreaWidth - currentAnimationDistance;
            ButtonsColumWidthAnimation(parentAnimation, buttonsColumnStartWidth, buttonsColumfinalWith);
        }

        private void SwipeRootViewAmination(double rootSwipedViewPosition)
        {
            var mainAnimation = new Animation();

            // Starts from the current TranslationX, not from zero, so an interrupted swipe
            // continues smoothly.
            var horizontalAnimation = new Animation(v => rootSwipedView.TranslationX = v, rootSwipedView.TranslationX,
                rootSwipedViewPosition);

            mainAnimation.Add(0, 1, horizontalAnimation);

            mainAnimation.Commit(this, ItemBodyTranslationAnimationName, StandartAnimationRate, AnimationSpeed, Easing.Linear);
        }

        private void ButtonChangeWidthAnimation(double endWidth, Animation parentAnimation, View animatedButton)
        {
            // Each button animates its WidthRequest from the current value to endWidth. The
            // animation is only added to parentAnimation here; it is committed later, together
            // with the column animation.
            var previousSwitchingWidth = animatedButton.WidthRequest;
            var internalAnimation = new Animation(v => animatedButton.WidthRequest = v, previousSwitchingWidth,
                endWidth);

            parentAnimation.Add(0, 1, internalAnimation);
        }

        private void ButtonsColumWidthAnimation(Animation parentAnimation, double startColumnWidth, double endColumnWidth)
        {
            // If either width is negative, nothing is committed, including the button animations
            // already added to parentAnimation. In that case only the body translation runs.
            if (startColumnWidth < 0 || endColumnWidth < 0)
            {
                return;
            }

            var internalAnimation = new Animation(v => buttonsColumn.Width = v, startColumnWidth, endColumnWidth);
            parentAnimation.Add(0, 1, internalAnimation);
            // A single commit runs the button widths and the column width together under one
            // handle, which HideSwipedMenuWithoutAnimation aborts.
            parentAnimation.Commit(this, ButtonsColumWidthAnimationName, StandartAnimationRate, AnimationSpeed, Easing.Linear);
        }

        private void ApplyAnimation()
        {
            // While the list is scrolling, any drag result is discarded and the row closes.
            if (IsListScrolled)
            {
                CompleteAnimation(false);
                return;
            }

            // The row opens only for a leftward drag that starts from the closed state. Any other
            // drag closes it.
            CompleteAnimation(currentAnimationDistance < 0 && !isOpened);
        }

        /// <summary>
        /// Snaps the row fully open (body at -192, each button at 64, column at 192) or fully
        /// closed (all at 0), then records the new state in isOpened.
        /// </summary>
        private void CompleteAnimation(bool isForward)
        {
            var swipedViewPosition = isForward ? -buttonsAreaWidth : 0;
            SwipeRootViewAmination(swipedViewPosition);
            var parentAnimation = new Animation();

            foreach (var button in animationViews)
            {
                var buttonsFinalWidth = isForward ? ButtonWidth : 0;
                ButtonChangeWidthAnimation(buttonsFinalWidth, parentAnimation, button);
            }

            var buttonsColumnStartWidth = buttonsColumn.Width.Value;
            var buttonsColumfinalWith = isForward ? buttonsAreaWidth : 0;
            ButtonsColumWidthAnimation(parentAnimation, buttonsColumnStartWidth, buttonsColumfinalWith);

            // isOpened changes as soon as the animation is started, not when it finishes.
            isOpened = isForward;
        }

        private void OnIconTapped(object sender, EventArgs e)
        {
            // While the project is downloading or deleting, the icon tap is ignored. A binding
            // context of any other type does not block the menu from opening.
            if (BindingContext is ProjectViewModel viewModel)
            {
                if (viewModel.IsDownloading || viewModel.IsDeleting)
                {
                    return;
                }
            }

            // Publishing first lets every other open row close before this one opens.
            messenger.Publish(new ItemSelectedMessage(this));
            CompleteAnimation(true);
        }

        private void OnItemTapped(object sender, EventArgs e)
        {
            // A tap on an open row only closes it. A tap on a closed row selects the project.
            messenger.Publish(new ItemSelectedMessage(this));
            if (isOpened)
            {
                CompleteAnimation(false);
                return;
            }

            // The page view model is looked up two parents up. The argument is null if this view's
            // binding context is not a ProjectViewModel.
            if (Parent.Parent.BindingContext is ProjectsPageViewModel viewModel)
            {
                viewModel.ProjectSelectedCommand.Execute(BindingContext as ProjectViewModel);
            }
        }
    }
}
