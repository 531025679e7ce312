using System;
using System.Drawing;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    /// <summary>
    /// A logo for a panel's display: the source picture fitted to the display size, optionally with
    /// its background cleared and its colours inverted. Subclasses send it in their panel's format.
    /// </summary>
    public abstract class ImageUpload
    {
        /// <summary>
        /// Size of the panel's logo area in pixels.
        /// </summary>
        public static readonly Size LogoSize = new Size(128, 64);

        private readonly Bitmap source;

        public ImageUpload(string filename)
            : this(new Bitmap(filename))
        {

        }

        public ImageUpload(Bitmap i)
        {
            source = i;
        }

        private Bitmap processed;
        private bool clearBackground;
        private bool invertImage;

        /// <summary>
        /// Paints every pixel of the background colour (that of the top-left pixel) black.
        /// </summary>
        public bool ClearBackground { get { return clearBackground; } set { clearBackground = value; processed = null; } }

        public bool InvertImage { get { return invertImage; } set { invertImage = value; processed = null; } }

        /// <summary>
        /// Built from the source and the current options on the first read after they change.
        /// </summary>
        public Bitmap ProcessedImage
        {
            get
            {
                if (processed != null)
                    return processed;
                Bitmap image = new Bitmap(source, LogoSize);
                Color background = image.GetPixel(0, 0);
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        Color c = image.GetPixel(x, y);
                        if (ClearBackground && c.ToArgb() == background.ToArgb())
                            c = Color.Black;
                        if (InvertImage)
                            c = Color.FromArgb(255 - c.R, 255 - c.G, 255 - c.B);
                        image.SetPixel(x, y, c);
                    }
                processed = image;
                return processed;
            }
        }

        public abstract void Upload(string comport);
    }
}
