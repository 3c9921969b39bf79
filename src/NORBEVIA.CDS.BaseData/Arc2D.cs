/*
 * Represents a 2D circular arc by its center, radius, start angle and signed sweep angle, with
 * angles in radians as the constructor docs give them. The end points, bulge value and
 * axis-aligned bounding box are all derived from those four fields. Two constructors rebuild the
 * fields from other inputs: one takes a start point, an end point and a bulge, the other takes
 * three points on the arc, and both use Geo2D to find the center. Normalize turns a negative sweep
 * into an equal positive one, and Mirror and GetBoundRect both depend on it.
 */
using System;

namespace NORBEVIA.CDS.BaseData
{
    public struct Arc2D
    {
        #region Member

        /// <summary>
        /// 중심점
        /// </summary>
        private Point2D center;

        /// <summary>
        /// 반지름
        /// </summary>
        private double radius;

        /// <summary>
        /// 시작각
        /// </summary>
        private double startAng;

        /// <summary>
        /// 진행각
        /// </summary>
        private double sweepAng;

        #endregion Member

        #region Property
        /// <summary>
        /// 중심점 Getter/Setter Property
        /// </summary>
        public Point2D Center
        {
            get
            {
                return this.center;
            }
            set
            {
                this.center = value;
            }
        }

        /// <summary>
        /// 반지름 Getter/Setter Property
        /// </summary>
        public double Radius
        {
            get
            {
                return this.radius;
            }
            set
            {
                this.radius = value;
            }
        }

        /// <summary>
        /// 호의 시작각 Getter/Setter Property
        /// </summary>
        public double StartAng
        {
            get
            {
                return this.startAng;
            }
            set
            {
                this.startAng = value;
            }
        }

        /// <summary>
        /// 호의 진행각 Getter/Setter Property
        /// </summary>
        public double SweepAng
        {
            get
            {
                return this.sweepAng;
            }
            set
            {
                this.sweepAng = value;
            }
        }

        /// <summary>
        /// 호의 시작점 (Read-Only)
        /// </summary>
        public Point2D SttPoint
        {
            get
            {
                // The start point is the center plus the unit direction of StartAng, scaled by
                // Radius.
                return this.Center + Vector2D.GetVector(this.StartAng) * this.Radius;
            }
        }

        /// <summary>
        /// 호의 끝점 (Read-Only)
        /// </summary>
        public Point2D EndPoint
        {
            get
            {
                // Uses the same construction at StartAng + SweepAng, so the sign of SweepAng
                // decides where the end point falls.
                return this.Center + Vector2D.GetVector(this.StartAng + this.SweepAng) * this.Radius;
            }
        }

        /// <summary>
        /// 호의 Bulge값  (Read-Only)
        /// </summary>
        public double Bulge
        {
            get
            {
                // The point on the arc at half the sweep, which is the arc's angular midpoint.
                Point2D midPoint = this.Center + Vector2D.GetVector(this.StartAng + this.SweepAng / 2) * this.Radius;
                // Negates the ^ of the unit chord direction (start to end) with the vector from
                // the start point to the midpoint; the chord is normalized, so only its direction
                // enters the product.
                double rtn = -(this.EndPoint - this.SttPoint).Normalize ^ (midPoint - this.SttPoint);

                return rtn;
            }
        }
        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cen">Center Point</param>
        /// <param name="r">Radius</param>
        /// <param name="sttAng">Start Angle(Rad.)</param>
        /// <param name="swpAng">Sweep Ang.(Rad.)</param>
        public Arc2D(Point2D cen, double r, double sttAng, double swpAng)
        {
            this.center = cen;
            this.radius = r;
            this.startAng = sttAng;
            this.sweepAng = swpAng;
        }

        public Arc2D(Point2D sttPoint, Point2D endPoint, double bulge)
        {
            // Geo2D finds the center from both end points and the bulge, and the radius and start
            // angle are then measured from the start point.
            this.center = Geo2D.GetCenter(sttPoint, endPoint, bulge);

            Vector2D vtrStt = sttPoint - this.center;
            Vector2D vtrEnd = endPoint - this.center;

            // The radius is ~ of the start vector only, so the end point's distance from the
            // center is not used.
            this.radius = ~vtrStt;

            this.startAng = vtrStt.GetRad2PI;

            // Takes the included angle between the unit start and end vectors in the direction
            // chosen by bulge > 0, then gives it the sign of bulge; a bulge of 0 makes Math.Sign
            // return 0, so the sweep becomes 0.
            this.sweepAng = vtrStt.Normalize.GetIncludeAng(vtrEnd.Normalize, bulge > 0).GetRad2PI * Math.Sign(bulge);
        }

