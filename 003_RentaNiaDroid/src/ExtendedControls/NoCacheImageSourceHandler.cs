/*
 * Loads an image into an Android ImageView through Glide while skipping Glide's memory cache. If a
 * NoCacheImageSource path names an existing file, the file is read fully into a byte array and
 * loaded from those bytes. If the file is missing, the file name is looked up as a drawable
 * resource instead. Any other source hides and clears the view. Loading stops early when the
 * view's Java object is gone or its context is not a live Activity, and any exception ends the
 * method silently.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics.Drawables;
using Android.Widget;
using Bumptech.Glide;
using RentaNia.ExtendedControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace RentaNia.Droid.ExtendedControls
{
    public class NoCacheImageSourceHandler : IImageViewHandler
    {
        public async Task LoadImageAsync(ImageSource source, ImageView
            imageView, CancellationToken token = default(CancellationToken))
        {
            try
            {
                if (!IsActivityAlive(imageView, source))
                {
                    return;
                }
                var request = Glide.With(imageView.Context);
                RequestBuilder req = null;
                if (source is NoCacheImageSource imageSource)
                {
                    // A path that is not a file is treated as a resource name, so
                    // "images/logo.png" becomes the drawable "logo".
                    if (!File.Exists(imageSource.Path))
                    {
                        var imageName = Path.GetFileNameWithoutExtension(imageSource.Path);
                        Drawable image = ResourceManager.GetDrawable(imageView.Context, imageName);
                        req = request.Load(image);
                    }
                    else
                    {

                        using (MemoryStream stream = new MemoryStream())
                        using (FileStream source_stream = File.Open(imageSource.Path,
                            FileMode.Open))
                        {
                            if (token.IsCancellationRequested || source_stream == null ||
                                !IsActivityAlive(imageView, source) || string.IsNullOrWhiteSpace(imageSource.Path))
                            {
                                return;
                            }
                            // The whole file is copied to memory, so Glide receives a byte array
                            // rather than a path or stream.
                            source_stream.CopyTo(stream);
                            req = request.Load(stream.ToArray());
                        }
                    }
                }
                else
                {
                    Clear(request, imageView);
                    return;
                }
                // SkipMemoryCacheOf(true) keeps the decoded image out of Glide's in-memory cache,
                // so repeated loads decode the bytes again.
                var requestOptions = new Bumptech.Glide.Request.RequestOptions().Apply
                (Bumptech.Glide.Request.RequestOptions.SkipMemoryCacheOf(true));
                req = req.Apply(requestOptions);
                if (req == null)
                {
                    Clear(request, imageView);
                }
                else
                {
                    imageView.Visibility = Android.Views.ViewStates.Visible;
                    req.Into(imageView);
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        bool IsActivityAlive(ImageView imageView, ImageSource source)
        {
            // A zero handle means the managed view no longer has its Java object.
            if (imageView.Handle == IntPtr.Zero)
            {
                return false;
            }
            // Only an Activity context counts as alive. Any other context, including a wrapper
            // around an Activity, returns false, and the image is not loaded.
            if (imageView.Context is Activity activity)
            {
                if (activity.IsFinishing)
                {
                    return false;
                }
                if (activity.IsDestroyed)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        void Clear(RequestManager request, ImageView imageView)
        {
            // Gone removes the view from layout as well as hiding it. The bitmap is then nulled
            // and Glide drops any request for this view.
            imageView.Visibility = Android.Views.ViewStates.Gone;
            imageView.SetImageBitmap(null);
            request.Clear(imageView);
        }
    }
}
