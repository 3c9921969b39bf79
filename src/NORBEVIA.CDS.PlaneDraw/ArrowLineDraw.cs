/*
 * Draws a straight line between startPoint and endPoint with an optional arrowhead at each end,
 * using GDI+, and builds a Region from the same shapes for hit testing. Each end keeps its own
 * BaseArrowFormat. The point-taking constructors and every format setter call SetPossessionSpace,
 * so the cached model-space bounds include the arrowheads. DrawLine and GetPossessionRegion follow
 * the same path. Each builds the start head with GetPathToGraphic from start toward end and the
 * end head with the points reversed, then strokes, fills or unites each head by style. Last it
 * handles the shaft after moving its Arrow-style ends, and both return early for a zero-length
 * line.
 */
namespace NORBEVIA.CDS.PlaneDraw
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using NORBEVIA.CDS.BaseData;

    /// <summary>
    /// Derives from LineDraw and reads its point, width, colour, selection and rotation fields; the
    /// two arrow formats are the only state added here.
    /// </summary>
    public class ArrowLineDraw : LineDraw
    {
        /// <summary>
        /// Per-end arrowhead settings. Constructors and setters store a new or cloned object, so
        /// later edits to a format passed in do not reach this line until a setter is called again.
        /// </summary>
        private BaseArrowFormat startArrowFormat = null;
        private BaseArrowFormat endArrowFormat = null;

        #region << 생성자 >>

        /// <summary>
        /// Sets no points and does not call SetPossessionSpace, so the cached bounds are only
        /// current after a later setter or SetPossessionSpace call.
        /// </summary>
        public ArrowLineDraw()
        {
            startArrowFormat = new BaseArrowFormat(0, 0, ArrowStyle.NoArrow);
            endArrowFormat = new BaseArrowFormat(0, 0, ArrowStyle.NoArrow);
        }

        /// <summary>
        /// Both ends get a zero-size NoArrow format, so the bounds computed here come from the line
        /// alone.
        /// </summary>
        public ArrowLineDraw(Point2D StartPoint, Point2D EndPoint)
        {
            startPoint = StartPoint;
            endPoint = EndPoint;
            startArrowFormat = new BaseArrowFormat(0, 0, ArrowStyle.NoArrow);
            endArrowFormat = new BaseArrowFormat(0, 0, ArrowStyle.NoArrow);
            SetPossessionSpace();
        }

        public ArrowLineDraw(Point2D StartPoint, Point2D EndPoint, BaseArrowFormat StartFormat, BaseArrowFormat EndFormat)
        {
            startPoint = StartPoint;
            endPoint = EndPoint;
            // Cloned so this line owns its formats; the caller's objects can change without
            // affecting it.
            startArrowFormat = StartFormat.Clone();
            endArrowFormat = EndFormat.Clone();
            SetPossessionSpace();
        }

        #endregion

        #region << public 함수 >>

        public override object Clone()
        {
            // The constructor clones both formats again, so the copy shares no format object with
            // this one; SetBaseDraw(this) is then applied to the copy.
            ArrowLineDraw rtnval = new ArrowLineDraw(startPoint, endPoint, startArrowFormat, endArrowFormat);
            rtnval.SetBaseDraw(this);
            return rtnval;
        }

        /// <summary>
        /// Replacing a format changes that end's extent, so bounds are recomputed at once; the
        /// three other format setters do the same.
        /// </summary>
        public override void SetStartArrowFormat(float width, float height, ArrowStyle style)
        {
            startArrowFormat = new BaseArrowFormat(width, height, style);
            SetPossessionSpace();
        }

        public override void SetStartArrowFormat(BaseArrowFormat format)
        {
            startArrowFormat = format.Clone();
            SetPossessionSpace();
        }

        public override void SetEndArrowFormat(float width, float height, ArrowStyle style)
        {
            endArrowFormat = new BaseArrowFormat(width, height, style);
            SetPossessionSpace();
        }

        public override void SetEndArrowFormat(BaseArrowFormat format)
        {
            endArrowFormat = format.Clone();
            SetPossessionSpace();
        }

        public override void DrawLine(Graphics g, DrawSpace space)
        {
            // A zero-length line gives the arrowheads no direction, so nothing is drawn.
            if (startPoint == endPoint)
                return;

            SolidBrush lineBrush;
            Pen linePen;

            float drawLineWidth;
            // With line scaling on, the width is scaled and rounded to whole units: lineWidth 1.5
            // at scale 2 gives 3, while 0.2 at scale 2 rounds to 0.
            if (space.lineScaleApply)
                drawLineWidth = (float)Math.Round(lineWidth * space.scale, 0);
            else
                drawLineWidth = lineWidth;

            // The selected colour is used only when the entity is selected and the space's
            // selection mode is one of these three colour-changing kinds; any other mode keeps the
            // normal colour.
            if (selectedCheck &&
                (space.selectedType == SelectedType.ColorChange ||
                space.selectedType == SelectedType.ColorChangeAndBoundLine ||
                space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                lineBrush = new SolidBrush(selectedLineColor);
                linePen = new Pen(selectedLineColor, drawLineWidth);
            }
            else
            {
                lineBrush = new SolidBrush(lineColor);
                linePen = new Pen(lineColor, drawLineWidth);
            }

            // Only a width rounded down to 0 under scaling passes the space scale to SetPenStyle;
            // every other case passes 1.
            if (drawLineWidth == 0 && space.lineScaleApply)
                SetPenStyle(linePen, space.scale);
            else
                SetPenStyle(linePen, 1);

            Point2D lineStartPoint = GetDrawingPoint2D(startPoint, space);
            Point2D lineEndPoint = GetDrawingPoint2D(endPoint, space);
            // A null path means there is no head to draw at this end.
            GraphicsPath graphicPath = GetPathToGraphic(startPoint, endPoint, startArrowFormat, space);
            if (graphicPath != null)
            {
                // OpenArrow heads are stroked with round joins and caps; every other style is
                // filled with the brush.
                if (startArrowFormat.ArrowStyle == ArrowStyle.OpenArrow)
                {
                    linePen.LineJoin = LineJoin.Round;
                    linePen.StartCap = LineCap.Round;
                    linePen.EndCap = LineCap.Round;
                    g.DrawPath(linePen, graphicPath);
                }
                else
                {
                    g.FillPath(lineBrush, graphicPath);
                }
                // For Arrow style the shaft begins at the midpoint of path points 0 and 2 instead
                // of at startPoint; for example, points (10,0) and (10,6) give (10,3).
                if (startArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineStartPoint =
                        new Point2D((graphicPath.PathData.Points[0].X + graphicPath.PathData.Points[2].X) / 2, (graphicPath.PathData.Points[0].Y + graphicPath.PathData.Points[2].Y) / 2);
                graphicPath.Dispose();
            }

            // The arguments are reversed so the end head is built from end toward start, mirroring
            // the start handling above.
            graphicPath = GetPathToGraphic(endPoint, startPoint, endArrowFormat, space);
            if (graphicPath != null)
            {
                if (endArrowFormat.ArrowStyle == ArrowStyle.OpenArrow)
                {
                    linePen.LineJoin = LineJoin.Round;
                    linePen.StartCap = LineCap.Round;
                    linePen.EndCap = LineCap.Round;
                    g.DrawPath(linePen, graphicPath);
                }
                else
                {
                    g.FillPath(lineBrush, graphicPath);
                }
                if (endArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineEndPoint =
                        new Point2D((graphicPath.PathData.Points[0].X + graphicPath.PathData.Points[2].X) / 2, (graphicPath.PathData.Points[0].Y + graphicPath.PathData.Points[2].Y) / 2);
                graphicPath.Dispose();
            }

            // The shaft is skipped when its ends are less than half a unit apart on both axes, as
            // when the two heads meet.
            if (Math.Abs(lineStartPoint.x - lineEndPoint.x) >= 0.5 ||
                Math.Abs(lineStartPoint.y - lineEndPoint.y) >= 0.5)
            {
                Line2D line = new Line2D(lineStartPoint, lineEndPoint);

                // An open-arrow branch above may have set the caps to Round; they are reset so the
                // shaft ends stay square.
                linePen.StartCap = LineCap.Flat;
                linePen.EndCap = LineCap.Flat;
                // Arrow-style ends shift by a tenth of the arrow width times the scale along the
                // line's GetDir direction, back for the start and forward for the end. Width 10 at
                // scale 1.5 moves each end 1.5 units.
                if (startArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineStartPoint -= line.GetDir * (startArrowFormat.ArrowWidth / 10f) * space.scale;
                if (endArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineEndPoint += line.GetDir * (endArrowFormat.ArrowWidth / 10f) * space.scale;

                g.DrawLine(linePen, GetPointF(lineStartPoint), GetPointF(lineEndPoint));
            }
            
            linePen.Dispose();
            lineBrush.Dispose();
        }

        /// <summary>
        /// Builds the cached possessionSpace in model coordinates: the rotated line's box joined
        /// with the boxes of both arrowhead paths from GetPath.
        /// </summary>
        public override void SetPossessionSpace()
        {
            // Endpoints are rotated about rotationCenterPoint by rotationAngleVector before
            // boxing, and Normalize then orders the corners.
            Rect2D linePossessionSpace = new Rect2D(startPoint.Rotate(rotationCenterPoint, rotationAngleVector), endPoint.Rotate(rotationCenterPoint, rotationAngleVector));
            linePossessionSpace.Normalize();

            // GetPath takes the same argument order as DrawLine's heads, and each path is disposed
            // as soon as its bounds are read.
            GraphicsPath path = GetPath(startPoint, endPoint, startArrowFormat);
            RectangleF rectf = path.GetBounds();
            path.Dispose();
            Rect2D startArrowPossessionSpace = new Rect2D(rectf.Left, rectf.Top, rectf.Right, rectf.Bottom);

            path = GetPath(endPoint, startPoint, endArrowFormat);
            rectf = path.GetBounds();
            path.Dispose();
            Rect2D endArrowPossessionSpace = new Rect2D(rectf.Left, rectf.Top, rectf.Right, rectf.Bottom);

            Rect2D totalPossessionSpace = new Rect2D(0, 0, 0, 0);

            // With NoArrow, an end's box collapses to the line box's Left/Top corner. That corner
            // already lies inside the line box, so it cannot widen the union.
            if (startArrowFormat.ArrowStyle == ArrowStyle.NoArrow)
                startArrowPossessionSpace = new Rect2D(linePossessionSpace.Left, linePossessionSpace.Top, linePossessionSpace.Left, linePossessionSpace.Top);
            if (endArrowFormat.ArrowStyle == ArrowStyle.NoArrow)
                endArrowPossessionSpace = new Rect2D(linePossessionSpace.Left, linePossessionSpace.Top, linePossessionSpace.Left, linePossessionSpace.Top);
            // Left and Bottom take the minimum and Right and Top the maximum, so Top is expected
            // to be the larger y value.
            totalPossessionSpace.Left = Math.Min(linePossessionSpace.Left, Math.Min(startArrowPossessionSpace.Left, endArrowPossessionSpace.Left));
            totalPossessionSpace.Right = Math.Max(linePossessionSpace.Right, Math.Max(startArrowPossessionSpace.Right, endArrowPossessionSpace.Right));
            totalPossessionSpace.Bottom = Math.Min(linePossessionSpace.Bottom, Math.Min(startArrowPossessionSpace.Bottom, endArrowPossessionSpace.Bottom));
            totalPossessionSpace.Top = Math.Max(linePossessionSpace.Top, Math.Max(startArrowPossessionSpace.Top, endArrowPossessionSpace.Top));

            possessionSpace = totalPossessionSpace;
        }

        /// <summary>
        /// Returns a drawing-space Region for hit testing that the caller must dispose; a
        /// zero-length line yields an empty region.
        /// </summary>
        public override Region GetPossessionRegion(DrawSpace space)
        {
            Region region = new Region(new Rectangle(0, 0, 0, 0));
            if (startPoint == endPoint)
                return region;
            Pen linePen;

            float drawLineWidth;
            if (space.lineScaleApply)
                drawLineWidth = (float)Math.Round(lineWidth * space.scale, 0);
            else
                drawLineWidth = lineWidth;

            // The pen only serves for widening, so its colour does not matter.
            // lineSelectSpaceExpansion makes the clickable band wider than the drawn line: width 2
            // plus expansion 4 gives a 6-unit band.
            linePen = new Pen(Color.Black, drawLineWidth + space.lineSelectSpaceExpansion);
            GraphicsPath graphicPath = GetPathToGraphic(startPoint, endPoint, startArrowFormat, space);
            RectangleF rectf;
            if (graphicPath != null)
            {
                if (startArrowFormat.ArrowStyle == ArrowStyle.OpenArrow)
                {
                    linePen.LineJoin = LineJoin.Round;
                    linePen.StartCap = LineCap.Round;
                    linePen.EndCap = LineCap.Round;

                    // Widen runs only when the pen has width and the head's bounds have positive
                    // height and width; otherwise the bare outline is united. The
                    // non-short-circuit & evaluates all three tests.
                    rectf = graphicPath.GetBounds();

                    if ((linePen.Width > 0) &
                    ((rectf.Height > 0) & (rectf.Width > 0)))
                    {
                        graphicPath.Widen(linePen);
                    }
                    region.Union(graphicPath);

                }
                else
                {
                    // Filled heads are added as their own area without widening.
                    region.Union(graphicPath);
                }
                graphicPath.Dispose();
            }

            graphicPath = GetPathToGraphic(endPoint, startPoint, endArrowFormat, space);
            if (graphicPath != null)
            {
                if (endArrowFormat.ArrowStyle == ArrowStyle.OpenArrow)
                {
                    linePen.LineJoin = LineJoin.Round;
                    linePen.StartCap = LineCap.Round;
                    linePen.EndCap = LineCap.Round;

                    rectf = graphicPath.GetBounds();

                    if ((linePen.Width > 0) &
                    ((rectf.Height > 0) & (rectf.Width > 0)))
                    {
                        graphicPath.Widen(linePen);
                    }
                    region.Union(graphicPath);

                }
                else
                {
                    region.Union(graphicPath);
                }
                graphicPath.Dispose();
            }

            // The shaft starts from the unmoved end points, not from the arrowhead midpoints used
            // in DrawLine.
            Point2D lineStartPoint = GetDrawingPoint2D(startPoint, space);
            Point2D lineEndPoint = GetDrawingPoint2D(endPoint, space);

            if (Math.Abs(lineStartPoint.x - lineEndPoint.x) >= 0.5 ||
                Math.Abs(lineStartPoint.y - lineEndPoint.y) >= 0.5)
            {
                Line2D line = new Line2D(lineStartPoint, lineEndPoint);

                // Resets caps that an open-arrow branch above may have set to Round.
                linePen.StartCap = LineCap.Flat;
                linePen.EndCap = LineCap.Flat;
                // Here Arrow-style ends move by the full arrow width times the scale, in the
                // opposite sense to DrawLine's shifts. Width 8 at scale 2 moves each end 16 units.
                if (startArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineStartPoint += line.GetDir * startArrowFormat.ArrowWidth * space.scale;
                if (endArrowFormat.ArrowStyle == ArrowStyle.Arrow)
                    lineEndPoint -= line.GetDir * endArrowFormat.ArrowWidth * space.scale;

                graphicPath = new GraphicsPath();
                graphicPath.AddLine(GetPointF(lineStartPoint), GetPointF(lineEndPoint));
                rectf = graphicPath.GetBounds();
                // If trimming leaves less than half a unit on both axes, only the arrowhead region
                // is returned. The pen is disposed first because this exit skips the disposal at
                // the end.
                if ((rectf.Height < 0.5) && (rectf.Width < 0.5))
                {
                    graphicPath.Dispose();
                    linePen.Dispose();
                    return region;
                }

                // A zero-width pen leaves the bare line path unwidened.
                if (linePen.Width > 0)
                {
                    graphicPath.Widen(linePen);
                }
                region.Union(graphicPath);
                graphicPath.Dispose();
            }

            linePen.Dispose();

            return region;
        }

        #endregion
    }
}
