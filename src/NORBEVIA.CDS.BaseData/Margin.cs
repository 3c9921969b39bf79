/*
 * Holds four independent spacing values, set together by the constructor or one by one through the
 * properties, with no checks on sign or range.
 */
namespace NORBEVIA.CDS.BaseData
{
    public struct Margin
    {
        double top;
        double bottom;
        double left;
        double right;

        /// <summary>
        /// Takes its values in top, bottom, left, right order, unlike Rect2D, which takes left,
        /// top, right, bottom.
        /// </summary>
        public Margin(double topSpace, double bottomSpace, double leftSpace, double rightSpace)
        {
            this.top = topSpace;
            this.bottom = bottomSpace;
            this.left = leftSpace;
            this.right = rightSpace;
        }

        #region Get Set Function
        public double Top
        {
            get { return this.top; }
            set { this.top = value; }
        }
        public double Bottom
        {
            get { return this.bottom; }
            set { this.bottom = value; }
        }
        public double Left
        {
            get { return this.left; }
            set { this.left = value; }
        }
        public double Right
        {
            get { return this.right; }
            set { this.right = value; }
        }
        #endregion
    }
}
