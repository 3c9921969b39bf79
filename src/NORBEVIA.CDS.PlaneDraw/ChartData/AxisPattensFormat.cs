/*
 * A serializable value that groups an axis's line pattern, the major and minor tick mark types and
 * the tick label position. NormalSetting fills in the defaults: the line's own defaults, outside
 * major ticks, no minor ticks, and labels next to the axis.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System;

    [Serializable]
    public struct AxisPattensFormat
    {
        private PatternLine line;
        private TickMarkType majortickMarkType;   //눈금 종류
        private TickMarkType minortickMarkType;   //보조눈금 종류
        private TickMarkLabelType tickMarkLabels; //눈금레이블 위치

        public PatternLine Line{
            get {return line;}
            set {line = value;}
        }
        public TickMarkType MajortickMarkType{
            get {return majortickMarkType;}
            set {majortickMarkType = value;}
        }
        public TickMarkType MinortickMarkType{
            get {return minortickMarkType;}
            set {minortickMarkType = value;}
        }
        public TickMarkLabelType TickMarkLabels{
            get {return tickMarkLabels;}
            set {tickMarkLabels = value;}
        }

        public void NormalSetting()
        {
            // The call goes to the field, not the Line property, because the property returns a
            // copy of the struct and the call would change only that copy.
            this.line.NormalSetting();
            this.majortickMarkType = TickMarkType.Outside;
            this.minortickMarkType = TickMarkType.None;
            this.tickMarkLabels = TickMarkLabelType.NextToAxis;
        }
    }
}
