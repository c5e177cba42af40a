// Stands in for Xamarin.Android.Glide and glidex.forms (Android.Glide): loading an image into a view sets it there at once, with no cache.
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace Bumptech.Glide
{
    public class Glide : Java.Lang.Object
    {
        public static RequestManager With(Context context) => new RequestManager();
    }

    public class RequestManager : Java.Lang.Object
    {
        public RequestBuilder Load(Drawable drawable) => new RequestBuilder(drawable);

        public RequestBuilder Load(byte[] model) => new RequestBuilder(BitmapFactory.DecodeByteArray(model, 0, model.Length) is Bitmap bitmap ? new BitmapDrawable(bitmap) : null);

        public void Clear(View view) => (view as ImageView)?.SetImageDrawable(null);
    }

    public class RequestBuilder : Java.Lang.Object
    {
        private readonly Drawable drawable;

        internal RequestBuilder(Drawable drawable) => this.drawable = drawable;

        /// <summary>
        /// The options are ignored here; Glide applies them, such as skipping its memory cache.
        /// </summary>
        public RequestBuilder Apply(Request.BaseRequestOptions options) => this;

        /// <summary>
        /// Sets the drawable at once on the calling thread; Glide loads it asynchronously and sets
        /// it later.
        /// </summary>
        public void Into(ImageView view) => view.SetImageDrawable(drawable);
    }
}

namespace Bumptech.Glide.Request
{
    public class BaseRequestOptions : Java.Lang.Object
    {
        public bool SkipMemoryCache { get; protected set; }

        public BaseRequestOptions Apply(BaseRequestOptions other)
        {
            SkipMemoryCache |= other?.SkipMemoryCache ?? false;
            return this;
        }
    }

    public class RequestOptions : BaseRequestOptions
    {
        public static RequestOptions SkipMemoryCacheOf(bool skipMemoryCache) => new RequestOptions { SkipMemoryCache = skipMemoryCache };
    }
}

namespace Android.Glide
{
    public static class Forms
    {
        public static void Init(Activity activity, bool debug = false)
        {
        }
    }
}
