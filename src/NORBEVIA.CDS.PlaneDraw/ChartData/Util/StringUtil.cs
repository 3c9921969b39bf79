/*
 * Measures the drawn size of text with one static Graphics, created from a Label when the class is
 * first used, and returns 0×0 for null or empty text. The FontFormat overloads build a temporary
 * Font and dispose it after measuring. The Font overloads measure with the caller's font and leave
 * it undisposed. The width overloads pass a maximum width so that the text wraps within it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw.ChartData.Util
{
    public class StringUtil
    {
        private static Graphics graphics = new Label().CreateGraphics();

        public StringUtil()
        {           
        }

        public static SizeF GetSize(string text, FontFormat font_Format)
        {
            if (text == null || text == "")
                return new SizeF(0, 0);
            Font defaultFont = new Font(font_Format.FontName, font_Format.Size, font_Format.Style);            
            SizeF size = graphics.MeasureString(text, defaultFont);
            defaultFont.Dispose();
            return size;
        }
        public static SizeF GetSize(string text, FontFormat font_Format, int width)
        {
            if (text == null || text == "")
                return new SizeF(0, 0);
            Font defaultFont = new Font(font_Format.FontName, font_Format.Size, font_Format.Style);
            SizeF size = graphics.MeasureString(text, defaultFont , width);
            defaultFont.Dispose();
            return size;
        }
        public static SizeF GetSize(string text , Font font)
        {
            if (text == null || text == "" )
                return new SizeF(0, 0);
            return graphics.MeasureString(text, font); 
        }
        public static SizeF GetSize(string text, Font font, int width)
        {
            if (text == null || text == "")
                return new SizeF(0, 0);
            return graphics.MeasureString(text, font , width);
        }

        
    }
}
