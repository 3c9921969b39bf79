/*
 * Bundles text settings for drawing: font name, size, style, a StringFormat, a decimal count and
 * an alignment flag. Clone gives an independent copy with its own StringFormat, while
 * SetFontFormat copies values into an existing object but shares the source's StringFormat.
 * GetChartFontFormat hands the font part to the chart layer's FontFormat.
 */
using System.Drawing;

using NORBEVIA.CDS.PlaneDraw.ChartData;



namespace NORBEVIA.CDS.PlaneDraw
{
    public class BaseFontFormat
    {
        string fontName;
        float fontSize;
        FontStyle fontStyle;
        StringFormat stringFormat;
        int decimals;
        bool positiveAlign;

        public BaseFontFormat()
        {
            // Defaults: Arial at 10, regular, a new StringFormat, 0 decimals and the alignment
            // flag off.
            this.fontName = "Arial";
            this.fontSize = 10.0f;
            this.fontStyle = FontStyle.Regular;
            this.stringFormat = new StringFormat();
            this.decimals = 0;
            this.positiveAlign = false;
        }

        public BaseFontFormat(string FontName, float FontSize, FontStyle FontStyle, StringFormat StringFormat)
        {
            this.fontName = FontName;
            this.fontSize = FontSize;
            this.fontStyle = FontStyle;
            // The StringFormat is stored as given, not copied, so the caller and this object share
            // it.
            this.stringFormat = StringFormat;
            this.decimals = 0;
            this.positiveAlign = false;
        }

        public BaseFontFormat(string FontName, float FontSize, FontStyle FontStyle, int DecimalNumber, bool TextPositiveAlign, StringFormat StringFormat)
        {
            this.fontName = FontName;
            this.fontSize = FontSize;
            this.fontStyle = FontStyle;
            this.stringFormat = StringFormat;
            this.decimals = DecimalNumber;
            this.positiveAlign = TextPositiveAlign;
        }

        public BaseFontFormat Clone()
        {
            // Clones the StringFormat so later edits to the copy's Format leave this one alone; a
            // null StringFormat given to a constructor makes this call throw.
            return new BaseFontFormat(this.fontName, this.fontSize, this.fontStyle, this.decimals, this.positiveAlign, (StringFormat)this.stringFormat.Clone());
        }

        public void SetFontFormat(BaseFontFormat format)
        {
            this.fontName = format.fontName;
            this.fontSize = format.fontSize;
            this.fontStyle = format.fontStyle;
            // Copies the reference, so both objects then hold the same StringFormat instance.
            this.stringFormat = format.stringFormat;
            this.decimals = format.decimals;
            this.positiveAlign = format.positiveAlign;
        }


        public NORBEVIA.CDS.PlaneDraw.ChartData.FontFormat GetChartFontFormat()
        {
            // Colour is always black here; decimals, the alignment flag and the StringFormat are
            // not carried over.
            NORBEVIA.CDS.PlaneDraw.ChartData.FontFormat fontFormat = new NORBEVIA.CDS.PlaneDraw.ChartData.FontFormat()
            {
                Color = System.Drawing.Color.Black,
                FontName = this.fontName,
                Size = this.fontSize,
                Style = this.fontStyle
            };

            return fontFormat;
        }

        public string Name
        {
            get { return this.fontName; }
            set { this.fontName = value; }
        }
        public float Size
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }
        public FontStyle Style
        {
            get { return this.fontStyle; }
            set { this.fontStyle = value; }
        }
        public int Decimals
        {
            get { return this.decimals; }
            set { this.decimals = value; }
        }
        public bool PositiveAlign
        {
            get { return this.positiveAlign; }
            set { this.positiveAlign = value; }
        }
        public System.Drawing.StringFormat Format
        {
            get { return this.stringFormat; }
            set { this.stringFormat = value; }
        }
    }
}
