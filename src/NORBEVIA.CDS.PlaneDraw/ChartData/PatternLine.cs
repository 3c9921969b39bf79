/*
 * Serializable value that holds how a chart line pattern is shown: its view type, line style,
 * colour and width, each behind a plain get/set property.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System;
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    [Serializable]
    public struct PatternLine
    {
        private PatternViewType viewType;
        private LType style;
        private Color color;
        private float width;

        public PatternViewType ViewType{
            get {return viewType;}
            set {viewType = value;}
        }
        public LType Style{
            get {return style;}
            set {style = value;}
        }
        public Color Color{
            get {return color;}
            set {color = value;}
        }
        public float Width{
            get {return width;}
            set {width = value;}
        }

        /// <summary>
        /// Resets to an automatic, continuous, black line of width 1. A new struct holds
        /// default(Color), width 0 and the enums' zero values until this is called.
        /// </summary>
        public void NormalSetting()
        {
            this.viewType = PatternViewType.Automatic;
            this.style = LType.Continuous;
            this.color = Color.Black;
            this.width = 1;
        }
    }
}
