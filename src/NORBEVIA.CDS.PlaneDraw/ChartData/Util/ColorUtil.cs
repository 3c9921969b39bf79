/*
 * Maps an integer index to one colour from a fixed cycle of 30 chart colours, with the default
 * branch as a separate fallback colour.
 */
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw.ChartData.Util
{
    public class ColorUtil
    {
        public ColorUtil()
        {
        }

        public static Color Default(int index)
        {
            int colorSetCount = 30;
            // C# % keeps the sign of the index. Non-negative indices land on 0..29 and repeat
            // every 30, so 31 picks case 1. Negative indices that are not multiples of 30 keep a
            // negative remainder and fall to the default colour, while -30 gives 0 and case 0.
            index %= colorSetCount;
            switch (index)
            {
                case 0: return Color.FromArgb(0, 0, 130);
                case 1: return Color.FromArgb(255, 0, 255);
                case 2: return Color.FromArgb(255, 255, 0);
                case 3: return Color.FromArgb(0, 255, 255);
                case 4: return Color.FromArgb(130, 0, 130);
                case 5: return Color.FromArgb(130, 0, 0);
                case 6: return Color.FromArgb(0, 130, 130);
                case 7: return Color.FromArgb(0, 0, 255);
                case 8: return Color.FromArgb(0, 210, 255);
                case 9: return Color.FromArgb(210, 255, 255);
                case 10: return Color.FromArgb(210, 255, 210);
                case 11: return Color.FromArgb(255, 255, 170);
                case 12: return Color.FromArgb(170, 130, 255);
                case 13: return Color.FromArgb(255, 130, 170);
                case 14: return Color.FromArgb(0, 255, 0);
                case 15: return Color.FromArgb(204, 153, 255);
                case 16: return Color.FromArgb(255, 204, 153);
                case 17: return Color.FromArgb(51, 102, 255);
                case 18: return Color.FromArgb(51, 204, 204);
                case 19: return Color.FromArgb(153, 204, 0);
                case 20: return Color.FromArgb(255, 204, 0);
                case 21: return Color.FromArgb(255, 153, 0);
                case 22: return Color.FromArgb(255, 102, 0);
                case 23: return Color.FromArgb(102, 102, 153);
                case 24: return Color.FromArgb(150, 150, 150);
                case 25: return Color.FromArgb(0, 51, 102);
                case 26: return Color.FromArgb(51, 153, 102);
                case 27: return Color.FromArgb(0, 51, 0);
                case 28: return Color.FromArgb(51, 51, 0);
                case 29: return Color.FromArgb(153, 51, 0);
                // Reached only by negative indices, e.g. -1 stays -1 after the remainder.
                default: return Color.FromArgb(153, 51, 102);
            }
        }
       
    }
}
