/*
 * Represents an ellipse as a closed Pathline of sampled points marked PathType.Curve, and paints,
 * fills and hit-tests it through the BaseDraw path helpers. SetPossessionSpace stores the
 * model-space bounding box from GetPath. Move and RotateToBasePoint refresh that box after
 * changing the points, and FinalPoint returns its middle.
 */
using System;
using NORBEVIA.CDS.BaseData ;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace NORBEVIA.CDS.PlaneDraw
{
    public class EllipseDraw : BaseDraw
    {
        private Pathline pathLine;

        /// <summary>
        /// 생성자
        /// </summary>
        public EllipseDraw()
        {
            // Gives an empty closed curve and, unlike the other constructors, does not set the
            // possession space.
            pathLine = new Pathline();            
            pathLine.Close();
            pathLine.Type = PathType.Curve;    
        }
		
        public EllipseDraw(Point2D CenterPoint, double MajorLength, double MinorLength)
		{							        
            pathLine = new Pathline();          
           
            Point2D polyPoint = new Point2D(0.0, 0.0);      
            // Takes 36 samples 10 degrees apart, with sine for x and cosine for y. Sample 0 sits
            // at centre + MinorLength in y, and sample 9 at centre + MajorLength in x.
            for (int i = 0; i < 36; i++)
            {                
                polyPoint.x = CenterPoint.x + MajorLength * Math.Sin(Math.PI * i / 18);
                polyPoint.y = CenterPoint.y + MinorLength * Math.Cos(Math.PI * i / 18);
                pathLine.AddVertex(polyPoint);                          
            }

            pathLine.Close();
            pathLine.Type = PathType.Curve;          
			SetPossessionSpace();
		}

        public EllipseDraw(Point2D CenterPoint, double MajorLength, double MinorLength, double dStartAngle, double dEndAngle)
        {
            pathLine = new Pathline();

            Point2D polyPoint = new Point2D(0.0, 0.0);
            // Takes one sample per whole degree from dStartAngle to dEndAngle inclusive, with
            // cosine for x here, so 0 to 90 gives 91 points starting at centre + MajorLength in x.
            // Closing then joins the last sample back to the first. A start above the end adds no
            // points.
            for (double i = dStartAngle; i <= dEndAngle; i++)   
            {
                polyPoint.x = CenterPoint.x + MajorLength * Math.Cos(Math.PI * i /180);
                polyPoint.y = CenterPoint.y + MinorLength * Math.Sin(Math.PI * i /180);
                pathLine.AddVertex(polyPoint);
            }
            pathLine.Close();
            pathLine.Type = PathType.Curve;
            SetPossessionSpace();
        }

        /// <summary>
        /// Takes the given Pathline object as its own and sizes the possession space from it; Clone
        /// passes a Pathline.Clone() result here.
        /// </summary>
        private EllipseDraw(Pathline Pathline)
        {
        pathLine = Pathline;
            SetPossessionSpace();
        }
        public override object Clone()
        {
            EllipseDraw cloneObj = new EllipseDraw(this.pathLine.Clone());
            cloneObj.SetBaseDraw(this);
            return cloneObj;
        }
        

        /// <summary>
        /// 그리기
        /// </summary>
        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush fillBrush;
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                fillBrush = new SolidBrush(this.selectedFillColor);
            else
                fillBrush = new SolidBrush(this.fillColor);
            GraphicsPath gPath = GetPathToGraphic(this.pathLine, space);
            if (gPath != null)
            {
                g.FillPath(fillBrush, gPath);
                gPath.Dispose();
            }
            fillBrush.Dispose();                                             
        }
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen linePen;
            float lineWidth;
            // Same width rule as ArcDraw.DrawLine: the width is scaled and rounded when line
            // scaling is on.
            if (space.lineScaleApply)
                lineWidth = (float)System.Math.Round(this.lineWidth * space.scale, 0);
            else
                lineWidth = this.lineWidth;
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(this.selectedLineColor, lineWidth);
            else
                linePen = new Pen(this.lineColor, lineWidth);
            linePen.LineJoin = LineJoin.Round;
            if (lineWidth == 0.0f && space.lineScaleApply == true)
                SetPenStyle(linePen,  space.scale);
            else
                SetPenStyle(linePen, 1.0);
            // A null converted path draws nothing; the pen is still disposed.
            GraphicsPath gPath = GetPathToGraphic(this.pathLine, space);
            if (gPath != null)
            {
                g.DrawPath(linePen, gPath);
                gPath.Dispose();
            }
            linePen.Dispose();
        }

        public override void Move(Vector2D move)
        {
            base.Move(move);
            // Each point is shifted in place, and the bounding box is recomputed afterwards
            // because it was taken from the old points.
            for (int i = 0; i < this.pathLine.VertexCount; i++)
                this.pathLine.SetPoint(i, this.pathLine.GetPoint(i) + move);
            SetPossessionSpace();
        }
        public override void RotateToBasePoint(Point2D CenterPoint,
            Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            for (int i = 0; i < this.pathLine.VertexCount; i++)
                this.pathLine.SetPoint(i, this.pathLine.GetPoint(i).Rotate(CenterPoint, RotationAngle));
            SetPossessionSpace();
        }
        public override Point2D FinalPoint()
        {
            GraphicsPath gPath = GetPath(this.pathLine);
            RectangleF rect = gPath.GetBounds();
            gPath.Dispose();
            // Middle of the model-space path bounds, e.g. bounds x 0..10 and y 0..4 give (5, 2).
            return new Point2D((rect.Left + rect.Right) / 2, (rect.Top + rect.Bottom) / 2);
        }
		public override void SetPossessionSpace()
		{
            GraphicsPath gPath = GetPath(this.pathLine);
            RectangleF rect = gPath.GetBounds();
            gPath.Dispose();
            this.possessionSpace = new Rect2D((double)rect.Left, (double)rect.Top, (double)rect.Right, (double)rect.Bottom);
		}

        public override System.Drawing.Region GetPossessionRegion(DrawSpace space)
        {            
            Region pR = new Region(new Rectangle(0, 0, 0, 0));
            GraphicsPath gPath = GetPathToGraphic(this.pathLine, space);
            if (gPath == null)
                return pR;            
            // Unlike ArcDraw, the filled area and the outline come from the same path, which is
            // then widened in place and added again.
            if (fillCheck == true)
                pR.Union(gPath);

            Pen expandPen;
            float lineWidth;
            if (space.lineScaleApply)
                lineWidth = (float)System.Math.Round(this.lineWidth * space.scale, 0);
            else
                lineWidth = this.lineWidth;
            expandPen = new Pen(System.Drawing.Color.Black, lineWidth + space.lineSelectSpaceExpansion);            
            RectangleF rect = gPath.GetBounds();
            // Widening needs a positive pen width and a path whose bounds have area; otherwise the
            // raw path is added.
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
