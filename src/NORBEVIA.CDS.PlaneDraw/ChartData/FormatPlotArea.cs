/*
 * Holds a chart plot area's border pattern and fill colour. It starts from border.NormalSetting()
 * with a LightGray fill, and the copy constructor that Clone uses copies both fields.
 */
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    public class FormatPlotArea
    {
        public PatternLine border;
        public Color areaColor;
        

        public FormatPlotArea()
        {
            border.NormalSetting();
            this.areaColor = Color.LightGray;           
        }
        public FormatPlotArea(FormatPlotArea data)
        {
            border = data.border;
            this.areaColor = data.areaColor;            
        }
        public FormatPlotArea Clone()
        {
            return new FormatPlotArea(this);
        }
    }
}
