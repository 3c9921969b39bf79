/*
 * Draws a single marker shape at one point, with size and style held in an owned BaseMarkerFormat.
 * The MarkerPoint property applies rotationCenterPoint and rotationAngleVector to the stored
 * markerPoint on read and the reverse rotation on write. Changes to point, size, style or format
 * through the setters, Move and RotateToBasePoint call SetPossessionSpace, which rebuilds a square
 * bounding box around the rotated point. Fill, outline and hit region all come from the same
 * GetPathToGraphic path built for the given DrawSpace.
 */
using System;

using System.Drawing;

using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 평면 Marker Draw Class
    /// </summary>
    public class MarkerDraw : BaseDraw
    {
        #region 변수 및 생성자

        /// <summary>
        /// The constructor taking a format clones it, so later edits to the caller's format don't
        /// reach this marker.
        /// </summary>
        protected BaseMarkerFormat markerFormat;
        /// <summary>
        /// Stored point that MarkerPoint rotates; drawing and hit testing pass it to
        /// GetPathToGraphic as stored.
        /// </summary>
        protected Point2D markerPoint;

        public MarkerDraw()
        {
            this.markerFormat = new BaseMarkerFormat();
            this.markerPoint = new Point2D(0, 0);
        }
        public MarkerDraw(Point2D point)
        {
            this.markerFormat = new BaseMarkerFormat();
            this.markerPoint = point;
            this.SetPossessionSpace();
        }
        public MarkerDraw(Point2D point, BaseMarkerFormat format)
        {
            this.markerFormat = format.Clone();
            this.markerPoint = point;
            this.SetPossessionSpace();
        }
        public MarkerDraw(Point2D point, float size, MarkerStyle style)
        {
            this.markerFormat = new BaseMarkerFormat(size, style);
            this.markerPoint = point;
            this.SetPossessionSpace();
        }
        #endregion

        #region Clone 함수
        public override object Clone()
        {
            // The constructor clones the format and computes the box; SetBaseDraw then copies the
            // base-class state from this marker.
            MarkerDraw draw = new MarkerDraw(this.markerPoint, this.markerFormat);
            draw.SetBaseDraw(this);
            return draw;
        }
        #endregion

        #region Marker Draw 포맷 관련 함수 Get, Set
        public Point2D MarkerPoint
        {
            get
            {
                return this.markerPoint.Rotate(this.rotationCenterPoint, this.rotationAngleVector);
            }
            set
            {
                // Negating the angle vector's y gives the reverse rotation when the vector holds
                // (cos, sin), so reading MarkerPoint right after returns value.
                this.markerPoint = value.Rotate(this.rotationCenterPoint,
                    new Vector2D(this.rotationAngleVector.x, this.rotationAngleVector.y * -1));
                this.SetPossessionSpace();
            }
        }
        public float Size
        {
            get { return this.markerFormat.MarkerSize; }
            set
            {
                this.markerFormat.MarkerSize = value;
                this.SetPossessionSpace();
            }
        }
        public MarkerStyle Style
        {
            get { return this.markerFormat.MarkerStyle; }
            set
            {
                this.markerFormat.MarkerStyle = value;
                this.SetPossessionSpace();
            }
        }
        public override void SetMarkerFormat(float size, MarkerStyle style)
        {
            this.markerFormat.MarkerSize = size;
            this.markerFormat.MarkerStyle = style;
            this.SetPossessionSpace();
        }
        public override void SetMarkerFormat(BaseMarkerFormat format)
        {
            // Only size and style are copied from format; the object itself is not kept.
            this.markerFormat.MarkerSize = format.MarkerSize;
            this.markerFormat.MarkerStyle = format.MarkerStyle;
            this.SetPossessionSpace();
        }
        #endregion

        #region 도형 그리기

        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush brush;
            // The selected fill colour is used only when the marker is selected and selectedType
            // is one of the three colour-change modes.
            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            { brush = new SolidBrush(this.selectedFillColor); }
            else
            { brush = new SolidBrush(this.fillColor); }

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.markerPoint, this.markerFormat, space);
            // A null path draws nothing, but the brush is still disposed.
            if (graph != null)
            { g.FillPath(brush, graph); graph.Dispose(); }
            brush.Dispose();
        }

        public override void DrawLine(Graphics g, DrawSpace space)
        {
            float lineWidth;

            if (space.lineScaleApply)
            {
                // Scaled width is rounded to a whole pixel, so width 1 at scale 0.4 becomes 0.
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

            // space.scale reaches SetPenStyle only when that rounding gives 0 with scaling on;
            // every other case passes 1.
            if (lineWidth == 0 && space.lineScaleApply)
            {
                this.SetPenStyle(pen, space.scale);
            }
            else
            {
                this.SetPenStyle(pen, 1);
            }

            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.markerPoint, this.markerFormat, space);
            if (graph != null)
            {
                g.DrawPath(pen, graph);
                graph.Dispose();
            }

            pen.Dispose();
        }
        #endregion

        #region Draw Space 설정(이동, 회전, 화면 끝지점 가져오기, 공간 점유영역 설정, 공간 점유영역 Region 가져오기)
        public override void Move(Vector2D move)
        {
            base.Move(move);
            this.markerPoint = this.markerPoint + move;
            this.SetPossessionSpace();
        }

        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            this.markerPoint = this.markerPoint.Rotate(CenterPoint, RotationAngle);
            this.SetPossessionSpace();
        }

        public override Point2D FinalPoint()
        {
            return this.MarkerPoint;
        }

        public override void SetPossessionSpace()
        {
            // A square of side MarkerSize centred on the rotated point: size 10 at (5, 5) gives
            // left 0, right 10, bottom 0, top 10.
            this.possessionSpace = new Rect2D(this.MarkerPoint, this.MarkerPoint).GetOffset(this.markerFormat.MarkerSize / 2.0);
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            // Starts empty, which is also the result when no path can be built.
            Region region = new Region(new System.Drawing.Rectangle(0, 0, 0, 0));

            System.Drawing.Drawing2D.GraphicsPath graph = this.GetPathToGraphic(this.markerPoint, this.markerFormat, space);
            if (graph == null)
                return region;

            // The interior counts as hit only when the marker is filled; otherwise only the
            // widened outline does.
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

            // Widths below 1 gain 1, so 0 becomes 1 and 0.5 becomes 1.5.
            if (lineWidth < 1) lineWidth++;  // [D357415] lineWidth가 소숫점인 경우 라인 영역 계산시 문제 발생으로 강제로 증가시킴

            // Adding lineSelectSpaceExpansion widens the hit area beyond the drawn stroke.
            pen = new Pen(Color.Black, lineWidth + space.lineSelectSpaceExpansion);
            pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round; // [D356987], [D366748] 로 인해 추가

            System.Drawing.RectangleF rect = graph.GetBounds();
            // A path with zero width or height is unioned without widening.
            if (pen.Width > 0 && rect.Height > 0 && rect.Width > 0)
            {
                graph.Widen(pen); //[D329483] 에 의해 길이가 0인 직선의 경우 graph.WidenThrows Exception 가 발생하여 예외처리 함수 추가
            }

            region.Union(graph);
            graph.Dispose();
            pen.Dispose();

            return region;
        }
        #endregion
    }
}
