/*
 * Helpers that paint a WinForms control into a bitmap so tests can read pixels. They can detect
 * dark ink in a region or count the pixels that differ between two snapshots.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    /// <summary>What a control or a shape drew, read pixel by pixel.</summary>
    static class Pictures
    {
        public static Bitmap Paint(Control control)
        {
            // The caller owns the returned bitmap and must dispose it.
            Bitmap bmp = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
            return bmp;
        }

        /// <summary>
        /// All three channels must be below 128, so pure red, blue or lime fills do not count as
        /// ink.
        /// </summary>
        public static bool Dark(Color c) { return c.R < 128 && c.G < 128 && c.B < 128; }

        public static bool InkIn(Bitmap bmp, Rectangle r)
        {
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (Dark(bmp.GetPixel(x, y))) return true;
            return false;
        }

        /// <summary>How many pixels differ.</summary>
        public static int Diff(Bitmap a, Bitmap b)
        {
            // Returning int.MaxValue when sizes differ makes any assertion of zero difference
            // fail.
            if (a.Size != b.Size) return int.MaxValue;
            int n = 0;
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) n++;
            return n;
        }
    }
}
