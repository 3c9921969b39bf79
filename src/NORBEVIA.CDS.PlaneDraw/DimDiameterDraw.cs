/*
 * Builds a linear dimension between two defining points out of child drawing objects: two arrow
 * lines and a rotated text label. ReSetting measures the label with the current font and picks one
 * of four layouts by comparing the distance with the label width and twice the arrow width, then
 * adds the children. Dimension and NoDimension turn the children's visibility on or off. Rotation
 * moves the defining points along with the base class state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;

namespace NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// 두 포인트이지만 반경임을 강조하기 위해 LineWidth로 표시해야 한다.
	/// </summary>
	public class DimDiameterDraw : DimensionBaseDraw
	{
		private
				Point2D def1Point, def2Point ;
		
		private
				ArrowLineDraw arrowLine1, arrowLine2 ;

		private
				TextDraw dimensionText ;

		/// <summary>
		/// This constructor builds no children, so dimensionText stays null and Dimension and
		/// NoDimension only set their flags.
		/// </summary>
		public DimDiameterDraw()
		{
		}

		public DimDiameterDraw(Point2D Def1Point, Point2D Def2Point)
		{
			def1Point = Def1Point;
			def2Point = Def2Point;

			ReSetting();
		}

		public DimDiameterDraw(Point2D Def1Point, Point2D Def2Point, string text)
		{
			def1Point = Def1Point;
			def2Point = Def2Point;

			inText = text;
			
			ReSetting();
		}

		protected override void ReSetting()
		{
			Clear();

			// When the points compare equal, the object is left with no children after Clear.
			if (def1Point == def2Point)
				return;

			Point2D pStart;
			Point2D pEnd;
			Line2D line = new Line2D(def1Point, def2Point);
			double length = (def1Point - def2Point).AbsoluteValue;

		
			// 치수선 설계
			if (inText == "")
			{
                // The default label is "d" plus the length rounded to the font's decimals, so a
                // length of 12.345 with 1 decimal gives "d12.3".
                dimText = "d" + Math.Round(length, fontFormat.Decimals).ToString();
			}
			else
			{
				dimText = inText;
			}
			

            pStart = def1Point;
            pEnd = def2Point;

			Font drawingFont = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);
			SizeF drawingStringSize = StringUtil.GetSize(dimText, drawingFont);
            Point2D drawingCenterPoint = new Point2D((pStart.x + pEnd.x) / 2, (pStart.y + pEnd.y) / 2);
			drawingFont.Dispose();



			Point2D iStart1, iEnd2; 
			// Four layouts follow, with L the length, W the label width and A the arrow width.
			// Here there is room for the label and both arrows: with L=100, W=30 and A=5, iStart1
			// lies 35 along GetDir from pStart and iEnd2 lies 35 back from pEnd, leaving a 30-unit
			// gap for the label at the midpoint.
			if (length > drawingStringSize.Width + arrowFormat.ArrowWidth * 2)
			{
				iStart1 = pStart + line.GetDir * ((length - drawingStringSize.Width) / 2);
				iEnd2 = pEnd - line.GetDir * ((length - drawingStringSize.Width) / 2);
			}
			else if (length > drawingStringSize.Width)
			{
				// The label fits but the arrows do not: each segment extends 2A past its end in
				// the opposite sense, while the label stays at the midpoint.
				iStart1 = pStart - line.GetDir * (arrowFormat.ArrowWidth * 2);
                iEnd2 = pEnd + line.GetDir * (arrowFormat.ArrowWidth * 2);
			}
			else if (length > arrowFormat.ArrowWidth * 2)
			{
				// The label does not fit: both segment ends collapse to def1Point, so arrowLine2
				// spans the whole length and the label is moved half its width beyond def1Point.
				iStart1 = def1Point ;
                iEnd2 = def1Point ;
				drawingCenterPoint = def1Point - line.GetDir * (drawingStringSize.Width / 2);
			}
			else
			{
				// Shortest case: the outer stubs are built as in the second layout, and the label
				// is placed half its width past iStart1.
				iStart1 = pStart - line.GetDir * (arrowFormat.ArrowWidth * 2);
                iEnd2 = pEnd + line.GetDir * (arrowFormat.ArrowWidth * 2);
				drawingCenterPoint = iStart1 - line.GetDir * (drawingStringSize.Width / 2);
			}

			arrowLine1 = new ArrowLineDraw(pStart, iStart1);
			arrowLine1.SetDrawFormat(this);
			arrowLine1.SetStartArrowFormat(arrowFormat);

			arrowLine2 = new ArrowLineDraw(pEnd, iEnd2);
            arrowLine2.SetDrawFormat(this);
			arrowLine2.SetStartArrowFormat(arrowFormat);

			// Only the third layout gives arrowLine2 an arrow at its end as well, because that
			// line alone covers the whole distance.
			if (length <= drawingStringSize.Width && length > arrowFormat.ArrowWidth * 2)
			{
				arrowLine2.SetEndArrowFormat(arrowFormat);
			}

			Add(arrowLine1);
			Add(arrowLine2);

			float drawingAngle = (float)(line.GetDir.GetRadSignPI * 180 / Math.PI);
			// Directions at or beyond ±90 degrees get a half turn so the label keeps a readable
			// orientation; for example, 135 becomes 315.
			if (drawingAngle >= 90 || drawingAngle < -90)
				drawingAngle += 180;
			
			// PositiveAlign is set on this object's own format before TextDraw clones it.
			fontFormat.PositiveAlign = true;
			dimensionText = new TextDraw(dimText, drawingCenterPoint, drawingAngle, fontFormat);
			dimensionText.SetDrawFormat(this);
			Add(dimensionText);


		}

		public override void Dimension()
		{
			fillCheck = false;
			lineCheck = true;
			textCheck = true;
			// If ReSetting has not built any children, only the flags change.
			if (dimensionText == null) return;

			arrowLine1.Line();
			arrowLine2.Line();
			dimensionText.Text();
		}

		public override void NoDimension()
		{
			fillCheck = false;
			lineCheck = false;
			textCheck = false;
			if (dimensionText == null) return;

			arrowLine1.NoLine();
			arrowLine2.NoLine();
			dimensionText.NoText();
		}

		/// <summary>
		/// 지정한 점을 중심으로 지정한 각도만큼 회전한다. 시계방향으로 회전한다.
		/// </summary>
		/// <param name="CenterPoint">회전 기준 점</param>
		/// <param name="RotationAngle">회전 각(3차원)</param>
		public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
		{
			base.RotateToBasePoint (CenterPoint, RotationAngle);
			
			// The defining points are rotated as well, so a later ReSetting lays out the dimension
			// from the rotated positions. This method does not rebuild the children itself.
			def1Point = def1Point.Rotate(CenterPoint, RotationAngle);
			def2Point = def2Point.Rotate(CenterPoint, RotationAngle);
		}
	}
}
