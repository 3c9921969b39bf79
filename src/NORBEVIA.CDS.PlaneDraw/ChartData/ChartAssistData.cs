/*
 * Holds one guide series for a chart: its line and font styles, the axes it uses, its title
 * position, its name and its point coordinates. The coordinates sit in two parallel lists that are
 * filled from an N×2 array or from a single point. Their minimum and maximum can be read back. The
 * copy constructor, which Clone uses, builds new lists so that the copy and the source never share
 * coordinate storage.
 */
using System;
using System.Collections;

namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    [Serializable]
    public class ChartAssistData
    {
        public PatternLine line;                //Guide식에 표현될 Line의 특정
        public FontFormat font;                 //Guide식에 표현될 Font의 특성
        public ChartAssistType assistType;      //Guide식의 형태
        public UseAxis useXAxis;                //Guide숨의 X축을 죄측 또는 우측을 사용할지 표현
        public UseAxis useYAxis;                //Guide숨의 Y축을 하부 또는 상부를 사용할지 표현
        /// <summary>
        /// The i-th entries of xValues and yValues together form one point; SetValue always fills
        /// both lists in step.
        /// </summary>
        public ArrayList xValues;               //Guide식의 X좌표들
        public ArrayList yValues;               //Guide식의 Y좌표들
        public string name;                     //Guide식의 이름
        public TitleLocationType locationType;  //타이틀의 위치 선정
        /// <summary>
        /// The defaults are a polyline on the primary X and Y axes, with no points, an empty name
        /// and the title at the bottom left.
        /// </summary>
        public ChartAssistData()
        {
            line.NormalSetting();
            font.NormalSetting();
            assistType = ChartAssistType.Polyline;
            useXAxis = UseAxis.Primary;
            useYAxis = UseAxis.Primary;
            xValues = new ArrayList();
            yValues = new ArrayList();
            name = "";
            locationType = TitleLocationType.BottomLeft;
        }
        /// <summary>
        /// The style fields are assigned directly, but each value list is a new ArrayList filled
        /// entry by entry, so later edits to one object's lists do not reach the other.
        /// </summary>
        public ChartAssistData(ChartAssistData data)
        {
            line = data.line;
            font = data.font;
            assistType = data.assistType;
            useXAxis = data.useXAxis;
            useYAxis = data.useYAxis;
            xValues = new ArrayList();
            yValues = new ArrayList();
            for (int i = 0; i < data.xValues.Count; i++)
                xValues.Add(data.xValues[i]);
            for (int i = 0; i < data.yValues.Count; i++)
                yValues.Add(data.yValues[i]);
            name = data.name;
            locationType = data.locationType;
        }

        /// <summary>
        /// The input needs at least one row and exactly two columns, otherwise the existing points
        /// are kept; for example, {{1,2},{3,4}} gives xValues [1,3] and yValues [2,4].
        /// </summary>
        public void SetValue(double[,] dataList)
        {
            if (dataList == null || dataList.GetLength(0) <= 0 ||
                dataList.GetLength(1) != 2)
                return;

            xValues.Clear();
            yValues.Clear();

            for (int i = 0; i < dataList.GetLength(0); i++)
            {
                xValues.Add(dataList[i, 0]);
                yValues.Add(dataList[i, 1]);
            }
        }
        /// <summary>
        /// Replaces the whole series with this single point.
        /// </summary>
        public void SetValue(double x, double y)
        {
            xValues.Clear();
            yValues.Clear();
            xValues.Add(x);
            yValues.Add(y);
        }
        public ChartAssistData Clone()
        {
            return new ChartAssistData(this);
        }

        /// <summary>
        /// All four getters return 0 for an empty list, so 0 does not by itself mean a real point
        /// at 0.
        /// </summary>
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
        /// <summary>
        /// The result starts at the first entry and keeps the larger value at each step, so [2,7,5]
        /// gives 7. It returns 0 when the list is empty or its first entry is not a boxed double,
        /// and a later entry that is not a double makes the cast throw InvalidCastException.
        /// </summary>
        private double ArrayListMax(ArrayList list)
        {
            double data = 0;
            if (list.Count > 0 && list[0].GetType() == typeof(double))
            {
                data = (double)list[0];
            }
            else
                return 0;

            for (int i = 0; i < list.Count; i++)
            {
                if (data < (double)list[i])
                    data = (double)list[i];
            }

            return data;
        }
        /// <summary>
        /// This works the same way but keeps the smaller value, so [2,7,5] gives 2.
        /// </summary>
        private double ArrayListMin(ArrayList list)
        {
            double data = 0;
            if (list.Count > 0 && list[0].GetType() == typeof(double))
            {
                data = (double)list[0];
            }
            else
                return 0;

            for (int i = 0; i < list.Count; i++)
            {
                if (data > (double)list[i])
                    data = (double)list[i];
            }

            return data;
        }
    }
}
