using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;

namespace NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// Text box defined by an unrotated top-left insertion point, a width and an angle in degrees;
	/// constructors clear lineCheck.
	/// </summary>
	public class TextDraw : BaseDraw
	{
		
		private
				BaseFontFormat		fontFormat;
				string				text;
				Point2D				insertionPoint;
				float				width;
		
		private float	angle;

		/// <summary>
		/// 값을 입력하지 않고 TextDraw 객체를 생성했을 때 화면에 표시되지 않도록 기본 값 설정.
		/// </summary>
		public TextDraw()
		{
			// Defaults give empty text with no possessionSpace computed.
			fontFormat = new BaseFontFormat();
			text = "";
            insertionPoint = new Point2D(0, 0);
            width = 0;
            angle = 0;

			lineCheck = false;
		}

		/// <summary>
		/// TextDraw를 생성한다. 입력 삽입 점이 텍스트 상자의 Upper-Left가 되도록 회전하지 않은 상태 즉, 정 수평일 때를 기준.
		/// </summary>
		/// <param name="Text_String">텍스트</param>
		/// <param name="Insertion_Point">텍스트 상자 Upper_Left</param>
		/// <param name="Width">폭. 0 일 경우 싱글 라인 모드</param>
		/// <param name="Angle">각도</param>
		/// <param name="format">폰트 포멧</param>
		public TextDraw(string Text_String, Point2D Insertion_Point, float Width, float Angle, BaseFontFormat format)
		{
			// Cloned so later changes to the caller's format do not reach this object;
			// SetFontFormat(name,...) relies on owning it.
			fontFormat = format.Clone();
			text = Text_String;
			insertionPoint = Insertion_Point;
			// Width 0 measures text on one line; otherwise text wraps at the width rounded to an
			// integer.
			width = Width;
			angle = Angle;

			lineCheck = false;

			SetPossessionSpace();
		}

		/// <summary>
		/// TextDraw를 생성한다. 입력 삽입 점이 텍스트 상자의  중앙이 되도록 회전하지 않은 상태 즉, 정 수평일 때를 기준.
		/// </summary>
		/// <param name="Text_String">텍스트</param>
		/// <param name="Center_Point">텍스트 상자 중심점</param>
		/// <param name="Angle">각도</param>
		/// <param name="format">폰트 포멧</param>
		public TextDraw(string Text_String, Point2D Center_Point, float Angle, BaseFontFormat format)
		{
			// 생성된 객체의 속성들의 변경을 방지하기위해 Clone
			fontFormat = format.Clone();
			text = Text_String;

			// 가운데 점과 각을 가지고 왼쪽 위 좌표값 정함.
			Font textFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);
			// Size is needed to turn the center into a top-left corner.
			SizeF stringSize = StringUtil.GetSize(text, textFont);
			textFont.Dispose();

            // Top-left = center minus half the size, e.g. center (10,10), size 8x4 gives (6,8),
            // then rotated about the center by Angle degrees.
            insertionPoint = new Point2D(Center_Point.x - stringSize.Width / 2, Center_Point.y - stringSize.Height / 2);
            insertionPoint = insertionPoint.Rotate(Center_Point, new Vector2D(Math.Cos(Angle / 180 * Math.PI), Math.Sin(Angle / 180 * Math.PI)));

			// This constructor always gives single-line text.
			width = 0;
			angle = Angle;

			lineCheck = false;

			SetPossessionSpace();
		}




		// Property 구현
		/// <summary>
		/// 저장한 텍스트
		/// </summary>
		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				text = value;
				// Setters recompute possessionSpace; assigning the fields directly would leave
				// stale bounds.
				SetPossessionSpace();
			}
		}

		/// <summary>
		/// 텍스트의 시작 점 설정.
		/// CenterPoint, Width, Angle이 설정되면 최종 결정된 값이므로, CenterPoint2를 설정하지 않아도 된다.
		/// </summary>
		public Point2D InsertionPoint
		{
			get
			{
				return insertionPoint;
			}
			set
			{
				insertionPoint = value;
				SetPossessionSpace();
			}
		}

		/// <summary>
		/// 텍스트 상자 폭
		/// </summary>
		public float Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
				SetPossessionSpace();
			}
		}

		/// <summary>
		/// 텍스트의 각도.
		/// </summary>
		public float TextAngle
		{
			get
			{
				return angle;
			}
			set
			{
				angle = value;
				SetPossessionSpace();
			}
		}




		// 재정의 메서드 구현
		/// <summary>
		/// 대상 객체를 복사한다.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			// Uses the top-left constructor so the clone gets its own font format and bounds; base
			// state is copied afterward.
			TextDraw drawText = new TextDraw(text, insertionPoint, width, angle, fontFormat);

			drawText.SetBaseDraw(this);

			return drawText;
		}

		/// <summary>
		/// 폰트를 변경합니다.
		/// </summary>
		/// <param name="format">폰트 설정</param>
		public override void SetFontFormat(BaseFontFormat format)
		{
			fontFormat = format.Clone();
			SetPossessionSpace();
		}

		/// <summary>
		/// 폰트 설정한다.
		/// </summary>
		/// <param name="name"></param>
		/// <param name="size"></param>
		/// <param name="style"></param>
		/// <param name="stringFormat"></param>
		public override void SetFontFormat(string name, float size, FontStyle   style, StringFormat stringFormat)
		{
			// Edits the owned clone in place, so no other draw object sees the change.
			fontFormat.Name = name;
			fontFormat.Size = size;
			fontFormat.Style = style;
			fontFormat.Format = stringFormat;
			SetPossessionSpace();
		}




		// Draw 메서드
		/// <summary>
		/// 배경색을 채운다.
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="space">DrawSpace</param>
		public override void DrawFill(Graphics g, DrawSpace space)
		{
			SolidBrush fillBrush;

			if (selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
				fillBrush = new SolidBrush(selectedFillColor);
			else
				fillBrush = new SolidBrush(fillColor);

			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

			SizeF drawingStringSize;

			if (width == 0)
				drawingStringSize = g.MeasureString(text, drawingFont);
			else
				drawingStringSize = g.MeasureString(text, drawingFont, (int)Math.Round(width, 0));


			GraphicsPath fillPath = GetPathToGraphic(insertionPoint, angle, drawingStringSize, space);

			if (fillPath != null)
			{
				g.FillPath(fillBrush, fillPath);
				fillPath.Dispose();
			}

			drawingFont.Dispose();
			fillBrush.Dispose();
		}
		
		/// <summary>
		/// 텍스트를 화면에 그린다.
		/// </summary>
		/// <param name="g">Graphics 객체</param>
        public override void DrawText(Graphics g, DrawSpace space)
		{
			// Skips text whose scaled font size is under 1, e.g. size 9 at scale 0.1.
			if (fontFormat.Size * space.scale < 1)
				return;

			SolidBrush fontBrush;

			if (selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
				fontBrush = new SolidBrush(selectedLineColor);
			else
				fontBrush = new SolidBrush(fontColor);

			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);
			PointF	drawingStartPointF = GetDrawingPointF(insertionPoint, space);
			float drawingAngle;
			// Right/Down and Left/Up keep screen orientation, so the angle adds as is; the other
			// two mirror the space, so it is negated.
			if ((space.xDirection == XDirection.Right && space.yDirection == YDirection.Down) || (space.xDirection == XDirection.Left && space.yDirection == YDirection.Up))
				drawingAngle = angle + (float)(rotationAngleVector.GetRadSignPI * 180 / Math.PI);
			else
				drawingAngle = -angle - (float)(rotationAngleVector.GetRadSignPI * 180 / Math.PI);

			
			SizeF drawingStringSize;
			
			if (width == 0)
				drawingStringSize = g.MeasureString(text, drawingFont);
			else
				drawingStringSize = g.MeasureString(text, drawingFont, (int)Math.Round(width, 0));

			bool flip = false;

			// Angles in [90,270) or [-270,-90) are turned 180 degrees so text never reads upside
			// down, e.g. 120 becomes -60; flip moves the anchor to the opposite corner.
			if (fontFormat.PositiveAlign)
			{
				if ((drawingAngle >= 90 && drawingAngle < 270) || (drawingAngle < -90 && drawingAngle >= -270))
				{
					if (drawingAngle > 0)
						drawingAngle -= 180;
					else
						drawingAngle += 180;

					flip = true;
				}
			}

			g.TranslateTransform(drawingStartPointF.X, drawingStartPointF.Y);
			g.ScaleTransform((float)space.scaleX , (float)space.scaleY);
			g.RotateTransform(drawingAngle);

			RectangleF drawingRect;
			// Picks the rectangle so the insertion point stays the text box's top-left in model
			// terms for each axis combination.
			if (space.yDirection == YDirection.Down)
			{
				if (space.xDirection == XDirection.Right)
				{
					if (flip)
						drawingRect = new RectangleF(-drawingStringSize.Width, -drawingStringSize.Height, drawingStringSize.Width, drawingStringSize.Height);
					else
						drawingRect = new RectangleF(0, 0, drawingStringSize.Width, drawingStringSize.Height);		
				}
				else
				{
					if (flip)
						drawingRect = new RectangleF(0, -drawingStringSize.Height, drawingStringSize.Width, drawingStringSize.Height );
					else
						drawingRect = new RectangleF(-drawingStringSize.Width, 0, drawingStringSize.Width, drawingStringSize.Height);
				}
			}
			else
			{
				if (space.xDirection == XDirection.Right)
				{
					if (flip)
						drawingRect = new RectangleF(-drawingStringSize.Width, 0, drawingStringSize.Width, drawingStringSize.Height);
					else
						drawingRect = new RectangleF(0, -drawingStringSize.Height, drawingStringSize.Width, drawingStringSize.Height);
							
				}
				else
				{
					if (flip)
						drawingRect = new RectangleF(0, 0, drawingStringSize.Width, drawingStringSize.Height);
					else
						drawingRect = new RectangleF(-drawingStringSize.Width, -drawingStringSize.Height, drawingStringSize.Width, drawingStringSize.Height);
				}
			}

			g.DrawString(text, drawingFont , fontBrush , drawingRect);


			g.RotateTransform(-drawingAngle);
			g.ScaleTransform((float)(1 / space.scaleX) , (float)(1 / space.scaleY));
			g.TranslateTransform(-drawingStartPointF.X, -drawingStartPointF.Y);

			fontBrush.Dispose();
			drawingFont.Dispose();
		}

		public override void DrawLine(Graphics g, DrawSpace space)
		{
			Pen linePen;
			float drawingLineWidth;

			if (space.lineScaleApply)
				drawingLineWidth = (float)Math.Round(lineWidth * space.scale, 0);
			else
				drawingLineWidth = lineWidth;

			if (selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
				linePen = new Pen(selectedLineColor , drawingLineWidth);
			else
				linePen = new Pen(lineColor , drawingLineWidth);



			if (drawingLineWidth == 0 && space.lineScaleApply)
				SetPenStyle(linePen, space.scale);
			else
				SetPenStyle(linePen, 1);

			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

			SizeF drawingStringSize;

			if (width == 0)
				drawingStringSize = g.MeasureString(text, drawingFont);
			else
				drawingStringSize = g.MeasureString(text, drawingFont, (int)Math.Round(width, 0));


			GraphicsPath linePath = GetPathToGraphic(insertionPoint, angle, drawingStringSize, space);

			if (linePath != null)
			{
				g.DrawPath(linePen, linePath);
				linePath.Dispose();
			}

			drawingFont.Dispose();
			linePen.Dispose();
		}




		/// <summary>
		/// 지정한 거리만큼 이동.
		/// </summary>
		/// <param name="move">이동 거리 벡터</param>
		public override void Move(Vector2D move)
		{
			base.Move(move);

			insertionPoint += move;
			
			SetPossessionSpace();
		}

		/// <summary>
		/// 지정한 점을 중심으로 지정한 각도만큼 회전한다. 시계방향으로 회전한다.
		/// </summary>
		/// <param name="CenterPoint">회전 기준 점</param>
		/// <param name="RotationAngle">회전 각(3차원)</param>
		public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
		{
			base.RotateToBasePoint (CenterPoint, RotationAngle);

			insertionPoint = insertionPoint.Rotate(CenterPoint, RotationAngle);

			// Adds the rotation in degrees, then brings it back within [-360,360] with at most ten
			// 360-degree steps, e.g. 370 becomes 10.
			angle += (float)(RotationAngle.GetRadSignPI * 180 / Math.PI);
			for(int i = 0; i < 10; i++)
			{
				if (angle > 360)
					angle -= 360;
				else if (angle < -360)
					angle += 360;
				else 
					break;
			}
			
			SetPossessionSpace();
		}

		/// <summary>
		/// 현재 GraphicObject의 최종 점을 반환한다.
		/// </summary>
		/// <returns>Point2D</returns>
		public override Point2D FinalPoint()
		{
			// insertionPoint is stored unrotated, so the stored rotation is applied here.
			return insertionPoint.Rotate(rotationCenterPoint , rotationAngleVector);
		}

		/// <summary>
		/// 각 헬퍼 요소(점, 선 or 점)에 의해 점유되는 공간을 설정.
		/// </summary>
		public override void SetPossessionSpace()
		{
			// 실제 폰트를 만들어서 폰트가 가진 크기를 가지고 점유 폭, 영역을 계산한다.
			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

			SizeF drawingStringSize;

			if (width == 0)
				drawingStringSize = StringUtil.GetSize(text, drawingFont);
			else
				drawingStringSize = StringUtil.GetSize(text, drawingFont, (int)Math.Round(width, 0));

			// Model-space path, so possessionSpace is in model units and bounds the rotated box.
			GraphicsPath gpPath = GetPath(insertionPoint, angle, drawingStringSize);
			
			RectangleF rectBounds = gpPath.GetBounds();
			gpPath.Dispose();

			drawingFont.Dispose();
			
			possessionSpace = new Rect2D((double)rectBounds.Left, (double)rectBounds.Top, (double)rectBounds.Right, (double)rectBounds.Bottom);
		}

		/// <summary>
		/// 이 GraphicObject에 의해 점유되는 공간을 Region을 이용하여 반환.
		/// </summary>
		/// <returns>Region</returns>
        public override Region GetPossessionRegion(DrawSpace space)
		{
			Region RegionPossession = new Region(new Rectangle(0, 0, 0, 0));

			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);

			SizeF drawingStringSize;

			if (width == 0)
				drawingStringSize = StringUtil.GetSize(text, drawingFont);
			else
				drawingStringSize = StringUtil.GetSize(text, drawingFont, (int)Math.Round(width, 0));

			drawingFont.Dispose();
			
			GraphicsPath gpPath = GetPathToGraphic(insertionPoint, angle, drawingStringSize, space);

			if (gpPath == null)
				return RegionPossession;


			// The box interior counts when either fill or text is shown.
			if (fillCheck || textCheck)
				RegionPossession.Union(gpPath);

			// 텍스트는 선을 그리지 않기 때문에 선 그리기 체크를 체크하지 않아도 선이 그려진 영역이 반환된다.
			Pen pn;
			float drawingLineWidth;

			if (space.lineScaleApply)
				drawingLineWidth = (float)Math.Round(lineWidth * space.scale, 0);
			else
				drawingLineWidth = lineWidth;

			pn = new Pen(Color.Black, drawingLineWidth + space.lineSelectSpaceExpansion); // 마우스로 선을 건드리는 경우 LineWidth 문제로 선택이 되지 않아 원래 선의 두께를 다시 보정한다.


			// widen path
			RectangleF bounds = gpPath.GetBounds();
			// A zero-size text box or zero-width pen skips widening; the path is still added.
			if (pn.Width > 0 && bounds.Height > 0 && bounds.Width > 0)
			{
				gpPath.Widen(pn);
			}

			RegionPossession.Union(gpPath);
			gpPath.Dispose();
			pn.Dispose();

			return RegionPossession;
		}

	}
}
