/*
 * Draws a rectangle stored as a closed, straight-edged Pathline, with four vertices from every
 * constructor but the default one. Move and RotateToBasePoint change the vertices directly after
 * the base call and then rebuild the possession space from the path's bounds. Fill, outline and
 * hit region are all built from GetPathToGraphic for the given DrawSpace, and the hit region is
 * the widened outline plus the interior when filled.
 */
using System;

using System.Drawing;

using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 평면 직사각형 Draw Class
    /// </summary>
    public class RectangleDraw : BaseDraw
    {
        /// <summary>
        /// Public, so code that edits vertices directly must call SetPossessionSpace itself to keep
        /// the box in step.
        /// </summary>
        public Pathline pathLine;

        #region 생성자

        public RectangleDraw()
        {
            // Starts with no vertices and does not call SetPossessionSpace; FinalPoint then
            // returns the origin.
            this.pathLine = new Pathline();
            this.pathLine.Close();
            this.pathLine.Type = PathType.Line;
        }
        public RectangleDraw(Rect2D rect)
        {
            this.pathLine = new Pathline();
            // Vertices go top-left, top-right, bottom-right, bottom-left; a Rect2D is already
            // normalized, so Top is the higher edge.
            this.pathLine.AddVertex(new Point2D(rect.Left, rect.Top));
            this.pathLine.AddVertex(new Point2D(rect.Right, rect.Top));
            this.pathLine.AddVertex(new Point2D(rect.Right, rect.Bottom));
            this.pathLine.AddVertex(new Point2D(rect.Left, rect.Bottom));
            this.pathLine.Close();
            this.pathLine.Type = PathType.Line;
            this.SetPossessionSpace();
        }
        public RectangleDraw(Point2D insertionPoint, double width, double height)
        {
            this.pathLine = new Pathline();
            // insertionPoint is one corner and width and height are added to it: (0,0), 3, 2 gives
            // (0,0), (3,0), (3,2), (0,2); negative values go the other way.
            this.pathLine.AddVertex(insertionPoint);
            this.pathLine.AddVertex(new Point2D(insertionPoint.x + width, insertionPoint.y));
            this.pathLine.AddVertex(new Point2D(insertionPoint.x + width, insertionPoint.y + height));
            this.pathLine.AddVertex(new Point2D(insertionPoint.x, insertionPoint.y + height));
            this.pathLine.Close();
            this.pathLine.Type = PathType.Line;
            this.SetPossessionSpace();
        }
        public RectangleDraw(Point2D point1, Point2D point2)
        {
            this.pathLine = new Pathline();
            this.pathLine.AddVertex(point1);
            // The two added corners mix point1's x or y with point2's, so any opposite pair works.
            this.pathLine.AddVertex(new Point2D(point2.x, point1.y));
            this.pathLine.AddVertex(point2);
            this.pathLine.AddVertex(new Point2D(point1.x, point2.y));
            this.pathLine.Close();
            this.pathLine.Type = PathType.Line;
            this.SetPossessionSpace();
        }
        public RectangleDraw(double left, double top, double right, double bottom)
        {
            this.pathLine = new Pathline();
            this.pathLine.AddVertex(new Point2D(left, top));
            this.pathLine.AddVertex(new Point2D(right, top));
            this.pathLine.AddVertex(new Point2D(right, bottom));
            this.pathLine.AddVertex(new Point2D(left, bottom));
            this.pathLine.Close();
            this.pathLine.Type = PathType.Line;
            this.SetPossessionSpace();
        }
        /// <summary>
        /// Used by Clone; stores its own copy of the given path.
        /// </summary>
        private RectangleDraw(Pathline Pathline)
        {
            this.pathLine = Pathline.Clone();
            this.SetPossessionSpace();
        }
        #endregion

        #region Clone 함수, 이동, 회전
        public override object Clone()
        {
            RectangleDraw draw = new RectangleDraw(this.pathLine.Clone());
            // The base-class state is copied after the constructor has already built the box from
            // the path.
            draw.SetBaseDraw(this);
            return draw;
        }

        public override void Move(Vector2D move)
        {
            base.Move(move);

            for (int i = 0; i < this.pathLine.VertexCount; i++)
            {
                this.pathLine.SetPoint(i, this.pathLine.GetPoint(i) + move);
            }

            this.SetPossessionSpace();
        }

        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);

            for (int i = 0; i < this.pathLine.VertexCount; i++)
            {
                // Each vertex is rotated about CenterPoint by RotationAngle, the same values
                // passed to the base.
                this.pathLine.SetPoint(i, this.pathLine.GetPoint(i).Rotate(CenterPoint, RotationAngle));
            }

            this.SetPossessionSpace();
        }
        #endregion

        #region 도형 그리기
        public override void DrawFill(System.Drawing.Graphics g, DrawSpace space)
        {
            SolidBrush brush;
            // Selected fill colour only when selected and selectedType is a colour-change mode.
            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                brush = new SolidBrush(this.selectedFillColor);
            }
            else
            {
                brush = new SolidBrush(this.fillColor);
            }

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.pathLine, space);

            // A null path draws nothing; the brush is disposed either way.
            if (graph != null)
            {
                g.FillPath(brush, graph);
                graph.Dispose();
            }
            brush.Dispose();
        }

        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen pen;
            float lineWidth;

            if (space.lineScaleApply)
            {
                // Rounded to whole pixels, so width 1 at scale 1.6 becomes 2.
                lineWidth = (float)Math.Round(this.lineWidth * space.scale, 0);
            }
            else
            {
                lineWidth = this.lineWidth;
            }

            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                pen = new Pen(this.selectedLineColor, lineWidth);
            }
            else
            {
                pen = new Pen(this.lineColor, lineWidth);
            }

            // As in the other draw classes, space.scale reaches SetPenStyle only for a zero
            // rounded width with scaling on.
            if (lineWidth == 0 && space.lineScaleApply)
            {
                this.SetPenStyle(pen, space.scale);
            }
            else
            {
                this.SetPenStyle(pen, 1);
            }

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.pathLine, space);

            if (graph != null)
            {
                g.DrawPath(pen, graph);
                graph.Dispose();
            }

            pen.Dispose();
        }

        #endregion

        #region Draw Space 설정(공간 점유영역 설정, 공간 점유영역 Region 가져오기)
        public override Point2D FinalPoint()
        {
            if (this.pathLine.VertexCount > 0)
            {
                // First vertex, rotated by the object's rotation centre and angle; origin when the
                // path is empty.
                return this.pathLine.GetPoint(0).Rotate(this.rotationCenterPoint, this.rotationAngleVector);
            }
            else
            {
                return new Point2D(0, 0);
            }
        }

        public override void SetPossessionSpace()
        {
            // GetPath takes no DrawSpace, so the box does not depend on the view.
            System.Drawing.Drawing2D.GraphicsPath graphPath = this.GetPath(pathLine);
            System.Drawing.RectangleF rectF = graphPath.GetBounds();
            graphPath.Dispose();

            // RectangleF Top is its smaller y; the Rect2D constructor normalizes, so bounds y 1 to
            // 4 give Top 4, Bottom 1.
            this.possessionSpace = new Rect2D((double)rectF.Left, (double)rectF.Top, (double)rectF.Right, (double)rectF.Bottom);
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            // Starts empty, which is also the result when no path can be built.
            Region region = new Region(new System.Drawing.Rectangle(0, 0, 0, 0));

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.pathLine, space);

            if (graph == null)
                return region;

            // The interior is added only when filled.
            if (this.fillCheck)
            { region.Union(graph); }

            Pen pen;
            float lineWidth;

            if (space.lineScaleApply)
            {
                lineWidth = (float)Math.Round(this.lineWidth * space.scale, 0);
            }
            else
            {
                lineWidth = this.lineWidth;
            }

            // Width is used as computed, so zero width plus zero expansion gives a zero-width pen
            // and the outline is not widened.
            pen = new Pen(Color.Black, lineWidth + space.lineSelectSpaceExpansion);

            System.Drawing.RectangleF rect = graph.GetBounds();
            // A rectangle with zero width or height is unioned as its unwidened path.
            if (pen.Width > 0 && rect.Height > 0 && rect.Width > 0)
            {
                graph.Widen(pen);
            }

            region.Union(graph);
            graph.Dispose();
            pen.Dispose();
            return region;
        }
        #endregion
    }
}
