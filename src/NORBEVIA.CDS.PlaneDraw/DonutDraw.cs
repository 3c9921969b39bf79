/*
 * Draws a ring, given by a center and outer and inner radii, as a BaseDraw shape, filling and
 * outlining a GraphicsPath that GetPathToGraphic builds for the current DrawSpace. The center is
 * stored in an unrotated frame: the CenterPoint property applies the inherited rotation when read,
 * and a rotation by the y-negated angle vector when written. The three-argument constructor, the
 * property setters, Move and RotateToBasePoint all call SetPossessionSpace to refresh the stored
 * bounding rectangle. GetPossessionRegion adds a GDI+ region built from the same path and widened
 * by the space's selection expansion.
 */
using System;
using NORBEVIA.CDS.BaseData;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 도넛 그리기 객체
    /// </summary>
    public class DonutDraw : BaseDraw
    {
        #region Private Member

        /// <summary>
        /// Unrotated center, which drawing and region building pass directly to GetPathToGraphic.
        /// </summary>
        Point2D centerPoint;
        double outRadius;
        double inRadius;

        #endregion Private Member

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DonutDraw()
        {
            // Unlike the other constructor, this one does not call SetPossessionSpace.
            centerPoint = new Point2D(0, 0);
            outRadius = 0;
            inRadius = 0;
        }

        /// <summary>
        /// Custom Constructor
        /// </summary>
        /// <param name="CenterPoint">Center Point</param>
        /// <param name="Out_Radius">Out Radius</param>
        /// <param name="In_Radius">In Radius</param>
        public DonutDraw(Point2D CenterPoint, double Out_Radius, double In_Radius)
        {
            this.centerPoint = CenterPoint;
            this.outRadius = Out_Radius;
            this.inRadius = In_Radius;

            this.SetPossessionSpace();
        }

        #endregion Constructor

        #region Clone

        public override object Clone()
        {
            DonutDraw Data = new DonutDraw(this.centerPoint,
                this.outRadius,
                this.inRadius);

            // After the geometry is rebuilt from the stored fields, SetBaseDraw copies the
            // inherited drawing state from this object.
            Data.SetBaseDraw(this);

            return Data;
        }

        #endregion Clone

        #region Property

        /// <summary>
        /// Center Point
        /// </summary>
        public Point2D CenterPoint
        {
            set
            {
                // Rotates by the angle vector with its y component negated, the counterpart of the
                // getter's rotation, so that the stored center stays in the unrotated frame.
                this.centerPoint = value.Rotate(this.rotationCenterPoint,
                    new Vector2D(this.rotationAngleVector.x, this.rotationAngleVector.y * -1));

                this.SetPossessionSpace();
            }
            get
            {
                // Callers see the center after rotation about rotationCenterPoint.
                return this.centerPoint.Rotate(this.rotationCenterPoint, this.rotationAngleVector);
            }
        }

        /// <summary>
        /// Out Radius
        /// </summary>
        public double OutRadius
        {
            set
            {
                this.outRadius = value;

                // Recomputes the bounding box on every radius change.
                this.SetPossessionSpace();
            }
            get
            {
                return this.outRadius;
            }
        }

        /// <summary>
        /// In Radius
        /// </summary>
        public double InRadius
        {
            set
            {
                this.inRadius = value;

                this.SetPossessionSpace();
            }
            get
            {
                return this.inRadius;
            }
        }

        #endregion Property

        #region Draw

        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush fillBrush;

            // The selected color is used only when the object is selected and the space's
            // selection type is one of the three color-changing modes.
            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange ||
                space.selectedType == SelectedType.ColorChangeAndBoundLine ||
                space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                fillBrush = new SolidBrush(this.selectedFillColor);
            }
            else
            {
                fillBrush = new SolidBrush(this.fillColor);
            }

            GraphicsPath path = this.GetPathToGraphic(this.centerPoint, this.outRadius, this.inRadius, space);

            // A null path draws nothing, but the brush is still disposed.
            if (path != null)
            {
                g.FillPath(fillBrush, path);
                path.Dispose();
            }

            fillBrush.Dispose();
        }

        public override void DrawFill(Graphics g, DrawSpace space, int nAlphaBlend)
        {
            SolidBrush fillBrush;

            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange ||
                space.selectedType == SelectedType.ColorChangeAndBoundLine ||
                space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                // Keeps the RGB of the chosen color and replaces its alpha with nAlphaBlend;
                // Color.FromArgb throws ArgumentException for values outside 0 to 255.
                fillBrush = new SolidBrush(System.Drawing.Color.FromArgb(nAlphaBlend,
                    this.selectedFillColor.R,
                    this.selectedFillColor.G,
                    this.selectedFillColor.B));
            }
            else
            {
                fillBrush = new SolidBrush(System.Drawing.Color.FromArgb(nAlphaBlend,
                    this.fillColor.R,
                    this.fillColor.G,
                    this.fillColor.B));
            }

            GraphicsPath path = this.GetPathToGraphic(this.centerPoint, this.outRadius, this.inRadius, space);

            if (path != null)
            {
                g.FillPath(fillBrush, path);
                path.Dispose();
            }

            fillBrush.Dispose();
        }

        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen linePen;

            float fWidth;

            // With line scaling on, the width is multiplied by the view scale and rounded to a
            // whole number; for example, lineWidth 1.4 at scale 2 gives 2.8, which is drawn as 3.
            if (space.lineScaleApply)
                fWidth = (float)Math.Round(this.lineWidth * space.scale, 0);
            else
                fWidth = this.lineWidth;

            if (this.selectedCheck && (space.selectedType == SelectedType.ColorChange ||
                space.selectedType == SelectedType.ColorChangeAndBoundLine ||
                space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
            {
                linePen = new Pen(this.selectedLineColor, fWidth);
            }
            else
            {
                linePen = new Pen(this.lineColor, fWidth);
            }

            // The pen style gets the view scale only when scaling is on and the rounded width came
            // out 0; otherwise it is styled at scale 1.
            if (fWidth == 0 && space.lineScaleApply)
                this.SetPenStyle(linePen, space.scale);
            else
                this.SetPenStyle(linePen, 1);

            GraphicsPath path = this.GetPathToGraphic(this.centerPoint, this.outRadius, this.inRadius, space);

            if (path != null)
            {
                g.DrawPath(linePen, path);
                path.Dispose();
            }

            linePen.Dispose();
        }

        #endregion Draw

        #region Geometry

        public override void Move(Vector2D move)
        {
            // The base state moves first, then the stored center, and then the bounding box is
            // refreshed from the moved center.
            base.Move(move);

            this.centerPoint += move;

            this.SetPossessionSpace();
        }

        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);

            // Rotates the stored center about the given point.
            this.centerPoint = this.centerPoint.Rotate(CenterPoint, RotationAngle);

            this.SetPossessionSpace();
        }

        public override Point2D FinalPoint()
        {
            // Returns the rotated center through the property.
            return this.CenterPoint;
        }

        #endregion Geometry

        #region AABB

        /// <summary>
        /// 그림 객체 영역을 구할 때 내부 멤버 변수를 이용 계산한 값을 기본으로 한다.
        /// </summary>
        public override void SetPossessionSpace()
        {
            // The bounds come from the rotated CenterPoint, offset on every side by the larger of
            // the two radii.
            Rect2D tmp = new Rect2D(this.CenterPoint, this.CenterPoint);

            double rad = Math.Max(this.outRadius, this.inRadius);

            tmp = tmp.GetOffset(rad);

            this.possessionSpace = tmp;
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            // Starts from an empty 0 by 0 region, which is returned unchanged when no path can be
            // built.
            Region rtn = new Region(new Rectangle(0, 0, 0, 0));

            GraphicsPath path = this.GetPathToGraphic(this.centerPoint, this.outRadius, this.inRadius, space);

            if (path == null)
                return rtn;

            // The ring's filled area is included only when filling is on.
            if (this.fillCheck)
                rtn.Union(path);

            Pen expandPen;

            float fWidth;

            if (space.lineScaleApply)
                fWidth = (float)Math.Round(lineWidth * space.scale, 0);
            else
                fWidth = this.lineWidth;

            // The pen is wider than the drawn line by the space's selection expansion.
            expandPen = new Pen(Color.Black, fWidth + space.lineSelectSpaceExpansion);

            RectangleF pathRegion = path.GetBounds();

            // Widen is skipped for a zero pen width or a path whose bounds are flat in either
            // direction, for example when both radii are 0; the unwidened path is then added as it
            // is.
            if (expandPen.Width > 0 && pathRegion.Height > 0 && pathRegion.Width > 0)
            {

                path.Widen(expandPen);
            }

            // Adds the outline band, or the plain path, to the region; the returned Region is new
            // and is not disposed here.
            rtn.Union(path);
            path.Dispose();
            expandPen.Dispose();

            return rtn;
        }

        #endregion AABB
    }
}
