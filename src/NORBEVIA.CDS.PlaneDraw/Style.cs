namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 화살표 형태에 대한 열거형이다.
    /// </summary>
    public enum ArrowStyle
    {
        /// <summary>
        /// 화살표 없이 선분으로만 연결시킨다.
        /// </summary>
        NoArrow,
        /// <summary>
        /// 화살표의 끝이 각지게 삼각형을 형성한다.
        /// </summary>
        Arrow,
        /// <summary>
        /// V 자 모양의 화살표이다.
        /// </summary>
        OpenArrow,
        /// <summary>
        /// 다이아몬드 모양의 화살표이다.
        /// </summary>
        DiamondArrow,
        /// <summary>
        /// 타원 모양의 화살표이다.
        /// </summary>
        OvalArrow,
    }
}
