/*
 * Represents an infinite 2D line by a direction and a scalar dis, where a point lies on the line
 * when dis minus (point ^ dir) is zero. The constructors derive dis from a point, and the
 * distance, perpendicular-foot, offset and move methods all work from that same difference, so
 * they share one sign convention.
 */
using System;

namespace NORBEVIA.CDS.BaseData
{
    public struct Line2D
    {
        Vector2D dir;
        double dis;

        #region 생성자
        public Line2D(Vector2D dir, double dis)
        {
            this.dir = dir;
            this.dis = dis;
        }
        public Line2D(Point2D pos, Vector2D dir)
        {
            this.dir = dir;
            this.dis = pos.ToVector ^ dir;
        }
        /// <summary>
        /// Only this constructor normalizes dir; the others keep the vector as passed.
        /// </summary>
        public Line2D(Point2D pos1, Point2D pos2)
        {
            this.dir = (pos2 - pos1).Normalize;
            this.dis = pos1.ToVector ^ this.dir;
        }
        #endregion

        public Vector2D GetDir
        {
            get { return this.dir; }
        }
        public Point2D GetOnePos
        {
            get { return (this.dir.RotateR90 * (this.dis)).ToPoint2D; }
        }

        #region 점과의 거리

        // 점과의 거리를 얻어옴(양의 값)
        public double GetDistance(Point2D pos)
        {
            return Math.Abs(this.GetDisSign(pos));
        }

        // 점과의 거리를 얻어옴(잘린방향이 양)
        public double GetDisSign(Point2D pos)
        {
            return this.dis - (pos.ToVector ^ this.dir);
        }
        #endregion

        #region 수선
        // 점에서 내린 수선의 발을 얻어옴
        public Point2D GetNormalPos(Point2D pos)
        {
            return pos + (this.dir.RotateR90) * this.GetDisSign(pos);
        }
        #endregion

        #region 거리만큼 이동 >> offset하기

        // 거리만큼 평행하게 이동
        public Line2D GetOffset(double offset)
        {
            // Subtracting offset lowers every point's GetDisSign by the same amount: a point that
            // gave 5 gives 3 after GetOffset(2).
            return new Line2D(this.dir, this.dis - offset);
        }

        // 거리만큼 평행하게 변경
        public void SetOffset(double offset)
        {
            this.dis -= offset;
        }
        #endregion

        public Line2D GetMove(Vector2D move)
        {
            return new Line2D(this.dir, this.dis - (this.dir ^ move));
        }
    }
}
