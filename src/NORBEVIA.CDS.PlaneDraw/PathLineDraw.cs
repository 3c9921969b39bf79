using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using NORBEVIA.CDS.BaseData;

namespace  NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// PathLineDraw에 대한 요약 설명입니다.
	/// </summary>
	public class PathLineDraw : BaseDraw
	{
		/// <summary>
		/// Held by reference: the constructor and setter store the object given, so point changes
		/// made outside need SetPossessionSpace.
		/// </summary>
		private Pathline pathLine;

		// 생성자
		/// <summary>
		/// PathLine 객체를 초기화 한다.
		/// </summary>
		public PathLineDraw()
		{
			// 기본 PathLine 객체 생성
			pathLine = new Pathline();
		}

		/// <summary>
		/// 시작점, 표시 형식만을 설정한다.
		/// </summary>
		/// <param name="point">시작점</param>
		public PathLineDraw(Point2D point)
		{
			pathLine = new Pathline();
			pathLine.AddVertex(point);

			SetPossessionSpace();
		}

		/// <summary>
		/// Pathline을 설정한다.
		/// </summary>
		/// <param name="Pathline">NORBEVIA.CDS.BaseData.Pathline</param>
		public PathLineDraw(Pathline Pathline)
		{
			pathLine = Pathline;

			SetPossessionSpace();
		}




		// 재정의 메서드 구현
		/// <summary>
		/// 대상 객체를 복사한다.
		/// </summary>
		/// <returns></returns>
		public override object Clone()
		{
			PathLineDraw drawPathLine = new PathLineDraw(pathLine.Clone());
			drawPathLine.SetBaseDraw(this);

			return drawPathLine;
		}
		



		// 속성 구현
		/// <summary>
		/// PathLine 객체. PathLine 점 좌표가 변경될 경우 점유공간 다시 설정 필요.
		/// </summary>
		public Pathline PathLine
		{
			get
			{
				return pathLine;
			}
			set
			{
				pathLine = value;
				SetPossessionSpace();
			}
		}

		/// <summary>
		/// 객체의 끝 점.
		/// </summary>
		public Point2D EndPoint
		{
			get
			{
				// An empty path ends at (0, 0).
				if(PathLine.VertexCount > 0)
					return PathLine.GetPoint(PathLine.VertexCount - 1).Rotate(rotationCenterPoint, rotationAngleVector);
				else
					return new Point2D(0 , 0);
			}
		}

		





		// Draw 메서드
		// PathLine 영역 배경색 채움
		/// <summary>
		/// 좌표의 내부 영역을 배경색으로 채운다.
		/// </summary>
		/// <param name="g">Graphics 객체</param>
		/// <param name="space">DrawSpace 객체</param>
		public override void DrawFill(Graphics g, DrawSpace space)
		{
			SolidBrush fillBrush;

			if (selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
				fillBrush = new SolidBrush(selectedFillColor);
			else
				fillBrush = new SolidBrush(fillColor);

			GraphicsPath fillPath = GetPathToGraphic(PathLine, space);

			if (fillPath != null)
			{
				g.FillPath(fillBrush, fillPath);
				fillPath.Dispose();
			}

			fillBrush.Dispose();
		}

		// PathLine 선 그리기
		/// <summary>
		/// 좌표를 선으로 잇는다.
		/// </summary>
		/// <param name="g">Graphics 객체</param>
		/// <param name="space">DrawSpace 객체</param>
		public override void DrawLine(Graphics g, DrawSpace space)
		{
			Pen linePen;
			float drawingLineWidth;

			// Scaled and rounded: width 1.5 at scale 2 gives 3, and width 0.2 at scale 2 gives 0.
			if (space.lineScaleApply)
				drawingLineWidth = (float)Math.Round(lineWidth * space.scale , 0);
			else
				drawingLineWidth = lineWidth;

			if (selectedCheck && (space.selectedType == SelectedType.ColorChange || space.selectedType == SelectedType.ColorChangeAndBoundLine || space.selectedType == SelectedType.ColorChangeAndRotateCenterPoint))
				linePen = new Pen(selectedLineColor , drawingLineWidth);
			else
				linePen = new Pen(lineColor , drawingLineWidth);

			linePen.LineJoin = LineJoin.Round;

			// When the scaled width rounds to 0, SetPenStyle gets the real scale instead of 1.
			if (drawingLineWidth == 0 && space.lineScaleApply)
				SetPenStyle(linePen, space.scale);
			else
				SetPenStyle(linePen, 1);

			GraphicsPath linePath = GetPathToGraphic(PathLine, space);

			if (linePath != null)
			{
				g.DrawPath(linePen, linePath);
				linePath.Dispose();
			}
			
			linePen.Dispose();
		}



		/// <summary>
		/// 지정한 거리만큼 이동.
		/// </summary>
		/// <param name="move">이동 거리 벡터</param>
		public override void Move(Vector2D move)
		{
			base.Move(move);

			// pathline move
			for(int i = 0; i < PathLine.VertexCount; i++)
				PathLine.SetPoint(i , PathLine.GetPoint(i) + move);

			SetPossessionSpace();
		}

		/// <summary>
		/// 지정한 점을 중심으로 지정한 각도만큼 회전한다.
		/// </summary>
		/// <param name="CenterPoint">회전 기준 점</param>
		/// <param name="RotationAngle">회전 각(3차원)</param>
		public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
		{
			base.RotateToBasePoint (CenterPoint, RotationAngle);

			// pathLine rotation
			for(int i = 0; i < PathLine.VertexCount; i++)
				PathLine.SetPoint(i , PathLine.GetPoint(i).Rotate(CenterPoint, RotationAngle));
	
			SetPossessionSpace();
		}

		/// <summary>
		/// 현재 줌, 회전 상태일 때, 끝 점의 위치를 반환한다. 
		/// </summary>
		/// <returns>끝 점</returns>
		public override Point2D FinalPoint()
		{
			return EndPoint;
		}

		/// <summary>
		/// 각 헬퍼 요소(점)에 의해 점유되는 공간을 설정.
		/// </summary>
		public override void SetPossessionSpace()
		{
			// Bounds of the path built without a DrawSpace; the draw and hit methods build theirs
			// with GetPathToGraphic.
			GraphicsPath gpPath = GetPath(PathLine);

			RectangleF rectBounds = gpPath.GetBounds();
			gpPath.Dispose();

			possessionSpace = new Rect2D((double)rectBounds.Left, (double)rectBounds.Top, (double)rectBounds.Right, (double)rectBounds.Bottom);
		}

		/// <summary>
		/// 이 PathLine에 의해 점유되는 공간을 Region을 이용하여 반환.
		/// </summary>
		/// <param name="space">DrawSpace 객체</param>
		/// <returns>Region</returns>
		public override Region GetPossessionRegion(DrawSpace space)
		{
			Region RegionPossession = new Region(new Rectangle(0, 0, 0, 0));
			GraphicsPath gpPath = GetPathToGraphic(PathLine, space);

			if (gpPath == null)
				return RegionPossession;

			if (fillCheck)
			{
				// The fill counts only if the path is at least half a pixel in one direction.
				if (gpPath.GetBounds().Height >= 0.5 || gpPath.GetBounds().Width >= 0.5)
					RegionPossession.Union(gpPath);
			}


			Pen pn;
			float drawingLineWidth;

			if (space.lineScaleApply)
				drawingLineWidth = (float)Math.Round(lineWidth * space.scale, 0);
			else
				drawingLineWidth = lineWidth;

			// Same width as DrawLine, plus the selection expansion.
			pn = new Pen(Color.Black, drawingLineWidth + space.lineSelectSpaceExpansion);

			pn.LineJoin = LineJoin.Round;

			// widen path
			RectangleF bounds = gpPath.GetBounds();
			// Either dimension is enough, so a straight horizontal or vertical line still gets a
			// hit band.
			if (pn.Width > 0 && (bounds.Height > 0 || bounds.Width > 0))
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
