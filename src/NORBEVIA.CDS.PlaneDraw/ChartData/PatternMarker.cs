/*
 * A serializable value describing a data marker by view type, shape, size and two colors.
 * NormalSetting gives an automatic black square of size 6, with foreground and background both
 * black; set them apart to draw an outline that differs from the fill.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System;
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    [Serializable]
    public struct PatternMarker
    {
        private PatternViewType viewType;
        private MarkerStyle style;
        private float size;
        private Color foregroundColor;
        private Color backgroundColor;

        public PatternViewType ViewType{
            get {return viewType;}
            set {viewType = value;}
        }
        public MarkerStyle Style{
            get {return style;}
            set {style = value;}
        }
        public float Size{
            get {return size;}
            set {size = value;}
        }
        public Color ForegroundColor{
            get {return foregroundColor;}
            set {foregroundColor = value;}
        }
        public Color BackgroundColor{
            get {return backgroundColor;}
            set {backgroundColor = value;}
        }

        public void NormalSetting()
        {
            this.viewType = PatternViewType.Automatic;
            this.style = MarkerStyle.Square;
            this.size = 6f;
            this.foregroundColor = Color.Black;
            this.backgroundColor = Color.Black;
        }
    }
}
