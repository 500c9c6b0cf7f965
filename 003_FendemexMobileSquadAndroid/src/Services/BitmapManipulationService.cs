/*
 * Wraps one ARGB_8888 Android bitmap for shared UI code. CreateNewBitmap must be called first;
 * after that, pixels can be set and read as Xamarin.Forms colors and the image exported as PNG.
 * Dispose releases the bitmap.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Graphics;
using Fendemex.Mobile.Squad.UI.Common;
using Color = Xamarin.Forms.Color;

namespace Fendemex.Mobile.Squad.Android.Services
{
    public class BitmapManipulationService : IBitmapManipulator, IDisposable
    {
        private Bitmap bitmap;

        public int Width
        {
            // Returns -1 before the first CreateNewBitmap call or after Dispose.
            get { return bitmap?.Width ?? -1; }
        }

        public int Height
        {
            get { return bitmap?.Height ?? -1; }
        }

        public void CreateNewBitmap(int width, int height)
        {
            // Each call releases the previous bitmap and replaces it.
            bitmap?.Dispose();
            bitmap = Bitmap.CreateBitmap(width, height, Bitmap.Config.Argb8888);
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (bitmap == null)
            {
                throw new InvalidOperationException("Create a new Bitmap first");
            }

            bitmap.SetPixel(x, y, color.ToAndroid());
        }

        public Color GetPixel(int x, int y)
        {
            if (bitmap == null)
            {
                throw new InvalidOperationException("Create a new Bitmap first");
            }

            var color = bitmap.GetPixel(x, y);
            // Wraps the packed ARGB int in an Android Color before converting it to a
            // Xamarin.Forms color.
            return new global::Android.Graphics.Color(color).ToColor();
        }

        public Stream ToPngStream()
        {
            if (bitmap == null)
            {
                throw new InvalidOperationException("Create a new Bitmap first");
            }

            var stream = new MemoryStream();
            // PNG is lossless, so the quality value of 100 is ignored.
            bitmap.Compress(Bitmap.CompressFormat.Png, 100, stream);
            // Rewinds the stream so the caller reads from the start; the caller owns the returned
            // stream.
            stream.Position = 0;

            return stream;
        }

        public void Dispose()
        {
            bitmap?.Dispose();
            bitmap = null;
        }
    }
}
