/*
 * Slides a list cell's view off to the left and then runs a finish command, and it also forwards
 * taps on the attached view to a tap command. Attaching adds a tap recognizer, and each tap runs
 * TapCommand if it can execute. Setting IsAnimationStarted to true starts the slide and waits on
 * the shared animationAwaiter. Either the animation's end or the parent ViewCell disappearing
 * completes that awaiter. After that the view is put back in place, a fresh awaiter is created and
 * FinishAnimationCommand runs.
 */
using RentaNia.Extensions.Behavior;
using MvvmCross.Commands;
using System;
using System.Threading.Tasks;
using ViewModels.SubViewModels;
using Xamarin.Forms;

namespace RentaNia.Behaviors
{
    public class AnimationTapBehavior : BehaviorBase<View>
    {
        public static readonly BindableProperty TapCommandProperty =
            BindableProperty.Create("TapCommand", typeof(IMvxCommand), typeof(AnimationTapBehavior), null);

        /// <summary>
        /// TapCommandParameter is cast to AssignedProjectViewModel before it is passed to this
        /// command, so a non-null parameter of another type throws.
        /// </summary>
        public static readonly BindableProperty FinishAnimationCommandProperty =
            BindableProperty.Create(
                propertyName: "FinishAnimationCommand",
                returnType: typeof(MvxAsyncCommand<AssignedProjectViewModel>),
                declaringType: typeof(AnimationTapBehavior),
                defaultValue: null);

        public static readonly BindableProperty TapCommandParameterProperty =
            BindableProperty.Create("TapCommandParameter", typeof(object), typeof(AnimationTapBehavior), null);

        public static readonly BindableProperty AnimationViewProperty =
            BindableProperty.Create("AnimationView", typeof(View), typeof(AnimationTapBehavior), null);

        /// <summary>
        /// Only a change to true starts the slide, and setting it back to false does nothing.
        /// </summary>
        public static readonly BindableProperty IsAnimationStartedProperty =
            BindableProperty.Create(
                propertyName: "IsAnimationStarted",
                returnType: typeof(bool),
                declaringType: typeof(AnimationTapBehavior),
                defaultValue: false,
                propertyChanged: IsAnimationStartedChanged);

        /// <summary>
        /// The same name commits the slide and aborts it when the cell disappears.
        /// </summary>
        private const string TranslationAnimationName = "TranslationAnimationName";

        /// <summary>
        /// Completed by whichever comes first, the animation's end or the cell disappearing.
        /// TrySetResult makes the later call a no-op.
        /// </summary>
        private TaskCompletionSource<bool> animationAwaiter;

        public MvxAsyncCommand<AssignedProjectViewModel> FinishAnimationCommand
        {
            get => (MvxAsyncCommand<AssignedProjectViewModel>)GetValue(FinishAnimationCommandProperty);
            set => SetValue(FinishAnimationCommandProperty, value);
        }

        public IMvxCommand TapCommand
        {
            get => (IMvxCommand)GetValue(TapCommandProperty);
            set => SetValue(TapCommandProperty, value);
        }

        public object TapCommandParameter
        {
            get => GetValue(TapCommandParameterProperty);
            set => SetValue(TapCommandParameterProperty, value);
        }

        public View AnimationView
        {
            get => (View)GetValue(AnimationViewProperty);
            set => SetValue(AnimationViewProperty, value);
        }

        public bool IsAnimationStarted
        {
            get => (bool)GetValue(IsAnimationStartedProperty);
            set => SetValue(IsAnimationStartedProperty, value);
        }

        private static async void IsAnimationStartedChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if ((bool)newvalue)
            {
                var behavior = (AnimationTapBehavior)bindable;
                var tapParameter = behavior.TapCommandParameter;
                var animationView = behavior.AnimationView;
                // The slide needs AnimationView's direct parent to be a ViewCell. Otherwise
                // nothing animates and FinishAnimationCommand is not run.
                var cell = animationView?.Parent as ViewCell;

                if (animationView == null || cell == null)
                {
                    return;
                }

                // The handler is attached only while the slide is running, so a later
                // disappearance does not touch the awaiter.
                cell.Disappearing += behavior.OnAnimationViewCellDisappearing;
                await behavior.ApplyAnimation(animationView);
                cell.Disappearing -= behavior.OnAnimationViewCellDisappearing;

                // Moves the view back to its resting place, since a reused cell would otherwise
                // show it off-screen.
                animationView.TranslationX = 0;

                // The old awaiter has already completed, so reusing it would make the next
                // ApplyAnimation return at once.
                behavior.animationAwaiter = new TaskCompletionSource<bool>();

                if (behavior.FinishAnimationCommand != null)
                {
                    await behavior.FinishAnimationCommand.ExecuteAsync(
                        (AssignedProjectViewModel)tapParameter).ConfigureAwait(false);
                }
            }
        }

        private void OnAnimationViewCellDisappearing(object sender, EventArgs e)
        {
            // Cancel animation if user changes page or force update the list
            if (sender is ViewCell viewCell)
            {
                // Cancel currently running animations
                viewCell.View.AbortAnimation(TranslationAnimationName);
                viewCell.View.TranslationX = 0;
                // Releases the await in IsAnimationStartedChanged, so FinishAnimationCommand still
                // runs after an aborted slide.
                animationAwaiter.TrySetResult(true);
            }
        }

        protected override void OnAttachedTo(View view)
        {
            base.OnAttachedTo(view);

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += OnTgrTapped;
            view.GestureRecognizers.Add(tapGestureRecognizer);

            // The first awaiter is created here, and ApplyAnimation's callback and the
            // disappearing handler both complete it.
            this.animationAwaiter = new TaskCompletionSource<bool>();
        }

        void OnTgrTapped(object sender, EventArgs e)
        {
            // The same TapCommandParameter is checked and then passed, so a command that refuses
            // it is skipped without error.
            if (TapCommand != null && TapCommand.CanExecute(TapCommandParameter))
            {
                TapCommand.Execute(TapCommandParameter);
            }
        }

        protected override void OnDetachingFrom(View view)
        {
            base.OnDetachingFrom(view);

            // Perform clean up here
            foreach (var item in view.GestureRecognizers)
            {
                // Unsubscribes from every tap recognizer on the view, including ones this behavior
                // did not add.
                if (item is TapGestureRecognizer tapGestureRecognizer)
                {
                    tapGestureRecognizer.Tapped -= OnTgrTapped;
                }
            }
        }

        private Task ApplyAnimation(View animationView)
        {
            if (animationView != null)
            {
                var parentAnimation = new Animation();
                // Slides from the current offset to minus the view's width. For example, with
                // Width 300 and TranslationX 0 it moves from 0 to -300, fully off to the left.
                var childAnimation = new Animation(
                    (v) => animationView.TranslationX = v,
                    animationView.TranslationX,
                    -animationView.Width,
                    Easing.SpringIn,
                    () =>
                    {
                        animationAwaiter.TrySetResult(true);
                    });
                parentAnimation.Add(0.00d, 1.0d, childAnimation);
                // Runs over 800 ms at 16 ms per frame. The child's SpringIn easing shapes the
                // motion inside the parent's linear timeline.
                parentAnimation.Commit(
                    owner: animationView,
                    name: TranslationAnimationName,
                    rate: 16,
                    length: 800,
                    easing: Easing.Linear,
                    finished: null);

                return animationAwaiter.Task;
            }
            else
            {
                // With no view there is nothing to await, so the caller continues at once.
                return Task.CompletedTask;
            }
        }
    }
}
