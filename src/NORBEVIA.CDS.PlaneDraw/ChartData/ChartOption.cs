/*
 * Groups chart display settings: titles, grid lines, legend, tick sizes and a number range. The
 * default constructor applies NormalSetting to the three format members.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    public class ChartOption
    {
        public TitleFormat titles;

        public GridLineView gridLine;

        /// <summary>
        /// Tick sizes default to 6 and 3 unless the copy constructor overwrites them.
        /// </summary>
        public int majorTickSize = 6;

        public int minorTickSize = 3;

        public LegendFormat legend;

        public double numberMax = 1000000;

        public double numberMin = 0.00001;

        public ChartOption()
        {
            this.titles.NormalSetting();
            this.gridLine.NormalSetting();
            this.legend.NormalSetting();
        }

        public ChartOption(ChartOption data)
        {
            this.titles = data.titles;
            this.gridLine = data.gridLine;
            this.legend = data.legend;
            this.majorTickSize = data.majorTickSize;
            this.minorTickSize = data.minorTickSize;
            this.numberMax = data.numberMax;
            this.numberMin = data.numberMin;
        }

        /// <summary>
        /// Clone goes through the copy constructor, which assigns every field from the source.
        /// </summary>
        public ChartOption Clone()
        {
            return new ChartOption(this);
        }
    }
}
