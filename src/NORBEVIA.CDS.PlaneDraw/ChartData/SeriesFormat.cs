/*
 * Describes a chart series in two parts: DataSeriesFormat is a value-type bundle of line pattern,
 * marker pattern and area fill, and DataSeries pairs that format with a chart type, axis choices
 * and parallel x and y value lists. A new DataSeries applies the default style at once. SetValue
 * loads points from a two-column array, and the min/max helpers scan the boxed doubles to find
 * axis extents. Copies made through the copy constructor or Clone get their own lists, so adding
 * points to one series does not change the other.
 */
using System.Collections;
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    //표현 데이터의 Line에 대한 종합 형식
    public struct DataSeriesFormat
    {
        PatternLine line;
        PatternMarker marker;

        bool fillCheck;
        Color fillColor;
        #region Property
        public PatternLine Line
        {
            get { return line; }
            set { line = value; }
        }
        public PatternMarker Marker
        {
            get { return marker; }
            set { marker = value; }
        }

        public bool FillCheck
        {
            get { return fillCheck; }
            set { fillCheck = value; }
        }
        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        #region Published Function
        //기본 설정
        public void NormalSetting()
        {
            // ViewType is set after each NormalSetting call, so Automatic is the value left in
            // place whatever the reset assigns. Fill starts off, with sky blue ready for when
            // FillCheck is turned on.
            this.line.NormalSetting();
            this.line.ViewType = PatternViewType.Automatic;
            this.marker.NormalSetting();
            this.marker.ViewType = PatternViewType.Automatic;

            this.fillCheck = false;
            this.fillColor = Color.SkyBlue;
        }

        public void SetColor(Color data)
        {
            // The chained assignment evaluates right to left, so the line colour, the marker
            // foreground and the marker background all end up with the same colour.
            this.marker.BackgroundColor = this.marker.ForegroundColor = line.Color = data;
        }

        public void SetWidth(float data)
        {
            this.line.Width = data;
        }
        #endregion
        #endregion

    }

    //다중 표현 상속
    public class DataSeries
    {
        //리스트의 제목
        public string name;
        public DataSeriesFormat formatDataSeries;
        public ChartType chartType;
        public UseAxis useXAxis;
        public UseAxis useYAxis;
        public ArrayList xValues;
        public ArrayList yValues;

        //기본 설정
        public DataSeries()
        {
            name = "";
            // formatDataSeries is a struct field, so calling NormalSetting on it changes this
            // series' own copy in place.
            formatDataSeries.NormalSetting();
            chartType = ChartType.XY_Scatter_Lines;
            useXAxis = UseAxis.Primary;
            useYAxis = UseAxis.Primary;
            xValues = new ArrayList();
            yValues = new ArrayList();
        }

        //상속
        public DataSeries(DataSeries data)
        {
            name = data.name;
            // Assigning the struct copies the format fields by value.
            formatDataSeries = data.formatDataSeries;
            chartType = data.chartType;
            useXAxis = data.useXAxis;
            useYAxis = data.useYAxis;
            // Fresh lists are filled element by element, so the copy and the source do not share
            // list objects.
            xValues = new ArrayList();
            yValues = new ArrayList();
            for (int i = 0; i < data.xValues.Count; ++i)
                xValues.Add(data.xValues[i]);
            for (int i = 0; i < data.yValues.Count; ++i)
                yValues.Add(data.yValues[i]);
        }

        #region Published function
        //list형의 값을 대입하기 위한 함수
        public void SetValue(double[,] dataList)
        {
            // Anything other than at least one row of exactly two columns is ignored, and the
            // current values stay as they were.
            if (dataList == null || dataList.GetLength(0) <= 0 || dataList.GetLength(1) != 2)
                return;

            xValues.Clear();
            yValues.Clear();

            // Column 0 becomes x and column 1 becomes y; for example, {{1,2},{3,4}} yields xValues
            // [1,3] and yValues [2,4].
            for (int i = 0; i < dataList.GetLength(0); i++)
            {
                xValues.Add(dataList[i, 0]);
                yValues.Add(dataList[i, 1]);
            }
        }

        //clone
        public DataSeries Clone()
        {
            return new DataSeries(this);
        }

        //해당 데이터의 최대/최소값
        public double GetXMax()
        {
            return ArrayListMax(xValues);
        }
        public double GetYMax()
        {
            return ArrayListMax(yValues);
        }
        public double GetXMin()
        {
            return ArrayListMin(xValues);
        }
        public double GetYMin()
        {
            return ArrayListMin(yValues);
        }
        #endregion

        #region Unpublished function
        //arraylist형의 최대 최소값을 찾아지만 반환을 list에 대한 것만을 함.
        private double ArrayListMax(ArrayList list)
        {
            double rst = 0;
            // An empty list, or one whose first item is not a boxed double (a boxed int, for
            // example), gives 0.
            if (list.Count > 0 && list[0].GetType() == typeof(double))
            {
                rst = (double)list[0];
            }
            else return 0;
            // Seeding with the first element rather than 0 keeps all-negative data correct: [-3.0,
            // -1.0, -7.5] gives -1.0.
            for (int i = 0; i < list.Count; i++)
            {
                if (rst < (double)list[i])
                    rst = (double)list[i];
            }
            return rst;
        }
        private double ArrayListMin(ArrayList list)
        {
            double rst = 0;
            if (list.Count > 0 && list[0].GetType() == typeof(double))
            {
                rst = (double)list[0];
            }
            else return 0;
            // Same scan with the comparison reversed: [3.0, -1.0, 7.5] gives -1.0.
            for (int i = 0; i < list.Count; i++)
            {
                if (rst > (double)list[i])
                    rst = (double)list[i];
            }
            return rst;
        }
        #endregion

    }
}
