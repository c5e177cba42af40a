/*
 * Previews the edit by setting the Image's Rotation; the file on disk is changed only in Done.
 * leftTurns holds the quarter-turn count, and the preview, IsChanged and the bitmap rotation all
 * derive from it. Setting ImagePath resets the turns and loads the new file.
 */
using System.IO;
using System.Windows.Input;
using SkiaSharp;
using Xamarin.Forms;

namespace RentaNia.ExtendedControls
{
    /// <summary>
    /// Shows the photo at ImagePath for editing: RotateLeft turns it a quarter turn to the left,
    /// Reset drops the edits, and Done writes the edited photo back to ImagePath and runs
    /// DoneCommand. IsChanged tells whether there are edits to keep.
    /// </summary>
    public class PhotoCropperCanvasView : ContentView
    {
        public static readonly BindableProperty ImagePathProperty =
            BindableProperty.Create(nameof(ImagePath), typeof(string), typeof(PhotoCropperCanvasView), null, propertyChanged: OnImagePathChanged);

        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create(nameof(DoneCommand), typeof(ICommand), typeof(PhotoCropperCanvasView), null);

        public static readonly BindableProperty IsChangedProperty =
            BindableProperty.Create(nameof(IsChanged), typeof(bool), typeof(PhotoCropperCanvasView), false);

        private readonly Image image = new Image { Aspect = Aspect.AspectFit };
        /// <summary>
        /// Counts left quarter turns, 0..3. A fourth turn wraps it back to 0, so four RotateLeft
        /// calls undo themselves and clear IsChanged.
        /// </summary>
        private int leftTurns;

        public PhotoCropperCanvasView()
        {
            Content = image;
        }

        public string ImagePath
        {
            get { return (string)GetValue(ImagePathProperty); }
            set { SetValue(ImagePathProperty, value); }
        }

        public ICommand DoneCommand
        {
            get { return (ICommand)GetValue(DoneCommandProperty); }
            set { SetValue(DoneCommandProperty, value); }
        }

        public bool IsChanged
        {
            get { return (bool)GetValue(IsChangedProperty); }
            private set { SetValue(IsChangedProperty, value); }
        }

        public void RotateLeft()
        {
            leftTurns = (leftTurns + 1) % 4;
            // Forms rotates clockwise for positive degrees, so negative values turn the picture
            // left; leftTurns 3 gives -270.
            image.Rotation = -90 * leftTurns;
            IsChanged = leftTurns != 0;
        }

        public void Reset()
        {
            leftTurns = 0;
            image.Rotation = 0;
            IsChanged = false;
        }

        public void Done()
        {
            // With no edit, or no file at ImagePath, nothing is written, but DoneCommand below
            // still runs.
            if (IsChanged && File.Exists(ImagePath))
            {
                // The photo is decoded, rotated, encoded as JPEG at quality 90, and File.Create
                // then overwrites the original file in place.
                using (var original = SKBitmap.Decode(ImagePath))
                using (var rotated = Rotate(original, leftTurns))
                using (var data = rotated.Encode(SKEncodedImageFormat.Jpeg, 90))
                using (var file = File.Create(ImagePath))
                {
                    data.SaveTo(file);
                }
                // The saved file already holds the rotation, so the preview rotation must go back
                // to 0; otherwise the reloaded photo would be turned twice.
                Reset();
                image.Source = ImageSource.FromFile(ImagePath);
            }
            if (DoneCommand?.CanExecute(null) == true)
                DoneCommand.Execute(null);
        }

        private static SKBitmap Rotate(SKBitmap source, int leftTurns)
        {
            // An odd turn count swaps width and height: a 4000x3000 photo turned once becomes
            // 3000x4000.
            var swap = leftTurns % 2 == 1;
            var result = new SKBitmap(swap ? source.Height : source.Width, swap ? source.Width : source.Height);
            using (var canvas = new SKCanvas(result))
            {
                // The origin moves to the new bitmap's centre and the canvas rotates; the source
                // is then drawn centred on that origin, so the turned picture exactly fills the
                // new bitmap.
                canvas.Translate(result.Width / 2f, result.Height / 2f);
                canvas.RotateDegrees(-90 * leftTurns);
                canvas.DrawBitmap(source, -source.Width / 2f, -source.Height / 2f);
            }
            return result;
        }

        private static void OnImagePathChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (PhotoCropperCanvasView)bindable;
            view.Reset();
            view.image.Source = string.IsNullOrEmpty((string)newValue) ? null : ImageSource.FromFile((string)newValue);
        }
    }
}
