/*
 * Static drawing helpers. One part builds evenly spaced color gradients by linearly interpolating
 * the red, green and blue channels: GetColorPalete calls GetColor per index, and GetColor calls
 * GetColorComponent per channel. The other part renders an image into a square bitmap that becomes
 * an Icon, optionally centered with its aspect ratio kept.
 */
#region

using System.Drawing;
using System.Drawing.Drawing2D;

#endregion

namespace GALMEZA.Library
{
    public class MyDrawing
    {
        private MyDrawing()
        {
        }

        public static Color[] GetColorPalete(Color startColor, Color endColor, int count)
        {
            // A count of 0 yields an empty array, and a negative count makes the allocation throw.
            var rc = new Color[count];
            for (var i = 0; i < count; i++)
                rc[i] = GetColor(startColor, endColor, count, i);
            return rc;
        }

        /// <summary>
        /// The alpha of both colors is ignored; FromArgb with three channels returns an opaque
        /// color.
        /// </summary>
        public static Color GetColor(Color startColor, Color endColor, int count, int index)
        {
            byte rPart = GetColorComponent(startColor.R, endColor.R, count, index);
            byte gPart = GetColorComponent(startColor.G, endColor.G, count, index);
            byte bPart = GetColorComponent(startColor.B, endColor.B, count, index);
            return Color.FromArgb(rPart, gPart, bPart);
        }

        private static byte GetColorComponent(byte startPart, byte endPart, int count, int index)
        {
            // The step is (end-start)/(count-1), so index 0 gives start and index count-1 gives
            // end. Example: 0 to 255 over 3 colors at index 1 gives 127.5, which Convert.ToByte
            // rounds to 128. An index outside 0..count-1 can leave 0..255, and then Convert.ToByte
            // throws OverflowException.
            if (count > 1)
                return System.Convert.ToByte(startPart + ((endPart - startPart)/(count - 1.0f))*index);
            return startPart;
        }

        /// <summary>
        /// Converts Image to Icon.
        /// </summary>
        /// <param name="size">Size (width,height) of the converted Icon. Better size, wins.</param>
        /// <param name="keepAspectRatio">Should the image keep their Aspect Ration.</param>
        public static Icon MakeIcon(Image image, int size, bool keepAspectRatio)
        {
            var bm = new Bitmap(size, size);
            Graphics gr = Graphics.FromImage(bm);

            int x, y, width, height;
            // When the aspect ratio is not kept, the image is stretched to fill the whole square.
            if (!keepAspectRatio || image.Height == image.Width)
            {
                // keeping AspectRatio is off or the image is already square
                x = y = 0;
                width = height = size;
            }
            else
            {
                // keeping Aspect ratio is on and the image is not square
                float ratio = (float) image.Width/image.Height;
                // Example: a 200×100 image at size 32 has ratio 2, so it is drawn 32×16 at y=8,
                // leaving equal undrawn bands above and below.
                if (ratio > 1)
                {
                    // image is landscape
                    width = size;
                    height = (int) (size/ratio);
                    x = 0;
                    y = (size - height)/2;
                }
                else
                {
                    // image is portrait
                    width = (int) (size*ratio);
                    height = size;
                    y = 0;
                    x = (size - width)/2;
                }
            }
            gr.InterpolationMode = InterpolationMode.HighQualityBicubic;
            gr.DrawImage(image, x, y, width, height);

            gr.Flush();
            gr.Dispose();
            // GetHicon creates a separate icon handle, so the bitmap can be disposed once the Icon
            // is built.
            Icon icon = Icon.FromHandle(bm.GetHicon());
            bm.Dispose();
            return icon;
        }
    }
}
