/*
 * Models an axis-aligned rectangle on a y-up plane, kept so that Left <= Right and Top >= Bottom.
 * The constructors and SetValue enforce this through Normalize, and Move and the | operators keep
 * it, while the raw property setters do not. GetOffset, GetCenter and GetRectVertex all read the
 * normalized edges.
 */
using System;

namespace NORBEVIA.CDS.BaseData
{
    public struct Rect2D
    {
        double left;
        double top;
        double right;
        double bottom;

        #region Get Set Function
        /// <summary>
        /// Setters write without normalizing, so a caller can leave Top below Bottom until
        /// Normalize or SetValue runs.
        /// </summary>
        public double Left { get => left; set => left = value; }
        public double Top { get => top; set => top = value; }
        public double Right { get => right; set => right = value; }
        public double Bottom { get => bottom; set => bottom = value; }
        /// <summary>
        /// Abs keeps Height and Width non-negative even when the edges are not normalized.
        /// </summary>
        public double Height
        {
            get { return Math.Abs(Top - Bottom); }
        }
        public double Width
        {
            get { return Math.Abs(this.right - left); }
        }
        #endregion

        #region 생성자, 값 설정 및 변경 함수
        public Rect2D(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.Normalize();
        }
        /// <summary>
        /// Any two opposite corners work, since the chained constructor normalizes them.
        /// </summary>
        public Rect2D(Point2D point1, Point2D point2)
            : this(point1.x, point1.y, point2.x, point2.y)
        { }
        public void SetValue(double left, double top, double right, double bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
            this.Normalize();
        }
        public void Move(Vector2D move)
        {
            this.left += move.x;
            this.top += move.y;
            this.right += move.x;
            this.bottom += move.y;
        }
        public Rect2D GetMove(Vector2D move)
        {
            Rect2D rect = this;
            rect.Move(move);
            return rect;
        }
        public Rect2D GetOffset(double offset)
        {
            // Grows each side outward by offset; a negative offset shrinks it, and once the sides
            // cross Normalize swaps them: left 0, right 4 with offset -3 gives left 1, right 3.
            return new Rect2D(this.left - offset, this.top + offset, this.right + offset, this.bottom - offset);
        }
        public Rect2D GetOffset(double offsetX, double offsetY)
        {
            return new Rect2D(this.left - offsetX, this.top + offsetY, this.right + offsetX, this.bottom - offsetY);
        }
        public Point2D GetCenter()
        {
            return new Point2D((this.Left + this.Right) / 2.0, (this.Top + this.Bottom) / 2.0);
        }
        public void Normalize()
        {
            // Computes from a copy so each Min and Max reads the original edges, not ones already
            // overwritten.
            Rect2D rect = this;
            rect.Left = Math.Min(this.Left, this.Right);
            rect.Top = Math.Max(this.Top, this.Bottom);
            rect.Right = Math.Max(this.Left, this.Right);
            rect.Bottom = Math.Min(this.Top, this.Bottom);
            this = rect;
        }
        #endregion

        #region 연산자
        /// <summary>
        /// rect is a copy, so the caller's rectangle is unchanged; the result is the smallest box
        /// holding both, assuming rect is normalized.
        /// </summary>
        public static Rect2D operator |(Rect2D rect, Point2D pt)
        {
            rect.Left = Math.Min(rect.Left, pt.x);
            rect.Top = Math.Max(rect.Top, pt.y);
            rect.Right = Math.Max(rect.Right, pt.x);
            rect.Bottom = Math.Min(rect.Bottom, pt.y);
            return rect;
        }
        public static Rect2D operator |(Rect2D rect1, Rect2D rect2)
        {
            rect1.Left = Math.Min(rect1.Left, rect2.Left);
            rect1.Top = Math.Max(rect1.Top, rect2.Top);
            rect1.Right = Math.Max(rect1.Right, rect2.Right);
            rect1.Bottom = Math.Min(rect1.Bottom, rect2.Bottom);
            return rect1;
        }
        #endregion

        #region GetRectVertex(꼭지점 구하기)
        // 시계방향의 4 꼭지점을 배열로 얻어옴
        public Point2D[] GetRectVertex()
        {
            Point2D[] pos = new Point2D[4];

            // Elements start as default points and are filled in place: top-left, top-right,
            // bottom-right, bottom-left.
            pos[0].SetValue(this.Left, this.Top);
            pos[1].SetValue(this.Right, this.Top);
            pos[2].SetValue(this.Right, this.Bottom);
            pos[3].SetValue(this.Left, this.Bottom);
            return pos;
        }
        #endregion
    }
}
