/*
 * A serializable value that holds an axis's range, its major and minor units with their auto
 * flags, a reverse flag, the data's own extent, and where the other axis crosses it.
 * CrossesAt_Revise passes the stored fields to GetCrossesAt. GetCrossesAt turns the crossing rule
 * into a value inside the range. NormalSetting gives a 0 to 10 range, unit 1, minor unit 0.2,
 * every auto flag on and an Auto crossing.
 */
namespace NORBEVIA.CDS.PlaneDraw.ChartData
{
    using System;

    [Serializable]
    public struct AxisScaleFormat
    {
        private double minimum;
        private double maximum;
        private double majorUnit;
        private double minorUnit;
        private bool isAutoMinimum;
        private bool isAutoMaximum;
        private bool isAutoMajorUnit;
        private bool isAutoMinorUnit;
        private bool isReverse;             //값을 반대 순서로 표시
        private double dataMinimum;
        private double dataMaximum;
        private double crossesAt;           //이 값에서 축 교차
        private AxisCrossType axisCrossesAtType;   //축 교차 결정방법
        private SpaceUnitMode unitMode;

        public double Minimum{
            get {return minimum;}
            set {minimum = value;}
        }
        public double Maximum{
            get {return maximum;}
            set {maximum = value;}
        }
        public double MajorUnit{
            get {return majorUnit;}
            set {majorUnit = value;}
        }
        public double MinorUnit{
            get {return minorUnit;}
            set {minorUnit = value;}
        }
        public bool IsAutoMinimum{
            get {return isAutoMinimum;}
            set {isAutoMinimum = value;}
        }
        public bool IsAutoMaximum{
            get {return isAutoMaximum;}
            set {isAutoMaximum = value;}
        }
        public bool IsAutoMajorUnit{
            get {return isAutoMajorUnit;}
            set {isAutoMajorUnit = value;}
        }
        public bool IsAutoMinorUnit{
            get {return isAutoMinorUnit;}
            set {isAutoMinorUnit = value;}
        }
        public bool IsReverse{
            get {return isReverse;}
            set {isReverse = value;}
        }
        public double DataMinimum{
            get {return dataMinimum;}
            set {dataMinimum = value;}
        }
        public double DataMaximum{
            get {return dataMaximum;}
            set {dataMaximum = value;}
        }
        public double CrossesAt{
            get {return crossesAt;}
            set {crossesAt = value;}
        }
        public AxisCrossType AxisCrossesAtType{
            get {return axisCrossesAtType;}
            set {axisCrossesAtType = value;}
        }
        public SpaceUnitMode UnitMode{
            get {return unitMode;}
            set {unitMode = value;}
        }
        /// <summary>
        /// 현재 Minimum ~ Maximum 범위 안으로 보정된 교차 값
        /// </summary>
        public double CrossesAt_Revise{
            // Maximum is passed before minimum, matching the parameter order of GetCrossesAt.
            get {return GetCrossesAt(axisCrossesAtType, maximum, minimum, crossesAt);}
        }

        /// <summary>
        /// 교차 결정방법에 따라 [minimum, maximum] 범위 안의 교차 값을 구한다.
        /// </summary>
        public double GetCrossesAt(AxisCrossType crossType, double maximum, double minimum, double crossesAt)
        {
            // The parameters hide the fields of the same name, so the method reads only its
            // arguments. Low and high put the two bounds in order, so a range given with minimum
            // above maximum still clamps correctly.
            double low = Math.Min(minimum, maximum);
            double high = Math.Max(minimum, maximum);
            switch(crossType)
            {
                // Max and Min return the bound as passed, without clamping or reordering.
                case AxisCrossType.Max:
                    return maximum;
                case AxisCrossType.Min:
                    return minimum;
                // Auto picks 0 when 0 lies in the range, otherwise the nearer bound: for range 5
                // to 20 it gives 5, and for range -10 to 10 it gives 0.
                case AxisCrossType.Auto:
                    return Math.Min(Math.Max(0, low), high);
                // Any other crossing type clamps the stored crossing value into the range: a
                // crossing value of 15 on a 0 to 10 axis yields 10.
                default:
                    return Math.Min(Math.Max(crossesAt, low), high);
            }
        }

        public void NormalSetting()
        {
            this.minimum = 0;
            this.maximum = 10;
            this.majorUnit = 1;
            this.minorUnit = 0.2;
            this.isAutoMinimum = true;
            this.isAutoMaximum = true;
            this.isAutoMajorUnit = true;
            this.isAutoMinorUnit = true;
            this.isReverse = false;
            this.dataMinimum = 0;
            this.dataMaximum = 0;
            this.crossesAt = 0;
            this.axisCrossesAtType = AxisCrossType.Auto;
            this.unitMode = SpaceUnitMode.Unit1;
        }
    }
}
