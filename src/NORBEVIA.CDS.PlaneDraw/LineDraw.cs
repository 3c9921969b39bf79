/*
 * Represents a straight segment between two stored points and provides its drawing, bounds and
 * hit-test region to BaseDraw. The fields hold the unrotated points. The StartPoint and EndPoint
 * properties and SetPossessionSpace apply rotationCenterPoint and rotationAngleVector, while Move
 * and RotateToBasePoint change the fields directly. Each setter, Move and RotateToBasePoint end
 * with SetPossessionSpace so the bounds follow the points. Drawing and the hit region map the
 * stored points to the screen with GetDrawingPointF.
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
    /// LineDraw Class 입니다.
    /// </summary>
    [Serializable]
    public class LineDraw : BaseDraw
    {
        #region Field
        /// <summary>
        /// Protected so derived shapes can reach the unrotated endpoints directly.
        /// </summary>
        protected NORBEVIA.CDS.BaseData.Point2D startPoint;
        protected NORBEVIA.CDS.BaseData.Point2D endPoint;
        #endregion

        #region LineDraw
        /// <summary>
        /// LineDraw Class의 생성자 입니다.
        /// </summary>
        public LineDraw()
        {
            // Both ends start at the origin; this constructor does not call SetPossessionSpace.
            startPoint = new NORBEVIA.CDS.BaseData.Point2D(0, 0);
            endPoint = new NORBEVIA.CDS.BaseData.Point2D(0, 0);
        }
        /// <summary>
        /// LineDraw Class의 생성자 입니다.
        /// </summary>
        /// <param name="StartPoint">시작점을 입력합니다.</param>
        /// <param name="EndPoint">끝점을 입력합니다.</param>
        public LineDraw(NORBEVIA.CDS.BaseData.Point2D StartPoint, NORBEVIA.CDS.BaseData.Point2D EndPoint)
        {
            startPoint = StartPoint;
            endPoint = EndPoint;

            SetPossessionSpace();
        }
        /// <summary>
        /// LineDraw Class의 생성자 입니다.
        /// </summary>
        /// <param name="StartPoint_xValue">시작점 x값을 입력합니다.</param>
        /// <param name="StartPoint_yValue">시작점 y값을 입력합니다.</param>
        /// <param name="EndPoint_xValue">끝점 x값을 입력합니다.</param>
        /// <param name="EndPoint_yValue">끝점 y값을 입력합니다.</param>
        public LineDraw(double StartPoint_xValue, double StartPoint_yValue, double EndPoint_xValue, double EndPoint_yValue)
        {
            startPoint = new NORBEVIA.CDS.BaseData.Point2D(StartPoint_xValue, StartPoint_yValue);
            endPoint = new NORBEVIA.CDS.BaseData.Point2D(EndPoint_xValue, EndPoint_yValue);

            SetPossessionSpace();
        }
        #endregion

        #region Clone
        public override object Clone()
        {
            // Built from the stored fields, not the rotated properties.
            LineDraw returnValue = new LineDraw(startPoint, endPoint);
            returnValue.SetBaseDraw(this);
            return returnValue;
        }
        #endregion

        #region StartPoint
        /// <summary>
        /// 시작점을 반환합니다.
        /// </summary>
        public NORBEVIA.CDS.BaseData.Point2D StartPoint
        {
            get { return startPoint.Rotate(rotationCenterPoint, rotationAngleVector); }
            set 
            { 
                // Rotates by the angle vector with its y negated, reversing the getter's rotation
                // so the field stays in the unrotated frame.
                startPoint = value.Rotate(rotationCenterPoint, new NORBEVIA.CDS.BaseData.Vector2D(rotationAngleVector.x, (rotationAngleVector.y * -1)));
                SetPossessionSpace();
            }
        }
        #endregion

        #region EndPoint
        /// <summary>
        /// 끝점을 반환합니다.
        /// </summary>
        public NORBEVIA.CDS.BaseData.Point2D EndPoint
        {
            get { return endPoint.Rotate(rotationCenterPoint, rotationAngleVector); }
            set 
            { 
                // Same reverse rotation as the StartPoint setter.
                endPoint = value.Rotate(rotationCenterPoint, new NORBEVIA.CDS.BaseData.Vector2D(rotationAngleVector.x, (rotationAngleVector.y * -1)));
                SetPossessionSpace();
            }
        }
        #endregion

        #region BasicDraw
        /// <summary>
        /// Line을 그립니다.
        /// </summary>
        /// <param name="g">Graphic</param>
        /// <param name="space">DrawSpace</param>
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            float lineWidth;
            // Example: lineWidth 3 at scale 0.5 gives 1.5, which Math.Round's half-to-even rule
            // turns into 2. lineWidth 1 at scale 0.3 gives 0.
            if (space.lineScaleApply)
                lineWidth = (float)Math.Round((this.lineWidth * space.scale), 0);
            else
                lineWidth = this.lineWidth;

            Pen linePen;
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(selectedLineColor, lineWidth);
            else
                linePen = new Pen(lineColor, lineWidth);
            // Only a width that rounded to 0 under line scaling passes space.scale to SetPenStyle.
            if (lineWidth == 0 && space.lineScaleApply)
                SetPenStyle(linePen, space.scale);
            else
                SetPenStyle(linePen, 1);

            PointF drawStartPointF = GetDrawingPointF(startPoint, space);
            PointF drawEndPointF = GetDrawingPointF(endPoint, space);

            g.DrawLine(linePen, drawStartPointF, drawEndPointF);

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

            // Both ends shift by the same vector, so length and direction are kept.
            startPoint += move;
            endPoint += move;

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

            // Both ends turn about the same pivot by the same angle vector.
            startPoint = startPoint.Rotate(CenterPoint, RotationAngle);
            endPoint = endPoint.Rotate(CenterPoint, RotationAngle);

            SetPossessionSpace();
        }
        /// <summary>
        /// DrawData의 최종 점을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public override NORBEVIA.CDS.BaseData.Point2D FinalPoint()
        {
            // The end point is taken as the segment's final point, with the rotation applied
            // through EndPoint.
            return EndPoint;
        }
        /// <summary>
        /// DrawData의 점유 공간을 설정합니다.
        /// </summary>
        public override void SetPossessionSpace()
        {
            // Uses the same rotated points the properties return, passed to Rect2D as its two
            // corners.
            possessionSpace = new NORBEVIA.CDS.BaseData.Rect2D(startPoint.Rotate(rotationCenterPoint, rotationAngleVector), endPoint.Rotate(rotationCenterPoint, rotationAngleVector));
        }
        /// <summary>
        /// DrawData의 Region을 반환합니다.
        /// </summary>
        /// <param name="space">DrawSpace</param>
        /// <returns>Region</returns>
        public override Region GetPossessionRegion(DrawSpace space)
        {
            Region region = new Region(new Rectangle(0, 0, 0, 0));
            {
                PointF drawPoint1 = GetDrawingPointF(startPoint, space);
                PointF drawPoint2 = GetDrawingPointF(endPoint, space);

                // A segment that maps to a single screen point has no path to widen, so the empty
                // region is returned.
                if (drawPoint1 == drawPoint2)
                {
                    return region;
                }
                else
                {
                    GraphicsPath graphicsPath = new GraphicsPath();
                    graphicsPath.AddLine(drawPoint1, drawPoint2);

                    float lineWidth;
                    if (space.lineScaleApply)
                        lineWidth = (float)Math.Round((this.lineWidth * space.scale), 0);
                    else
                        lineWidth = this.lineWidth;

                    // Keeps the hit band at least one unit wide before lineSelectSpaceExpansion is
                    // added: a scaled width of 0 becomes 1, and 0.5 becomes 1.5.
                    if (lineWidth < 1) lineWidth++;

                    Pen pen = new Pen(Color.Black, lineWidth + space.lineSelectSpaceExpansion);
                    pen.DashStyle = DashStyle.Solid;
                    RectangleF bounds = graphicsPath.GetBounds();
                    // Uses OR, unlike the circle, because a horizontal or vertical segment has
                    // bounds with zero height or zero width and must still be widened.
                    if (pen.Width > 0 && (bounds.Height > 0 || bounds.Width > 0))
                    {
                        graphicsPath.Widen(pen);
                    }
                    // Only the widened band is added, since a line has no interior to include.
                    region.Union(graphicsPath);

                    pen.Dispose();
                    graphicsPath.Dispose();

                    return region;
                }
            }
        }
        #endregion
    }
}
