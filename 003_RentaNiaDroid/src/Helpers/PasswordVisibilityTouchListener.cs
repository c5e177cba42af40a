/*
 * Toggles password masking on a TextInputEditText when a touch is released over its end drawable,
 * swapping the icon to match. It always returns false, so the touch is not consumed and the field
 * still handles it.
 */
using System;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Google.Android.Material.TextField;
using Java.Lang;

namespace RentaNia.Droid.Helpers
{
    public class PasswordVisibilityTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        public bool OnTouch(View view, MotionEvent e)
        {
            if (view is TextInputEditText textView && e.Action == MotionEventActions.Up && !string.IsNullOrEmpty(textView.Text))
            {
                // Index 2 of GetCompoundDrawables is the right drawable; a touch counts when its
                // raw X lies within that drawable's width of the view's right edge.
                if ((e.RawX >= (textView.Right - textView.GetCompoundDrawables()[2].Bounds.Width())))
                {
                    // A null transformation means the text is visible, so masking is switched back
                    // on.
                    if (textView.TransformationMethod == null)
                    {
                        textView.TransformationMethod = PasswordTransformationMethod.Instance;
                        textView.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.ic_password_visible, 0);
                    }
                    else
                    {
                        textView.TransformationMethod = null;
                        textView.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.ic_password_hidden, 0);
                    }
                }
            }

            return false;
        }
    }
}
