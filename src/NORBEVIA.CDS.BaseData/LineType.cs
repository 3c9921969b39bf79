namespace NORBEVIA.CDS.BaseData
{
    /// <summary>
    /// Dash patterns shared by every caller through static arrays.
    /// </summary>
    public class LineType
    {
        #region Static Member Variable

        /// <summary>
        ///  기준 Dashed Pattern
        /// </summary>
        static float[] dashedOrg = { 4, 2 };
        /// <summary>
        /// Center Pattern
        /// </summary>
        static float[] centerOrg = { 20, 2, 2, 2 };
        /// <summary>
        /// Scale 가 적용된 기준 Dashed
        /// </summary>
        static float[] dashedStd = (float[])dashedOrg.Clone();
        /// <summary>
        /// Scale 이 적용된 기준 Center
        /// </summary>
        static float[] centerStd = (float[])centerOrg.Clone();

        #endregion Static Member Variable

        #region Method

        /// <summary>
        /// Std Dash Pattern 고정 장치
        /// Scale 변화에 따라 Dash 패턴을 변화시킨다. 
        /// </summary>
        /// <param name="scale"></param>
        public static void SetStdScale(double scale)
        {
            // Always scales from the Org values, so repeated calls do not compound. Example: scale
            // 2 makes Dashed {8, 4}.
            for (int i = 0; i < dashedOrg.Length; i++)
                dashedStd[i] = dashedOrg[i] * (float)scale;

            for (int i = 0; i < centerOrg.Length; i++)
                centerStd[i] = centerOrg[i] * (float)scale;
        }

        /// <summary>
        /// LineType에 맞는 Dash 패턴을 구해준다.
        /// </summary>
        /// <param name="ltype">LineType</param>
        /// <param name="factor">Dash 패턴 바꾸어 주는 Factor</param>
        /// <returns></returns>
        public static float[] GetPattern(LType ltype, double factor)
        {
            // Standard Pattern의 Factor = 1.0f 이기 때문에 아래와 같이 보정해 줌.
            if (factor == 1)
            {
                // With factor 1 the shared static array itself is returned, so writing into it
                // changes the pattern for every caller. Line types other than Dashed and Center
                // get null.
                switch (ltype)
                {
                    case LType.Dashed:
                        return dashedStd;
                    case LType.Center:
                        return centerStd;
                    default:
                        return null;
                }
            }

            float[] pattern;

            switch (ltype)
            {
                case LType.Dashed:
                    pattern = dashedStd;
                    break;
                case LType.Center:
                    pattern = centerStd;
                    break;
                default:
                    return null;
            }

            // Any other factor returns a new array. Example: Dashed at scale 1 with factor 0.5
            // gives {2, 1}.
            float[] rtnPattern = new float[pattern.Length];

            for (int i = 0; i < pattern.Length; i++)
                rtnPattern[i] = pattern[i] * (float)factor;

            return rtnPattern;
        }
        #endregion Method
    }
}
