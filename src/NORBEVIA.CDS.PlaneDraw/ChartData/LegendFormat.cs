/*
 * A serializable value that holds a legend's visibility, position, font, fill color, outline and
 * offset. NormalSetting shows the legend at the top right, 10 pixels in from each edge, on a white
 * fill, with the font and outline set to their own defaults.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System;
    using System.Drawing;

    [Serializable]
    public struct LegendFormat
    {
        private bool isShow;
        private TitleLocationType locationType;
        private FontFormat font;
        private Color color;
        private PatternLine outLine;
        private Size space;   //PlotArea 가장자리에서 범례까지 거리(pixel), 음수이면 PlotArea 바깥

        public bool IsShow{
            get {return isShow;}
            set {isShow = value;}
        }
        public TitleLocationType LocationType{
            get {return locationType;}
            set {locationType = value;}
        }
        public FontFormat Font{
            get {return font;}
            set {font = value;}
        }
        public Color Color{
            get {return color;}
            set {color = value;}
        }
        public PatternLine OutLine{
            get {return outLine;}
            set {outLine = value;}
        }
        public Size Space{
            get {return space;}
            set {space = value;}
        }

        public void NormalSetting()
        {
            this.isShow = true;
            this.locationType = TitleLocationType.TopRight;
            // NormalSetting is called on the nested struct fields and not on the properties,
            // because a property would hand back a copy and leave the field unchanged.
            this.font.NormalSetting();
            this.color = Color.White;
            this.outLine.NormalSetting();
            this.space = new Size(10, 10);
        }
    }
}
