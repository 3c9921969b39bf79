/*
 * Draws, fills and hit-tests one Arc2D within the BaseDraw framework. Painting converts the arc
 * through the DrawSpace with GetPathToGraphic and GetDrawingArc2D. SetPossessionSpace keeps a
 * model-space bounding box from GetPath, which Move and RotateToBasePoint refresh after changing
 * the arc. Selected colours are used only when the object is selected and the space uses one of
 * the three colour-change selection types.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    public class ArcDraw : BaseDraw
    {
        private Arc2D arc;

        /// <summary>
        /// Unlike the other constructors, this one does not call SetPossessionSpace.
        /// </summary>
        public ArcDraw()
        {
            arc = new Arc2D(new Point2D(0, 0), 0.0, 0.0, 0.0);
        }
        public ArcDraw(Point2D CenterPoint, double Radius, double StartAngle, double SweepAngle)
        {
            StartAngle = M.RAD(StartAngle);
            SweepAngle = M.RAD(SweepAngle);
           arc = new Arc2D(CenterPoint, Radius, StartAngle, SweepAngle);
            SetPossessionSpace();
        }
        public ArcDraw(Arc2D Arc)
        {
            arc = Arc;
            SetPossessionSpace();
        }
        public override object Clone()
        {
            ArcDraw cloneObj = new ArcDraw(this.arc);
            cloneObj.SetBaseDraw(this);
            return cloneObj;
        }
        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush fillBrush;
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType== SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                fillBrush = new SolidBrush(this.selectedFillColor);
            else
                fillBrush = new SolidBrush(this.fillColor);
            GraphicsPath gPath = GetPathToGraphic(this.arc, space);
            // A null path means nothing to fill; the brush is disposed either way.
            if (gPath != null)
            {
                g.FillPath(fillBrush,gPath);
                gPath.Dispose();
            }
            fillBrush.Dispose();           
        }
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen linePen;            
            float lineWidth;
            // With line scaling on, the stored width is multiplied by space.scale and rounded to a
            // whole number, e.g. 1.5 at scale 2 gives 3, while 0.3 at scale 1 rounds to 0.
            if (space.lineScaleApply)
                lineWidth = (float)System.Math.Round(this.lineWidth * space.scale, 0);
            else
                lineWidth = this.lineWidth;
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType== SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(this.selectedLineColor, lineWidth);
            else
                linePen = new Pen(this.lineColor, lineWidth);
            // A width that ended at zero under line scaling hands space.scale to SetPenStyle;
            // every other case passes 1.0.
            if (lineWidth == 0.0f && space.lineScaleApply == true)
                SetPenStyle(linePen, space.scale);
            else
                SetPenStyle(linePen, 1.0);

            Arc2D drawingArc = GetDrawingArc2D(this.arc, space);
            PointF P = GetPointF(drawingArc.Center);
            // The bounding rectangle is the converted centre less the stored radius, scaled
            // separately by scaleX and scaleY, so unequal scales give a non-square rectangle.
            float tmpRadiusX = (float)(this.arc.Radius * space.scaleX);
            float tmpRadiusY = (float)(this.arc.Radius * space.scaleY);
            P.X = P.X - tmpRadiusX;
            P.Y = P.Y - tmpRadiusY;
            SizeF Size = new SizeF(tmpRadiusX * 2.0F, tmpRadiusY * 2.0F);
            RectangleF rect = new RectangleF(P,Size);
            
            // Arcs under one pixel across in either direction are skipped, e.g. radius 0.4 at
            // scale 1 gives a box 0.8 wide; the pen is still disposed.
            if (rect.Height < 1 || rect.Width < 1)
            {
                linePen.Dispose();
                return;
            }
            g.DrawArc(linePen, 
                rect , 
                (float)M.DEG(drawingArc.StartAng),
                (float)M.DEG(drawingArc.SweepAng));
            linePen.Dispose();          
        }

        public override void Move(Vector2D move)
        {
            base.Move(move);
            this.arc.Center = this.arc.Center + move;
            SetPossessionSpace();
        }
        public override void RotateToBasePoint(Point2D CenterPoint,
            Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            this.arc.Center = this.arc.Center.Rotate(CenterPoint, RotationAngle);
            // The centre turns about the pivot and the start angle advances by the rotation's
            // angle, while the sweep is kept.
            this.arc.StartAng = this.arc.StartAng + RotationAngle.GetRadSignPI;
            SetPossessionSpace();
        }
        public override Point2D FinalPoint()
        {
            return this.arc.Center;
        }
        public override void SetPossessionSpace()
        {
            GraphicsPath gPath = GetPath(this.arc);          
            RectangleF rect = gPath.GetBounds();
            gPath.Dispose();
            this.possessionSpace = new Rect2D((double)rect.Left, (double)rect.Top, (double)rect.Right, (double)rect.Bottom);
        }


        public override System.Drawing.Region GetPossessionRegion(DrawSpace space)
        {           
            Region pR = new Region(new Rectangle(0, 0, 0, 0));
            // A zero-sweep arc gives an empty region.
            if (this.arc.SweepAng == 0.0)
                return pR;
            GraphicsPath gPath = GetPathToGraphic(this.arc, space);
           
            if (gPath == null)
                return pR;            
            if (fillCheck == true)
                pR.Union(gPath);
            // fillCheck is cleared only for this call, so the second path is built as for an
            // unfilled arc, and it is then restored; the filled area is already in the region from
            // above.
            if (fillCheck == true)
            {
                gPath.Dispose();
                fillCheck = false;
                gPath = GetPathToGraphic(this.arc, space);
                fillCheck = true;
            }
               
            Pen expandPen;
            float lineWidth;
            if (space.lineScaleApply)
                lineWidth = (float)System.Math.Round(this.lineWidth * space.scale, 0);
            else
                lineWidth = this.lineWidth;
            // The outline is widened by the line width plus space.lineSelectSpaceExpansion, e.g. 2
            // + 4 gives a band 6 wide. A zero-width pen or a path with flat bounds is added
            // unwidened.
            expandPen = new Pen(System.Drawing.Color.Black , lineWidth + space.lineSelectSpaceExpansion);            

            RectangleF rect = gPath.GetBounds();
            if (expandPen.Width > 0 && rect.Height > 0 && rect.Width > 0)
            {
                gPath.Widen(expandPen);
            }
            pR.Union(gPath);
            gPath.Dispose();
            expandPen.Dispose();
            return pR;
        }
    }
}