        /// <summary>
        /// Three Point Arc Constructor
        /// </summary>
        /// <param name="sttPoint">Start Point</param>
        /// <param name="midPoint">Middle Point</param>
        /// <param name="endPoint">End Point</param>
        public Arc2D(Point2D sttPoint, Point2D midPoint, Point2D endPoint)
        {
            Geo2D.GetCenterCircle(sttPoint, midPoint, endPoint, out this.center);

            Vector2D vtrStt = sttPoint - this.center;
            Vector2D vtrEnd = endPoint - this.center;

            this.radius = ~vtrStt;

            this.startAng = vtrStt.GetRad2PI;

            // The sign of the ^ of the chord with the start-to-middle vector shows which side of
            // the chord the middle point lies on, and a negative result is the case the code calls
            // ccw.
            bool ccw = ((endPoint - sttPoint) ^ (midPoint - sttPoint)) < 0;

            // The ccw case gives a positive sweep and the other case a negative one; midPoint only
            // picks the direction and is not stored.
            this.sweepAng = vtrStt.Normalize.GetIncludeAng(vtrEnd.Normalize, ccw).GetRad2PI * (ccw ? 1 : -1);
        }

        #endregion Constructore

        #region Method

        /// <summary>
        /// Arc을 정규화 해준다.
        /// Sweep Angle이 양의 방향으로 바꾼다. (Start Angle 조정)
        /// </summary>
        public void Normalize()
        {
            // Example: StartAng 1.0 with SweepAng -0.5 becomes StartAng 0.5 (after Geo2D.InAngle)
            // with SweepAng 0.5, which covers the same points traversed from the other end.
            if (this.SweepAng < 0)
            {
                this.StartAng = Geo2D.InAngle(this.StartAng + this.SweepAng, true);
                this.SweepAng = -this.SweepAng;
            }
        }

        public void Mirror(Line2D mrLine)
        {
            this.Center = this.Center.GetMirror(mrLine);
            // Mirrors the start direction rather than the start point; because the center is
            // mirrored too, the result is the mirrored start point.
            this.StartAng = Vector2D.GetVector(this.StartAng).GetMirror(mrLine).GetRad2PI;
            // Mirroring reverses orientation, so the sweep changes sign, and Normalize then makes
            // it non-negative again by moving the start angle.
            this.SweepAng = -this.SweepAng;

            this.Normalize();
        }
        #endregion Method

        #region AABB

        /// <summary>
        /// Arc2D 객체를 포함하는 AABB (xMin, xMax, yMin, yMax)
        /// </summary>
        /// <returns>Rect2D 타입</returns>
        public Rect2D GetBoundRect
        {
            get
            {
                // Normalizes this arc in place before measuring, because the StartAng <= i <=
                // EndAng test below only works for a non-negative sweep.
                this.Normalize();

                double EndAng = this.StartAng + this.SweepAng;

                // The box starts as the one spanned by the two end points and grows only by the
                // quadrant points the arc passes through.
                Rect2D boundRect = new Rect2D(this.SttPoint, this.EndPoint);

                // Tests the angles 0, π/2, and so on up to 7π/2, so arcs whose end angle runs past
                // 2π still reach the wrapped quadrant points. For example, StartAng 3π/2 with
                // SweepAng π gives EndAng 5π/2, which picks up i = 3π/2 and i = 2π.
                for (double i = 0; i < 4 * Math.PI; i += Math.PI / 2)
                {
                    if (this.StartAng <= i && i <= EndAng)
                    {
                        Point2D point = this.Center + Vector2D.GetVector(i) * this.Radius;
                        // |= grows the box so it includes the point.
                        boundRect |= point;
                    }
                }

                return boundRect;
            }
        }

        #endregion AABB
    }
}
