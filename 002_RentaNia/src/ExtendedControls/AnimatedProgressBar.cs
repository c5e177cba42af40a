/*
 * Extends the Xamarin.Forms progress bar with a tint colour, a scale height and a looping fill
 * animation. Changing IsAnimated calls SetAnimation, which moves Progress from its current value
 * up to 1 and then resets it to 0, repeating while IsAnimated stays true. The ScaleHeight change
 * callback replaces a value of zero with 1.
 */
using System;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    public class AnimatedProgressBar : ProgressBar
    {
        public static readonly BindableProperty BarTintColorProperty = BindableProperty.Create("BarTintColor",
            typeof(Color),
            typeof(AnimatedProgressBar),
            Color.Transparent
        );

        public Color BarTintColor
        {
            get { return (Color)GetValue(BarTintColorProperty); }
            set { SetValue(BarTintColorProperty, value); }
        }

        /// <summary>
        /// Defaults to 0f; the change callback below turns a later 0 into 1.
        /// </summary>
        public static readonly BindableProperty ScaleHeightProperty = BindableProperty.Create("ScaleHeight",
            typeof(float),
            typeof(AnimatedProgressBar),
            0f,
            BindingMode.OneWay,
            null,
            MinScaleHeightPropertyChanged
        );

        public float ScaleHeight
        {
            get { return (float)GetValue(ScaleHeightProperty); }
            set { SetValue(ScaleHeightProperty, value); }
        }

        public static readonly BindableProperty IsAnimatedProperty = BindableProperty.Create("IsAnimated",
            typeof(bool),
            typeof(AnimatedProgressBar),
            false,
            BindingMode.OneWay,
            null,
            IsAnimatedPropertyChanged);

        public bool IsAnimated
        {
            set { SetValue(IsAnimatedProperty, value); }
            get { return (bool)GetValue(IsAnimatedProperty); }
        }

        /// <summary>
        /// Runs when IsAnimated changes, whether to true or to false, and passes control to
        /// SetAnimation.
        /// </summary>
        private static void IsAnimatedPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue != oldvalue)
            {
                var progressBar = bindable as AnimatedProgressBar;

                if (progressBar != null)
                {
                    progressBar.SetAnimation();
                }
            }
        }

        private static void MinScaleHeightPropertyChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            if (newvalue != oldvalue)
            {
                // For example, setting ScaleHeight to 0 stores 1 instead. That second set runs
                // this callback again with 1, which fails the zero test, so the chain stops there.
                if (newvalue.Equals(0f))
                {
                    var progressBar = bindable as AnimatedProgressBar;

                    if (progressBar != null)
                    {
                        progressBar.ScaleHeight = 1f;
                    }
                }
            }
        }

        private void SetAnimation()
        {
            // Moves Progress from its current value to 1 in 16 ms steps over 3000 ms with cubic
            // easing. The finish callback resets it to 0, and the repeat check reads IsAnimated,
            // so new passes start only while it is true.
            this.Animate("Progress", value => Progress = value, Progress, 1, 16, 3000, Easing.CubicInOut, (value, finished) => Progress = 0, () => IsAnimated);
        }
    }
}
