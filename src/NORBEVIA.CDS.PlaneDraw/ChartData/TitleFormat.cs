/*
 * Holds a chart title's text, location, spacing, font and visibility in a mutable value type, and
 * NormalSetting writes a default set. Because it is a struct, assigning or passing a TitleFormat
 * copies its fields. NormalSetting must therefore be called on a variable or field, not on a copy
 * returned by a property, for its changes to stick.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    public struct TitleFormat
    {
        private string chartTitle;
        private TitleLocationType chartTitleLocationType;
        /// <summary>
        /// No range check is applied to the spacing; NormalSetting sets it to 0.
        /// </summary>
        private int chartTitleSpace;
        private FontFormat chartTitleFont;
        private bool chartTitleView;

        public string ChartTitle
        {
            get
            {
                return chartTitle;
            }
            set
            {
                chartTitle = value;
            }
        }

        public TitleLocationType ChartTitleLocationType
        {
            get
            {
                return chartTitleLocationType;
            }
            set
            {
                chartTitleLocationType = value;
            }
        }

        public int ChartTitleSpace
        {
            get
            {
                return chartTitleSpace;
            }
            set
            {
                chartTitleSpace = value;
            }
        }

        public FontFormat ChartTitleFont
        {
            get
            {
                return chartTitleFont;
            }
            set
            {
                chartTitleFont = value;
            }
        }

        public bool ChartTitleView
        {
            get
            {
                return chartTitleView;
            }
            set
            {
                chartTitleView = value;
            }
        }

        public void NormalSetting()
        {
            // Defaults: empty text, top-centre placement and visible.
            this.chartTitle = "";
            this.chartTitleLocationType = TitleLocationType.TopCenter;
            this.chartTitleSpace = 0;
            // Font defaults are applied first so the size 12 and bold style set next override
            // them; swapping the order would lose both.
            this.chartTitleFont.NormalSetting();
            this.chartTitleFont.Size = 12;
            this.chartTitleFont.Style = FontStyle.Bold;
            this.chartTitleView = true;
        }
    }
}
