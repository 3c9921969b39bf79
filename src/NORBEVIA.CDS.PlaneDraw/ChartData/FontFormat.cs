/*
 * A serializable value that holds a font's name, size, style and color. NormalSetting sets Arial,
 * 10, Regular and black. A default value has a null name and size 0, so NormalSetting or the
 * setters must run before the conversions.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System.Drawing;

    [System.Serializable]
    public struct FontFormat
    {
        private string fontName;
        private float size;
        private FontStyle style;
        private Color color;

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                fontName = value;
            }
        }

        public float Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }

        public FontStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public Color Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public void NormalSetting()
        {
            this.fontName = "Arial";
            this.size = 10.0f;
            this.style = FontStyle.Regular;
            this.color = Color.Black;
        }

        /// <summary>
        /// Creates a new Font on each call, and the caller owns it and must dispose it; the color
        /// is not part of a Font.
        /// </summary>
        public Font ToFont()
        {
            return new Font(fontName, size, style);
        }

        /// <summary>
        /// The color is dropped here as well, and a fresh StringFormat with default settings goes
        /// with the font.
        /// </summary>
        public BaseFontFormat GetBaseFontFormat()
        {
            return new BaseFontFormat(fontName, size, style, new StringFormat());
        }
    }
}
