/*
 * Draws a straight segment whose end points are placed through GetDrawingPoint2D_NoScale together
 * with a control point. The control point moves and rotates with the ends, and it alone defines
 * the possession space, a zero-size box at its rotated position. GetPossessionRegion borrows
 * LineDraw's region code by temporarily setting the space's scales to 1 and adjusting its move
 * vectors around the control point, then restoring them.
 */
using System;

using System.Drawing;

using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 평면 직선 Draw
    /// </summary>
    public class NoScaleLineDraw : LineDraw
    {
        /// <summary>
        /// Anchor point for the segment; Move, RotateToBasePoint and the copy constructor keep it
        /// with the ends.
        /// </summary>
        Point2D controlPoint;
        #region 생성자
        public NoScaleLineDraw()
        {
            // startPoint, endPoint를 '0, 0' wpt로 초기화합니다.
            this.startPoint = new Point2D(0, 0);
            this.endPoint = new Point2D(0, 0);
            this.controlPoint = new Point2D(0, 0);
        }
        public NoScaleLineDraw(Point2D StartPoint, Point2D EndPoint, Point2D ControlPoint)
        {
            this.startPoint = StartPoint;
            this.endPoint = EndPoint;
            this.controlPoint = ControlPoint;
            this.SetPossessionSpace();
        }
        public NoScaleLineDraw(double StartPoint_xValue, double StartPoint_yValue, double EndPoint_xValue, double EndPoint_yValue, double ControlPoint_xValue, double ControlPoint_yValue)
        {
            this.startPoint = new Point2D(StartPoint_xValue, StartPoint_yValue);
            this.endPoint = new Point2D(EndPoint_xValue, EndPoint_yValue);
            this.controlPoint = new Point2D(ControlPoint_xValue, ControlPoint_yValue);
            this.SetPossessionSpace();
        }
        /// <summary>
        /// SetPossessionSpace runs after SetBaseDraw so the box is built with whatever rotation
        /// SetBaseDraw copied.
        /// </summary>
        public NoScaleLineDraw(NoScaleLineDraw data)
        {
            this.startPoint = data.startPoint;
            this.endPoint = data.endPoint;
            this.controlPoint = data.controlPoint;
            this.SetBaseDraw(data);
            this.SetPossessionSpace();
        }
        #endregion

        #region Clone, Control Point 설정
        public override object Clone()
        {
            return new NoScaleLineDraw(this);
        }

        public Point2D GetControlPoint()
        {
            return this.controlPoint;
        }

        public void SetControlPoint(Point2D control_Point)
        {
            this.controlPoint = control_Point;
            this.SetPossessionSpace();
        }
        #endregion

        #region 이동, 회전
        public override void Move(Vector2D move)
        {
            // The control point is moved before base.Move, so it is already in place for anything
            // the base call recomputes.
            this.controlPoint += move;
            base.Move(move);
        }

        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            // Rotated by the same centre and angle passed to the base call.
            this.controlPoint = this.controlPoint.Rotate(CenterPoint, RotationAngle);
        }
        #endregion

        #region 도형 그리기
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            float lineWidth;

            if (space.lineScaleApply)
            {
                lineWidth = (float)Math.Round(this.lineWidth * space.scale, 0);
            }
            else
            {
                lineWidth = this.lineWidth;
            }

            Pen pen;

            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                pen = new Pen(this.selectedLineColor, lineWidth);
            }
            else
            {
                pen = new Pen(this.lineColor, lineWidth);
            }

            // space.scale reaches SetPenStyle only for a zero rounded width with scaling on.
            if (lineWidth == 0 && space.lineScaleApply)
            {
                this.SetPenStyle(pen, space.scale);
            }
            else
            {
                this.SetPenStyle(pen, 1);
            }

            // Both ends are mapped relative to the control point, then converted to screen PointF.
            PointF pt0 = this.GetPointF(this.GetDrawingPoint2D_NoScale(this.controlPoint, this.startPoint, space));
            PointF pt1 = this.GetPointF(this.GetDrawingPoint2D_NoScale(this.controlPoint, this.endPoint, space));

            // A plain two-point line, so there is no path to build, check for null or dispose.
            g.DrawLine(pen, pt0, pt1);

            pen.Dispose();
        }

        #endregion

        #region space 설정(공간 점유영역 설정, 공간 점유영역 Region 가져오기, 그려지는 영역인지 판단)
        public override void SetPossessionSpace()
        {
            Point2D rotatedControlPoint = this.controlPoint.Rotate(this.GetRotationCenterPoint2D(), this.GetRotationAngleVector2D());

            // Zero-size box at the rotated control point; the segment's own extent is not
            // included.
            this.possessionSpace = new Rect2D(rotatedControlPoint, rotatedControlPoint);
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            Point2D pt1 = new Point2D();
            Point2D pt1_Sub = new Point2D();

            // Screen position of the control point under the current scale.
            this.GetDrawingPoint2D_DR(this.controlPoint, space, ref pt1, ref pt1_Sub);

            double scale = space.scale;
            double scaleX = space.scaleX;
            double scaleY = space.scaleY;
            Vector2D moveVector = space.moveVector;
            Vector2D moveVector_Sub = space.moveVector_Sub;
            // All three scales go to 1 so the base region is built at unit scale.
            space.scaleY = space.scaleX = space.scale = 1;

            Point2D pt2 = new Point2D(), pt2_Sub = new Point2D();
            this.GetDrawingPoint2D_DR(this.controlPoint, space, ref pt2, ref pt2_Sub);

            // New move vectors come from the old one and the control point's positions under both
            // scales, and are written straight into space for the base call.
            this.GetMoveVector_DR(moveVector, pt1, pt1_Sub, pt2, pt2_Sub, ref space.moveVector, ref space.moveVector_Sub);
            // space still holds the temporary values here; the lines after restore every field
            // changed above.
            Region region = base.GetPossessionRegion(space);

            // 원상 복구
            space.scale = scale;
            space.scaleX = scaleX;
            space.scaleY = scaleY;
            space.moveVector = moveVector;
            space.moveVector_Sub = moveVector_Sub;

            return region;
        }

        public override bool IsVisible(Point point, DrawSpace space)
        {
            return this.IsVisibleCheck(point, space);
        }

        public override bool IsVisible(Rectangle Rect, DrawSpace space)
        {
            // Normalizing flips screen edges into Rect2D order: Rectangle 0,0 to 10,20 gives Top
            // 20, Bottom 0.
            Rect2D rect = new Rect2D(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);

            Rect2D viewRect = this.GetPossessionDrawSpace(space);
            viewRect.Normalize();

            // True only when Rect fully contains the drawn box; shared edges count.
            if (rect.Top >= viewRect.Top && rect.Bottom <= viewRect.Bottom && rect.Left <= viewRect.Left && rect.Right >= viewRect.Right)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
    }
}
