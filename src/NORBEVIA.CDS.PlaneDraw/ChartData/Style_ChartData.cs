/*
 * Enumerations for chart options: title placement, axis visibility and crossing, tick marks and
 * their labels, chart kind, assist items, primary or secondary axis, and pattern mode. Each starts
 * at 0, and the members after it count up in order.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    public enum TitleLocationType
    {
        TopLeft = 0,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    public enum AxisShowType
    {
        Hide = 0,
        Show,
        AutoHide
    }

    public enum TickMarkType
    {
        None = 0,
        Inside,
        Outside,
        Cross
    }

    public enum TickMarkLabelType
    {
        None = 0,
        High,
        Low,
        NextToAxis,
    }

    public enum AxisCrossType
    {
        User = 0,
        Auto,
        Max,
        Min,
    }

    public enum ChartType
    {
        XY_Scatter_Lines = 0,
        XY_Scatter_Curves,
    }

    public enum ChartAssistType
    {
        Polyline = 0,
        XValueLine,
        YValueLine,
        Text,
        /// <summary>
        /// Text_Xmax through Text_Ymin follow Text, so they take the values 4 to 7.
        /// </summary>
        Text_Xmax,
        Text_Xmin,
        Text_Ymax,
        Text_Ymin,
    }

    public enum UseAxis
    {
        Primary = 0,
        Secondary,
    }

    public enum PatternViewType
    {
        Automatic = 0,
        None,
        Custom
    }
}
