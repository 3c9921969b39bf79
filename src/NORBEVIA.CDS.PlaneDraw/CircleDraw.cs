/*
 * Models a circle as a stored center and radius and supplies BaseDraw with its fill, outline,
 * bounds and hit-test region. The center is kept in the unrotated frame. The CenterPoint property
 * and SetPossessionSpace apply the base rotation (rotationCenterPoint, rotationAngleVector), while
 * Move and RotateToBasePoint change the stored point directly and then refresh possessionSpace.
 * DrawFill, DrawLine and GetPossessionRegion share one recipe: they map the stored center to the
 * screen and stretch the radius separately by scaleX and scaleY, so unequal scales give an ellipse
 * on screen.
 */
#region Using
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NORBEVIA.CDS.BaseData;
#endregion

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// CircleDraw Class 입니다.
    /// </summary>
    [Serializable]
    public class CircleDraw : BaseDraw
    {
        #region Field
        /// <summary>
        /// Center in the unrotated frame; read it through CenterPoint to get the position with the
        /// base rotation applied.
        /// </summary>
        private NORBEVIA.CDS.BaseData.Point2D centerPoint;
        /// <summary>
        /// Radius in model units. It is multiplied by scaleX and scaleY only when drawn, while
        /// SetPossessionSpace uses it unscaled.
        /// </summary>
        private double radius;
        #endregion

        #region CircleDraw
        /// <summary>
        /// CircleDraw Class의 생성자 입니다.
        /// </summary>
        public CircleDraw()
        {
            // Unlike the other constructor, this one does not call SetPossessionSpace.
            centerPoint = new NORBEVIA.CDS.BaseData.Point2D(0, 0);
            radius = 0;
        }
        /// <summary>
        /// CircleDraw Class의 생성자 입니다.
        /// </summary>
        /// <param name="CenterPoint">원의 중심점을 입력합니다.</param>
        /// <param name="Radius">원의 반지름을 입력합니다.</param>
        public CircleDraw(NORBEVIA.CDS.BaseData.Point2D CenterPoint, double Radius)
        {
            centerPoint = CenterPoint;
            radius = Radius;

            // Bounds must follow every change of center or radius, so each setter, Move and
            // RotateToBasePoint repeat this call.
            SetPossessionSpace();
        }
        #endregion

        #region Clone
        public override object Clone()
        {
            // Built from the stored, unrotated center and radius rather than the CenterPoint
            // property; SetBaseDraw is then given this object.
            CircleDraw returnValue = new CircleDraw(centerPoint, radius);
            returnValue.SetBaseDraw(this);
            return returnValue;
        }
        #endregion

        #region CenterPoint
        /// <summary>
        /// 중심점을 반환합니다.
        /// </summary>
        public NORBEVIA.CDS.BaseData.Point2D CenterPoint
        {
            get { return centerPoint.Rotate(rotationCenterPoint, rotationAngleVector); }
            set
            {
                // Negating the y of the angle vector turns the rotation the other way. A point
                // read from CenterPoint and written back is therefore stored as the same unrotated
                // point.
                centerPoint = value.Rotate(rotationCenterPoint, new NORBEVIA.CDS.BaseData.Vector2D(rotationAngleVector.x, (rotationAngleVector.y * -1)));
                SetPossessionSpace();
            }
        }
        #endregion

        #region Radius
        /// <summary>
        /// 원의 반지름을 반환합니다.
        /// </summary>
        public double Radius
        {
            get { return this.radius; }
            set
            {
                radius = value;
                SetPossessionSpace();
            }
        }
        #endregion

        #region BasicDraw
        /// <summary>
        /// Fill을 그립니다.
        /// </summary>
        /// <param name="g">Graphic</param>
        /// <param name="space">DrawSpace</param>
        public override void DrawFill(Graphics g, DrawSpace space)
        {
            SolidBrush fillBrush;
            // Selection changes the color only for the three ColorChange selection types; any
            // other type keeps fillColor.
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                fillBrush = new SolidBrush(selectedFillColor);
            else
                fillBrush = new SolidBrush(fillColor);

            PointF point = GetDrawingPointF(centerPoint, space);
            // Example: radius 3, scaleX 2, scaleY 1 and a screen center of (100, 50) give radiusX
            // 6 and radiusY 3. The bounding rectangle then sits at (94, 47) with size 12 by 6.
            float radiusX = (float)(radius * space.scaleX);
            float radiusY = (float)(radius * space.scaleY);
            point.X = point.X - radiusX;
            point.Y = point.Y - radiusY;
            SizeF size = new SizeF(radiusX * 2, radiusY * 2);
            RectangleF rectangle = new RectangleF(point, size);

            g.FillEllipse(fillBrush, rectangle);

            fillBrush.Dispose();
        }
        /// <summary>
        /// Line을 그립니다.
        /// </summary>
        /// <param name="g">Graphic</param>
        /// <param name="space">DrawSpace</param>
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen linePen;

            float lineWidth;
            // Math.Round's default half-to-even rule applies. lineWidth 5 at scale 0.5 gives 2.5,
            // which rounds to 2, and lineWidth 1 at scale 0.4 rounds to 0.
            if (space.lineScaleApply)
                lineWidth = (float)Math.Round((this.lineWidth * space.scale), 0);
            else
                lineWidth = this.lineWidth;

            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(selectedLineColor, lineWidth);
            else
                linePen = new Pen(lineColor, lineWidth);
            // Only a width that rounded to 0 under line scaling passes space.scale to SetPenStyle;
            // every other case passes 1.
            if (lineWidth == 0 && space.lineScaleApply)
                SetPenStyle(linePen, space.scale);
            else
                SetPenStyle(linePen, 1);

            PointF point = GetDrawingPointF(centerPoint, space);
            float radiusX = (float)(radius * space.scaleX);
            float radiusY = (float)(radius * space.scaleY);
            point.X = point.X - radiusX;
            point.Y = point.Y - radiusY;
            SizeF size = new SizeF(radiusX * 2, radiusY * 2);
            RectangleF rectangle = new RectangleF(point, size);

            g.DrawEllipse(linePen, rectangle);

            linePen.Dispose();
        }
        #endregion

        #region Overide
        /// <summary>
        /// DrawData를 특정 벡터로 이동시킵니다.
        /// </summary>
        /// <param name="move">이동 벡터</param>
        public override void Move(NORBEVIA.CDS.BaseData.Vector2D move)
        {
            base.Move(move);

            // Translation moves only the stored center; the radius is unaffected.
            centerPoint += move;
            SetPossessionSpace();
        }
        /// <summary>
        /// DrawData를 특정 점을 중심으로 특정 각만큼 회전시킵니다.
        /// </summary>
        /// <param name="CenterPoint">중심 점</param>
        /// <param name="RotationAngle">회전 각 벡터</param>
        public override void RotateToBasePoint(NORBEVIA.CDS.BaseData.Point2D CenterPoint, NORBEVIA.CDS.BaseData.Vector2D RotationAngle)
        {
            base.RotateToBasePoint(CenterPoint, RotationAngle);

            // Rotates the stored center about the given point. The radius needs no change because
            // rotation does not alter a circle's size.
            centerPoint = centerPoint.Rotate(CenterPoint, RotationAngle);

            SetPossessionSpace();
        }
        /// <summary>
        /// DrawData의 최종 점을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public override NORBEVIA.CDS.BaseData.Point2D FinalPoint()
        {
            // Returns the rotated center, the same point SetPossessionSpace starts from.
            return CenterPoint;
        }
        /// <summary>
        /// DrawData의 점유 공간을 설정합니다.
        /// </summary>
        public override void SetPossessionSpace()
        {
            // Starts from a zero-size rectangle at the rotated center and enlarges it with
            // GetOffset and the unscaled radius.
            NORBEVIA.CDS.BaseData.Rect2D tempRect = new NORBEVIA.CDS.BaseData.Rect2D(CenterPoint, CenterPoint);
            tempRect = tempRect.GetOffset(radius);
            possessionSpace = tempRect;
        }
        /// <summary>
        /// DrawData의 Region을 반환합니다.
        /// </summary>
        /// <param name="space">DrawSpace</param>
        /// <returns>Region</returns>
        public override Region GetPossessionRegion(DrawSpace space)
        {
            // This empty starting region is what callers get back for a circle with no screen
            // size.
            Region region = new Region(new Rectangle(0, 0, 0, 0));
            {
                PointF point = GetDrawingPointF(centerPoint, space);
                float radiusX = (float)(radius * space.scaleX);
                float radiusY = (float)(radius * space.scaleY);
                point.X = point.X - radiusX;
                point.Y = point.Y - radiusY;
                SizeF size = new SizeF(radiusX * 2, radiusY * 2);
                RectangleF rectangle = new RectangleF(point, size);

                // A zero radius or a zero scale gives a rectangle with no width or height, so no
                // ellipse path is built.
                if (rectangle.Height == 0 || rectangle.Width == 0)
                {
                    return region;
                }
                else
                {
                    GraphicsPath graphicsPath = new GraphicsPath();
                    graphicsPath.AddEllipse(rectangle);
                    // The interior counts as a hit only when the circle is filled; otherwise only
                    // the outline band added below does.
                    if (fillCheck == true) region.Union(graphicsPath);

                    {
                        float lineWidth;
                        if (space.lineScaleApply)
                            lineWidth = (float)Math.Round((this.lineWidth * space.scale), 0);
                        else
                            lineWidth = this.lineWidth;

                        // Widening by the line width plus lineSelectSpaceExpansion turns the
                        // outline into a band, so a click near the drawn edge also hits.
                        Pen pen = new Pen(Color.Black, lineWidth + space.lineSelectSpaceExpansion);
                        RectangleF bounds = graphicsPath.GetBounds();
                        if (pen.Width > 0 && bounds.Height > 0 && bounds.Width > 0)
                        {
                            graphicsPath.Widen(pen);
                        }
                        region.Union(graphicsPath);

                        pen.Dispose();
                        graphicsPath.Dispose();

                        return region;
                    }
                }
            }
        }
        #endregion
    }
}
