/*
 * Maps an index to one of four marker styles, repeating every four, so index 5 gives Circle.
 */
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw.ChartData.Util
{
    public class MarkerUtil
    {
        public MarkerUtil()
        {
        }
        public static MarkerStyle Default(int index)
        {
            int length = 4;
            // A negative index keeps its sign under %, so -1 matches no case and falls back to
            // Triangle.
            index %= length;
            switch (index)
            {
                case 0:
                    return MarkerStyle.Diamond;

                case 1:
                    return MarkerStyle.Circle;

                case 2:
                    return MarkerStyle.Square;

                case 3:
                    return MarkerStyle.Triangle;
            }
            return MarkerStyle.Triangle;
        }
    }
}
