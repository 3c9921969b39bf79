/*
 * Draws a marker anchored at a control point through GetDrawingPoint2D_NoScale. The filled and
 * outlined path comes from the marker format rather than from the drawing scale. Constructors that
 * take a point store it as controlPoint, zero markerPoint and then call SetPossessionSpace. Move
 * and RotateToBasePoint apply the same shift or rotation to controlPoint after or before the base
 * call. Hit regions are built by running the base region code on a copy of the draw space with its
 * scale forced to 1.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    public class NoScaleMarkerDraw : MarkerDraw
    {
	    /// <summary>
	    /// This is the drawing-space anchor of the marker. It is moved and rotated with the draw,
	    /// while markerPoint stays at the origin in the point-taking constructors.
	    /// </summary>
	    private Point2D controlPoint;
        
	    public NoScaleMarkerDraw()
		    : base()
	    {
            this.markerFormat = new BaseMarkerFormat();
            this.markerPoint = new Point2D(0, 0);
            this.controlPoint = new Point2D(0, 0);
	    }

        public NoScaleMarkerDraw(Point2D point)
            : base()
	    {
            this.markerFormat = new BaseMarkerFormat();
            // Zeroes the inherited markerPoint in place, so the given point goes only to
            // controlPoint.
            this.markerPoint.x = this.markerPoint.y = 0;
            this.controlPoint = point;
            SetPossessionSpace();
        }

        public NoScaleMarkerDraw(Point2D point, BaseMarkerFormat format)
            : base()
        {
            this.markerFormat = format.Clone();
            this.markerPoint.x = this.markerPoint.y = 0;
            this.controlPoint = point;
            SetPossessionSpace();
        }

        public NoScaleMarkerDraw(Point2D point, float size, NORBEVIA.CDS.BaseData.MarkerStyle style)
            : base()
        {
            this.markerFormat = new BaseMarkerFormat(size, style);
            this.markerPoint.x = this.markerPoint.y = 0;
            this.controlPoint = point;
            SetPossessionSpace();
        }

        public NoScaleMarkerDraw(NoScaleMarkerDraw data)
            : base()
        {
            this.markerFormat = data.markerFormat.Clone();
            this.markerPoint = data.markerPoint;
            this.controlPoint = data.controlPoint;

            SetBaseDraw(data);
            // Recomputes the extent from the copied control point rather than taking it from the
            // source.
            SetPossessionSpace();
        }

        public override object Clone()
        {
            return new NoScaleMarkerDraw(this);
        }

        public Point2D GetControlPoint()
        {
            return this.controlPoint;
        }

        public void SetControlPoint(Point2D control_Point)
        {
            this.controlPoint = control_Point;
            SetPossessionSpace();
        }

        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush fillBrush;
            // The selected fill color is used only when the marker is selected and the space shows
            // selection by color change. BoundLine, BoundLineAndRotateCenterPoint and None keep
            // fillColor.
            if (selectedCheck && (space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChange
                || space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChangeAndBoundLine
                || space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChangeAndRotateCenterPoint))
                fillBrush = new SolidBrush(selectedFillColor);
            else
                fillBrush = new SolidBrush(fillColor);

            GraphicsPath gRPathTemp;
            gRPathTemp = GetPath(GetDrawingPoint2D_NoScale(controlPoint, this.markerPoint, space), markerFormat);
            // A null path draws nothing, but the brush is still disposed.
            if (gRPathTemp != null)
            {
                g.FillPath(fillBrush, gRPathTemp);
                gRPathTemp.Dispose();
            }
            fillBrush.Dispose();
        }

        public override void Move(Vector2D move)
        {
            this.controlPoint += move;
            base.Move(move);
        }

        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            this.controlPoint = this.controlPoint.Rotate(CenterPoint, RotationAngle);
        }

        public override void DrawLine(Graphics g, DrawSpace space)
        {
            float lineWidthTemp;
            // With lineScaleApply, the width is rounded to a whole number with Math.Round's
            // default to-even rule. For example, 1.4 becomes 1, 1.6 becomes 2 and 2.5 becomes 2.
            if (space.lineScaleApply)
                lineWidthTemp = (float)Math.Round(this.lineWidth, 0);
            else
                lineWidthTemp = this.lineWidth;

            Pen linePen;
            if (selectedCheck && (space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChange 
                || space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChangeAndBoundLine
                || space.selectedType == NORBEVIA.CDS.BaseData.SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(selectedLineColor, lineWidthTemp);
            else
                linePen = new Pen(lineColor, lineWidthTemp);

            SetPenStyle(linePen, 1);
            // Round joins soften the corners of the marker outline, such as square and diamond
            // tips.
            linePen.LineJoin = LineJoin.Round;
            
            GraphicsPath gRPathTemp;
            gRPathTemp = GetPath(GetDrawingPoint2D_NoScale(controlPoint, this.markerPoint, space), markerFormat);
            if (gRPathTemp != null)
            {
                g.DrawPath(linePen, gRPathTemp);
                gRPathTemp.Dispose();
            }
            linePen.Dispose();
        }

        public override void SetPossessionSpace()
        {
            // The extent collapses to a zero-size rectangle at the control point after applying
            // the draw's own rotation. This matches a marker whose drawn size does not follow the
            // drawing scale.
            Point2D ptTemp = controlPoint.Rotate(GetRotationCenterPoint2D(), GetRotationAngleVector2D());
            possessionSpace = new Rect2D(ptTemp, ptTemp);
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            Point2D pt1 = new Point2D();
            Point2D pt2 = new Point2D();
            // Finds the screen points of the control point at the current scale, for comparison
            // with the same points at scale 1.
            GetDrawingPoint2D_DR(controlPoint, space, ref pt1, ref pt2);

            double sc = space.scale;
            double scX = space.scaleX;
            double scY = space.scaleY;
            Vector2D moveV = space.moveVector;
            Vector2D moveV_Sub = space.moveVector_Sub;

            // space is a struct parameter, so forcing the scales to 1 changes only this method's
            // copy that is handed to the base region code.
            space.scaleY = space.scaleX = space.scale = 1;
            Point2D pt1_Temp = new Point2D();
            Point2D pt2_Temp = new Point2D();
            GetDrawingPoint2D_DR(controlPoint, space, ref pt1_Temp, ref pt2_Temp);
            // GetMoveVector_DR writes new move vectors into the copy from the two pairs of points,
            // so the scale-1 region is placed from where the point lands at the real scale.
            GetMoveVector_DR(moveV, pt1, pt2, pt1_Temp, pt2_Temp, ref space.moveVector, ref space.moveVector_Sub);

            Region regionTemp = base.GetPossessionRegion(space);

            space.scale = sc;
            space.scaleX = scX;
            space.scaleY = scY;
            space.moveVector = moveV;
            space.moveVector_Sub = moveV_Sub;

            return regionTemp;
        }

        public override bool IsVisible(System.Drawing.Point point, DrawSpace space)
        {
            return IsVisibleCheck(point, space);
        }

        public override bool IsVisible(System.Drawing.Rectangle Rect, DrawSpace space)
        {
            Rect2D rect1 = new Rect2D(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
            Rect2D rect2 = GetPossessionDrawSpace(space);
            rect2.Normalize();
            // Compares the edges of the given rectangle with the normalized screen extent of the
            // marker. Equal edges pass, and any edge out of order gives false.
            if (rect1.Top >= rect2.Top && rect1.Bottom <= rect2.Bottom && rect1.Left <= rect2.Left && rect1.Right >= rect2.Right)
                return true;
            return false;
        }
    }
}
