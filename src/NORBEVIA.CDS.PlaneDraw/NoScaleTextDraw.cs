/*
 * Draws a text label whose font size is not multiplied by the view scale, anchored at a control
 * point that does follow the view. DrawText, DrawFill and DrawLine measure the text with the
 * Graphics they receive and place it with GetDrawingPoint2D_NoScale from the control and insertion
 * points. GetPossessionRegion has no Graphics, so it measures with StringUtil.GetSize instead. It
 * also temporarily sets the DrawSpace scale to 1 so the text box is built in unscaled units at the
 * control point's real screen position. The angle is kept in degrees and adjusted by
 * RotateToBasePoint. possessionSpace covers only the rotated control point.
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
    /// NoScaleTextDraw Class 입니다.
    /// </summary>
    [Serializable]
    public class NoScaleTextDraw : BaseDraw
    {
        #region Field
        /// <summary>
        /// This object's own copy: the constructors and SetFontFormat(BaseFontFormat) store a
        /// Clone, and the four-argument SetFontFormat edits this copy in place.
        /// </summary>
        private BaseFontFormat fontFormat;
        private string text;
        private NORBEVIA.CDS.BaseData.Point2D insertionPoint;
        /// <summary>
        /// Anchor used by SetPossessionSpace and by every drawing method; Move and
        /// RotateToBasePoint carry it along with insertionPoint.
        /// </summary>
        private NORBEVIA.CDS.BaseData.Point2D controlPoint;
        /// <summary>
        /// Layout width passed to MeasureString. 0 measures without a width limit; any other value
        /// is rounded to a whole number, e.g. 120.6 to 121.
        /// </summary>
        private float width;
        /// <summary>
        /// Text angle in degrees; RotateToBasePoint adds to it and keeps it within -360 to 360.
        /// </summary>
        private float angle;
        #endregion

        #region NoScaleTextDraw
        /// <summary>
        /// NoScaleTextDraw Class의 생성자 입니다.
        /// </summary>
        public NoScaleTextDraw()
        {
            fontFormat = new BaseFontFormat();
            text = "";
            insertionPoint = new NORBEVIA.CDS.BaseData.Point2D(0, 0);
            controlPoint = new NORBEVIA.CDS.BaseData.Point2D(0, 0);
            width = 0;
            angle = 0;

            // Text labels start with their outline turned off.
            lineCheck = false;
        }
        /// <summary>
        /// NoScaleTextDraw Class의 생성자 입니다.
        /// </summary>
        /// <param name="Text_String">출력할 문구를 입력합니다.</param>
        /// <param name="Insertion_Point">삽입위치를 입력합니다.</param>
        /// <param name="Control_Point">조정점을 입력합니다.</param>
        /// <param name="Width">실제 출력되는 가로 길이를 입력합니다 (0은 가로길이를 입력해놓은 문구로 하겠다는 뜻입니다.).</param>
        /// <param name="Angle">출력할 문구의 회전각도를 입력합니다.</param>
        /// <param name="format">폰트 정보 (폰트명, 폰트 사이즈, 폰트 스타일, 출력 방향)</param>
        public NoScaleTextDraw(
            string Text_String,
            NORBEVIA.CDS.BaseData.Point2D Insertion_Point,
            NORBEVIA.CDS.BaseData.Point2D Control_Point,
            float Width,
            float Angle,
            BaseFontFormat format)
        {
            // Stores a clone rather than the caller's object.
            fontFormat = format.Clone();
            text = Text_String;
            insertionPoint = Insertion_Point;
            controlPoint = Control_Point;
            width = Width;
            angle = Angle;

            lineCheck = false;

            SetPossessionSpace();
        }
        /// <summary>
        /// NoScaleTextDraw Class의 생성자 입니다.
        /// </summary>
        /// <param name="Text_String">출력할 문구를 입력합니다.</param>
        /// <param name="Center_Point">문구의 중앙점을 입력합니다.</param>
        /// <param name="Control_Point">조정점을 입력합니다. (조정점을 기준으로 Center_Point(회전 중심점)이 만들어지고 그 중앙점에 맞추어 문구가 주어집니다.)</param>
        /// <param name="Angle">출력할 문구의 회전각도를 입력합니다.</param>
        /// <param name="format">폰트 정보 (폰트명, 폰드 사이즈, 폰트 스타일, 출력 방향)</param>
        public NoScaleTextDraw(
            string Text_String,
            NORBEVIA.CDS.BaseData.Point2D Center_Point,
            NORBEVIA.CDS.BaseData.Point2D Control_Point,
            float Angle,
            BaseFontFormat format)
        {
            fontFormat = format.Clone();
            text = Text_String;

            // 가로 길이를 입력해놓은 문구의 삽입포인터를 문장 길이에 맞게 왼쪽으로 이동시킵니다.
            Font font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);
            // Example: a 40 by 10 text around Center_Point (100, 50) at angle 0 gives
            // insertionPoint (80, 45), the corner that centers the text on Center_Point.
            SizeF size = ChartData.Util.StringUtil.GetSize(text, font);
            font.Dispose();
            insertionPoint = new NORBEVIA.CDS.BaseData.Point2D(Center_Point.x - size.Width / 2, Center_Point.y - size.Height / 2);
            // The corner is then turned about Center_Point by Angle, converted from degrees to a
            // cos/sin vector, so the text stays centered when rotated.
            insertionPoint = insertionPoint.Rotate(Center_Point, new NORBEVIA.CDS.BaseData.Vector2D(Math.Cos(Angle / 180d * Math.PI), Math.Sin(Angle / 180d * Math.PI)));

            // Width 0 means the text is measured without a layout width.
            width = 0;
            angle = Angle;

            lineCheck = false;

            controlPoint = Control_Point;

            SetPossessionSpace();
        }
        #endregion

        #region Clone
        public override object Clone()
        {
            // Goes through the six-argument constructor, which clones fontFormat again and sets
            // the bounds.
            NoScaleTextDraw returnValue = new NoScaleTextDraw(text, insertionPoint, controlPoint, width, angle, fontFormat);
            returnValue.SetBaseDraw(this);
            return returnValue;
        }
        #endregion

        #region ControlPoint
        /// <summary>
        /// 조정점을 반환합니다.
        /// </summary>
        public NORBEVIA.CDS.BaseData.Point2D GetControlPoint()
        {
            return controlPoint;
        }
        /// <summary>
        /// 조정점을 설정합니다.
        /// </summary>
        /// <param name="control_Point">조정점</param>
        public void SetControlPoint(NORBEVIA.CDS.BaseData.Point2D control_Point)
        {
            controlPoint = control_Point;

            // Bounds depend only on the control point, so they are refreshed here.
            SetPossessionSpace();
        }
        #endregion

        #region SetFontFormat
        /// <summary>
        /// 폰트 속성을 지정합니다.
        /// </summary>
        /// <param name="format">폰트 속성</param>
        public override void SetFontFormat(BaseFontFormat format)
        {
            // Font changes leave the bounds alone, since those depend only on the control point.
            fontFormat = format.Clone();
        }
        /// <summary>
        /// 폰트 속성을 지정합니다.
        /// </summary>
        /// <param name="name">폰트 명</param>
        /// <param name="size">폰트 크기</param>
        /// <param name="style">폰트 속성</param>
        /// <param name="stringFormat">문구 출력 방향</param>
        public override void SetFontFormat(string name, float size, FontStyle style, StringFormat stringFormat)
        {
            fontFormat.Name = name;
            fontFormat.Size = size;
            fontFormat.Style = style;
            fontFormat.Format = stringFormat;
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
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                fillBrush = new SolidBrush(selectedFillColor);
            else
                fillBrush = new SolidBrush(fillColor);

            Font font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

            SizeF size;
            // Measured with the Graphics being drawn on, as in DrawText and DrawLine.
            if (width == 0)
                size = g.MeasureString(text, font);
            else
                size = g.MeasureString(text, font, (int)Math.Round(width, 0));

            // Uses the stored angle only. GetPath builds the box from the no-scale anchor and the
            // measured size, and a null path draws nothing.
            GraphicsPath graphicsPath = GetPath(GetDrawingPoint2D_NoScale(controlPoint, insertionPoint, space), angle, size);
            if (graphicsPath != null)
            {
                g.FillPath(fillBrush, graphicsPath);
                graphicsPath.Dispose();
            }

            font.Dispose();
            fillBrush.Dispose();
        }
        /// <summary>
        /// Text를 그립니다.
        /// </summary>
        /// <param name="g">Graphic</param>
        /// <param name="space">DrawSpace</param>
        public override void DrawText(Graphics g, DrawSpace space)
        {
            // Fonts smaller than 1 are skipped entirely.
            if (fontFormat.Size < 1) return;

            SolidBrush fontBrush;
            // Selected text takes selectedLineColor; otherwise fontColor.
            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                fontBrush = new SolidBrush(selectedLineColor);
            else
                fontBrush = new SolidBrush(fontColor);

            Font font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

            PointF drawPointF = GetPointF(GetDrawingPoint2D_NoScale(controlPoint, insertionPoint, space));

            float angle;
            // Right/Down and Left/Up axes keep the angle's sign, and the other two combinations
            // negate it. Example: angle 30 with no object rotation draws at 30 for Right/Down and
            // at -30 for Right/Up.
            if ((space.xDirection == XDirection.Right && space.yDirection == YDirection.Down) ||
                    (space.xDirection == XDirection.Left && space.yDirection == YDirection.Up))
                angle = this.angle + (float)(rotationAngleVector.GetRadSignPI * 180 / Math.PI);
            else
                angle = -this.angle - (float)(rotationAngleVector.GetRadSignPI * 180 / Math.PI);

            SizeF size;
            if (width == 0)
                size = g.MeasureString(text, font);
            else
                size = g.MeasureString(text, font, (int)Math.Round(width, 0));

            bool flip = false;
            // With PositiveAlign, angles that would show the text upside down are turned by 180
            // degrees, and flip records the turn. For example, 120 becomes -60 and -100 becomes
            // 80. Values of 270 and above, and -90 itself, are left as they are.
            if (fontFormat.PositiveAlign == true)
            {
                if ((angle >= 90f && angle < 270f) || (angle < -90f && angle >= -270f))
                {
                    if (angle > 0) angle = angle - 180f;
                    else angle = angle + 180f;
                    flip = true;
                }
            }

            // Translating to the anchor first makes the rotation turn about the anchor; both calls
            // are undone in reverse order after drawing.
            g.TranslateTransform(drawPointF.X, drawPointF.Y);
            g.RotateTransform(angle);

            RectangleF rectangle;

            // Axis directions decide which corner of the box sits at the anchor, so the text
            // extends the matching way on screen. When flipped, the opposite corner is used, so
            // after the extra 180-degree turn the text covers the same area. Example: for Right
            // and Down the unflipped box is (0, 0, w, h) and the flipped one is (-w, -h, w, h).
            if (space.yDirection == YDirection.Down)
            {
                if (space.xDirection == XDirection.Right)
                {
                    if (flip == true) rectangle = new RectangleF(-size.Width, -size.Height, size.Width, size.Height);
                    else rectangle = new RectangleF(0, 0, size.Width, size.Height);
                }
                else
                {
                    if (flip == true) rectangle = new RectangleF(0, -size.Height, size.Width, size.Height);
                    else rectangle = new RectangleF(-size.Width, 0, size.Width, size.Height);
                }
            }
            else
            {
                if (space.xDirection == XDirection.Right)
                {
                    if (flip == true) rectangle = new RectangleF(-size.Width, 0, size.Width, size.Height);
                    else rectangle = new RectangleF(0, -size.Height, size.Width, size.Height);
                }
                else
                {
                    if (flip == true) rectangle = new RectangleF(0, 0, size.Width, size.Height);
                    else rectangle = new RectangleF(-size.Width, -size.Height, size.Width, size.Height);
                }
            }

            g.DrawString(text, font, fontBrush, rectangle);

            // Reverses the rotate and translate in opposite order so later drawing on g sees its
            // earlier transform.
            g.RotateTransform(-angle);
            g.TranslateTransform(-drawPointF.X, -drawPointF.Y);

            fontBrush.Dispose();
            font.Dispose();
        }
        /// <summary>
        /// Line을 그립니다.
        /// </summary>
        /// <param name="g">Graphic</param>
        /// <param name="space">DrawSpace</param>
        public override void DrawLine(Graphics g, DrawSpace space)
        {
            Pen linePen;

            // The outline width ignores the view scale, matching the fixed-size text, so
            // SetPenStyle also gets 1.
            float lineWidth = this.lineWidth;

            if (selectedCheck == true && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
                linePen = new Pen(selectedLineColor, lineWidth);
            else
                linePen = new Pen(lineColor, lineWidth);
            SetPenStyle(linePen, 1);

            Font font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

            SizeF size;
            if (width == 0)
                size = g.MeasureString(text, font);
            else
                size = g.MeasureString(text, font, (int)Math.Round(width, 0));

            // Same path as DrawFill, so the outline traces the filled box.
            GraphicsPath graphicsPath = GetPath(GetDrawingPoint2D_NoScale(controlPoint, insertionPoint, space), angle, size);
            if (graphicsPath != null)
            {
                g.DrawPath(linePen, graphicsPath);
                graphicsPath.Dispose();
            }

            font.Dispose();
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

            // Both points move together, keeping the offset between anchor and insertion point.
            insertionPoint += move;
            controlPoint += move;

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

            insertionPoint = insertionPoint.Rotate(CenterPoint, RotationAngle);
            controlPoint = controlPoint.Rotate(CenterPoint, RotationAngle);

            // Converts the rotation from radians to degrees through GetRadSignPI and adds it to
            // the text angle.
            angle += (float)(RotationAngle.GetRadSignPI * 180 / Math.PI);

            // Brings the angle back within -360 to 360 with at most ten corrections: 350 plus 30
            // gives 380, which becomes 20.
            for (int i = 0; i < 10; i++)
            {
                if (angle > 360)
                {
                    angle -= 360;
                }
                else if (angle < -360)
                {
                    angle += 360;
                }
                else
                {
                    break;
                }
            }

            SetPossessionSpace();
        }
        /// <summary>
        /// DrawData의 최종 점을 반환합니다.
        /// </summary>
        /// <returns></returns>
        public override NORBEVIA.CDS.BaseData.Point2D FinalPoint()
        {
            // Insertion point with the object's rotation applied.
            return insertionPoint.Rotate(rotationCenterPoint, rotationAngleVector);
        }
        /// <summary>
        /// DrawData의 점유 공간을 설정합니다.
        /// </summary>
        public override void SetPossessionSpace()
        {
            // A zero-size rectangle at the rotated control point; the text adds no model-space
            // extent because its size is only measured in screen units.
            NORBEVIA.CDS.BaseData.Point2D tempPoint = controlPoint.Rotate(GetRotationCenterPoint2D(), GetRotationAngleVector2D());
            possessionSpace = new NORBEVIA.CDS.BaseData.Rect2D(tempPoint, tempPoint);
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
                #region PointCorrection (일시적으로 Scale Size를 1로 줄여서 Graphics Path의 크기가 실제 화면에 나타나는 위치에 맞추어줍니다.)

                float lineWidth;

                // Unscaled, as in DrawLine.
                lineWidth = this.lineWidth;

                Font font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

                SizeF size;
                // StringUtil.GetSize replaces MeasureString because no Graphics is at hand. A
                // nonzero width is rounded, e.g. 99.5 to 100 under Math.Round's half-to-even rule.
                if (width == 0) size = ChartData.Util.StringUtil.GetSize(text, font);
                else size = ChartData.Util.StringUtil.GetSize(text, font, (int)Math.Round(width));

                font.Dispose();

                NORBEVIA.CDS.BaseData.Point2D fillPoint1 = new NORBEVIA.CDS.BaseData.Point2D();
                NORBEVIA.CDS.BaseData.Point2D fillPoint2 = new NORBEVIA.CDS.BaseData.Point2D();
                // Screen position of the control point at the real scale.
                GetDrawingPoint2D_DR(controlPoint, space, ref fillPoint1, ref fillPoint2);

                // The scale and move vectors are saved because the lines below overwrite them, and
                // they must be put back before space is used again.
                double orgScale = space.scale;
                double orgScaleX = space.scaleX;
                double orgScaleY = space.scaleY;
                NORBEVIA.CDS.BaseData.Vector2D orgMoveVector = space.moveVector;
                NORBEVIA.CDS.BaseData.Vector2D orgMoveVector_Sub = space.moveVector_Sub;

                // At scale 1 the text path is built in unscaled units, matching text whose size
                // does not scale.
                space.scaleY = space.scaleX = space.scale = 1.0;

                NORBEVIA.CDS.BaseData.Point2D lineWithPoint1 = new NORBEVIA.CDS.BaseData.Point2D();
                NORBEVIA.CDS.BaseData.Point2D lineWithPoint2 = new NORBEVIA.CDS.BaseData.Point2D();
                GetDrawingPoint2D_DR(controlPoint, space, ref lineWithPoint1, ref lineWithPoint2);
                // From the control point's positions at both scales, GetMoveVector_DR writes new
                // move vectors into space. At scale 1 the path then lands where the control point
                // appears at the real scale.
                GetMoveVector_DR(orgMoveVector, fillPoint1, fillPoint2, lineWithPoint1, lineWithPoint2, ref space.moveVector, ref space.moveVector_Sub);

                GraphicsPath graphicsPath = GetPathToGraphic(insertionPoint, angle, size, space);

                // Restores the saved values before any further use of space.
                space.scale = orgScale;
                space.scaleX = orgScaleX;
                space.scaleY = orgScaleY;

                space.moveVector = orgMoveVector;
                space.moveVector_Sub = orgMoveVector_Sub;
                #endregion

                // Without a path the empty region is returned.
                if (graphicsPath == null) return region;

                // The whole text box counts as a hit when fill or text is shown; otherwise only
                // the widened border added below does.
                if (fillCheck == true || textCheck == true) region.Union(graphicsPath);

                Pen pen = new Pen(Color.Black, lineWidth + space.lineSelectSpaceExpansion);
                RectangleF bounds = graphicsPath.GetBounds();
                // Widened only when the pen has width and the box has both height and width.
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
        /// <summary>
        /// 마우스 포인트가 도형에 포함되는지 여부를 반환합니다.
        /// </summary>
        /// <param name="point">마우스 포인트</param>
        /// <param name="space">DrawSpace</param>
        /// <returns>true:포함, false:미포함</returns>
        public override bool IsVisible(Point point, DrawSpace space)
        {
            return IsVisibleCheck(point, space);
        }
        /// <summary>
        /// 선택 영역이 도형을 포함하는지 여부를 반환합니다.
        /// </summary>
        /// <param name="Rect">선택 영역</param>
        /// <param name="space">DrawSpace</param>
        /// <returns>true:포함, false:미포함</returns>
        public override bool IsVisible(Rectangle Rect, DrawSpace space)
        {
            // The selection's screen edges become a Rect2D for comparison with the possession
            // space mapped to the screen.
            NORBEVIA.CDS.BaseData.Rect2D PosRect = new NORBEVIA.CDS.BaseData.Rect2D(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
            NORBEVIA.CDS.BaseData.Rect2D Dr = GetPossessionDrawSpace(space);
            // Normalize orders Dr's edges before the edge-by-edge comparison below.
            Dr.Normalize();

            if (PosRect.Top >= Dr.Top && PosRect.Bottom <= Dr.Bottom &&
                PosRect.Left <= Dr.Left && PosRect.Right >= Dr.Right)
                return true;
            else
                return false;
        }
        #endregion
    }
}
