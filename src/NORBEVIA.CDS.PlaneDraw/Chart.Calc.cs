using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;

namespace NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// Summary description for Chart.
	/// </summary>
	public partial class Chart
	{
		private void Calc_PlaneMargins()
		{
				int N, M, W, S;
				SizeF sizeF;
				TitleLocationType tlt;
				W = S = N = M = option.majorTickSize;

				if(option.titles.ChartTitleView == true)
				{
					sizeF = StringUtil.GetSize(option.titles.ChartTitle,option.titles.ChartTitleFont);
					tlt = option.titles.ChartTitleLocationType;
					switch(tlt)
					{
						case TitleLocationType.TopCenter:
						case TitleLocationType.TopLeft:
						case TitleLocationType.TopRight:
							M += (option.titles.ChartTitleSpace+(int)sizeF.Height);
							break;
						default:
							W += (option.titles.ChartTitleSpace+(int)sizeF.Height);
							break;
					}
				}
				double Temp1,Temp2;
				Temp1 = 0;
				Temp2 = 0;
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High))
					Temp1 = Temp1+StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.titleLocationType != TickMarkLabelType.High)))
							Temp1 = Temp1+StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(),xAxisSecondary.font).Height;
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.titleLocationType == TickMarkLabelType.High))
					Temp1 = Temp1+StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.High)))
							Temp1 = Temp1+StringUtil.GetSize(xAxisSecondary.title,xAxisSecondary.titleFont).Height;
				double Temp1_1,Temp2_1;
				Temp1_1 = (yAxisPrimary.scale.Minimum - yAxisPrimary.scale.CrossesAt_Revise)*drawPlane.ScaleY;
				Temp2_1 = 0;
				if(xAxisPrimary.isShow == true)
				{
					if(xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
						Temp1_1 += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
					if((xAxisPrimary.titleLocationType == TickMarkLabelType.NextToAxis) || (xAxisPrimary.titleLocationType == TickMarkLabelType.Low))
						Temp1_1 += StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				}
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low))
					Temp2_1 += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.titleLocationType != TickMarkLabelType.Low)))
							Temp2_1 += StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(),xAxisSecondary.font).Height;
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.titleLocationType == TickMarkLabelType.Low))
					Temp2_1 += StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.Low)))
							Temp2_1 += StringUtil.GetSize(xAxisSecondary.title,xAxisSecondary.titleFont).Height;
				Temp2 += Math.Max(Temp1_1,Temp2_1);

				if(yAxisPrimary.scale.IsReverse == true)
				{
					M += (int)Temp2;
					W += (int)Temp1;
				}
				else
				{
					M += (int)Temp1;
					W += (int)Temp2;
				}

				string MaxString,MinString;
				if((option.numberMax > yAxisPrimary.scale.MajorUnit)&&((1/(Math.Pow(10,yAxisPrimary.decinalPlaces))) <= yAxisPrimary.scale.MajorUnit))
				{
					MaxString = DoubleToString.NumberExpression(yAxisPrimary.scale.Maximum,yAxisPrimary.decinalPlaces);
					MinString = DoubleToString.NumberExpression(yAxisPrimary.scale.Minimum,yAxisPrimary.decinalPlaces);
				}
				else
				{
					MaxString = DoubleToString.ScientificExpression(yAxisPrimary.scale.Maximum,yAxisPrimary.decinalPlaces);
					MinString = DoubleToString.ScientificExpression(yAxisPrimary.scale.Minimum,yAxisPrimary.decinalPlaces);
				}
				double YPLabelWidth;
				YPLabelWidth = Math.Max(StringUtil.GetSize(MaxString,yAxisPrimary.font).Width,StringUtil.GetSize(MinString,yAxisPrimary.font).Width);
				
				if((option.numberMax > yAxisSecondary.scale.MajorUnit)&&((1/(Math.Pow(10,yAxisSecondary.decinalPlaces))) <= yAxisSecondary.scale.MajorUnit))
				{
					MaxString = DoubleToString.NumberExpression(yAxisSecondary.scale.Maximum,yAxisSecondary.decinalPlaces);
					MinString = DoubleToString.NumberExpression(yAxisSecondary.scale.Minimum,yAxisSecondary.decinalPlaces);
				}
				else
				{
					MaxString = DoubleToString.ScientificExpression(yAxisSecondary.scale.Maximum,yAxisSecondary.decinalPlaces);
					MinString = DoubleToString.ScientificExpression(yAxisSecondary.scale.Minimum,yAxisSecondary.decinalPlaces);
				}
				double YSLabelWidth;
				YSLabelWidth = Math.Max(StringUtil.GetSize(MaxString,yAxisSecondary.font).Width,StringUtil.GetSize(MinString,yAxisSecondary.font).Width);
				
				Temp1 = Temp2 = 0;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High))
					Temp1 = Temp1+YPLabelWidth;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide)  & (yAxisPrimary.isShow == true) & (yAxisPrimary.titleLocationType != TickMarkLabelType.High)))
							Temp1 = Temp1+YSLabelWidth;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.titleLocationType == TickMarkLabelType.High))
					Temp1 = Temp1+StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true) & (yAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.High)))
							Temp1 = Temp1+StringUtil.GetSize(yAxisSecondary.title,yAxisSecondary.titleFont).Height;
				Temp1_1 = (xAxisPrimary.scale.Minimum - xAxisPrimary.scale.CrossesAt_Revise)*drawPlane.ScaleX;
				Temp2_1 = 0;
				if(yAxisPrimary.isShow == true)
				{
					if(yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
						Temp1_1 += YPLabelWidth;
					if((yAxisPrimary.titleLocationType == TickMarkLabelType.NextToAxis) || (yAxisPrimary.titleLocationType == TickMarkLabelType.Low))
						Temp1_1 += StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				}
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low))
					Temp2_1 += YPLabelWidth;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true)& (yAxisPrimary.titleLocationType != TickMarkLabelType.Low)))
							Temp2_1 += YSLabelWidth;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.titleLocationType == TickMarkLabelType.Low))
					Temp2_1 += StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true) & (yAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.Low)))
							Temp2_1 += StringUtil.GetSize(yAxisSecondary.title,yAxisSecondary.titleFont).Height;
				Temp2 += Math.Max(Temp1_1,Temp2_1);

				if(xAxisPrimary.scale.IsReverse == true)
				{
					N += (int)Temp2;
					S += (int)Temp1;
				}
				else
				{
					N += (int)Temp1;
					S += (int)Temp2;
				}
				if((option.legend.Space.Height < 0)||(option.legend.Space.Width <0))
				{
					switch(option.legend.LocationType)
					{
						case TitleLocationType.TopLeft:
							if((0-option.legend.Space.Height) > M)
								M = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > S)
								S = 0-option.legend.Space.Width;
							break;
						case TitleLocationType.TopRight:
							if((0-option.legend.Space.Height) > M)
								M = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > N)
								N = 0-option.legend.Space.Width;
							break;
						case TitleLocationType.TopCenter:
							if((0-option.legend.Space.Height) > M)
								M = 0-option.legend.Space.Height;
							break;
						case TitleLocationType.BottomCenter:
							if((0-option.legend.Space.Height) > W)
								W = 0-option.legend.Space.Height;
							break;
						case TitleLocationType.BottomLeft:
							if((0-option.legend.Space.Height) > W)
								W = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > S)
								S = 0-option.legend.Space.Width;
							break;
						case TitleLocationType.BottomRight:
						default:
							if((0-option.legend.Space.Height) > W)
								W = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > N)
								N = 0-option.legend.Space.Width;
							break;
					}
				}
				drawPlane.MarginsPixel = new Margins(S+paperMagin.Left,N+paperMagin.Right,M+paperMagin.Top,W+paperMagin.Bottom);
		}

		/// <summary>
		/// Plain 방향 설정
		/// </summary>
		public void Calc_PlaneDirection()
		{
			if(xAxisPrimary.scale.IsReverse == true)
				drawPlane.XDirection = XDirection.Left;
			else
				drawPlane.XDirection = XDirection.Right;

			if(yAxisPrimary.scale.IsReverse == true)
				drawPlane.YDirection = YDirection.Down;
			else
				drawPlane.YDirection = YDirection.Up;

		}

		/// <summary>
		/// X,Y 축의 Min,Max 값 설정
		/// </summary>
		private void Calc_AxisProperty()
		{
			double xMax,XMin,YMax,YMin,nxMax,nXMin,nYMax,nYMin;
			xMax = XMin = YMax = YMin = nxMax = nXMin = nYMax = nYMin = 0;

			if(xAxisPrimary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useXAxis == UseAxis.Primary)
						if(((DataSeries)series[i]).xValues.Count > 0)
						{
							xMax = XMin = (double)((DataSeries)series[i]).xValues[0];
							break;
						}
			if(xAxisSecondary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useXAxis == UseAxis.Secondary)
						if(((DataSeries)series[i]).xValues.Count > 0)
						{
							nxMax = nXMin = (double)((DataSeries)series[i]).xValues[0];
							break;
						}
			if(yAxisPrimary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useYAxis == UseAxis.Primary)
						if(((DataSeries)series[i]).yValues.Count > 0)
						{
							YMax = YMin = (double)((DataSeries)series[i]).yValues[0];
							break;
						}
			if(yAxisSecondary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useYAxis == UseAxis.Secondary)
						if(((DataSeries)series[i]).yValues.Count > 0)
						{
							nYMax = nYMin = (double)((DataSeries)series[i]).yValues[0];
							break;
						}

			for(int i=0;i<series.Count;i++)
			{
				if(((DataSeries)series[i]).useXAxis == UseAxis.Primary)
				{
					xMax = Math.Max(xMax,((DataSeries)series[i]).GetXMax());
					XMin = Math.Min(XMin,((DataSeries)series[i]).GetXMin());
				}
				else
				{
					nxMax = Math.Max(nxMax,((DataSeries)series[i]).GetXMax());
					nXMin = Math.Min(nXMin,((DataSeries)series[i]).GetXMin());
				}
				if(((DataSeries)series[i]).useYAxis == UseAxis.Primary)
				{
					YMax = Math.Max(YMax,((DataSeries)series[i]).GetYMax());
					YMin = Math.Min(YMin,((DataSeries)series[i]).GetYMin());
				}
				else
				{
					nYMax = Math.Max(nYMax,((DataSeries)series[i]).GetYMax());
					nYMin = Math.Min(nYMin,((DataSeries)series[i]).GetYMin());
				}
			}
			xAxisPrimary.scale.DataMaximum = xMax;
			xAxisPrimary.scale.DataMinimum = XMin;
			yAxisPrimary.scale.DataMaximum = YMax;
			yAxisPrimary.scale.DataMinimum = YMin;
			xAxisSecondary.scale.DataMaximum = nxMax;
			xAxisSecondary.scale.DataMinimum = nXMin;
			yAxisSecondary.scale.DataMaximum = nYMax;
			yAxisSecondary.scale.DataMinimum = nYMin;
			xAxisPrimary.SetScale(drawPlane.ScaleX);
			xAxisSecondary.SetScale(drawPlane.ScaleX,xAxisPrimary.scale.Maximum,xAxisPrimary.scale.Minimum);
			yAxisPrimary.SetScale(drawPlane.ScaleY);
			yAxisSecondary.SetScale(drawPlane.ScaleY,yAxisPrimary.scale.Maximum,yAxisPrimary.scale.Minimum);
		}

		/// <summary>
		/// X,Y축의 보이기 상태 점검
		/// 모두 False이면 X,Y축 보이기
		/// </summary>
		private void Check_AxisShow()
		{
			bool X,X2,Y,Y2;
			X = X2 = Y = Y2 = false;
		
			for(int i = 0; i <series.Count;i++)
			{
				if(((DataSeries)series[i]).useXAxis == UseAxis.Primary)
					X = true;
				else
					X2 = true;
				if(((DataSeries)series[i]).useYAxis == UseAxis.Primary)
					Y = true;
				else
					Y2 = true;
			}
			if((X == false)&&(X2 == false)&&(Y == false)&&(Y2 == false))
				X = Y = true;
			
			xAxisPrimary.isShow = X;
			xAxisSecondary.isShow = X2;
			yAxisPrimary.isShow = Y;
			yAxisSecondary.isShow = Y2;
		}

		/// <summary>
		/// Axis 속성 재설정
		/// </summary>
		private void Calc_Axis()
		{
			PatternLine line = new PatternLine();
			if(xAxisPrimary.pattens.Line.ViewType == PatternViewType.Automatic)
			{
				line.Color = Color.Black;
				line.Style = LType.Continuous;
				line.Width = 3;
				line.ViewType = PatternViewType.Automatic;
				xAxisPrimary.pattens.Line = line;
			}
			if(yAxisPrimary.pattens.Line.ViewType == PatternViewType.Automatic)
			{
				line.Color = Color.Black;
				line.Style = LType.Continuous;
				line.Width = 3;
				line.ViewType = PatternViewType.Automatic;
				yAxisPrimary.pattens.Line = line;
			}
			if(xAxisSecondary.pattens.Line.ViewType == PatternViewType.Automatic)
			{
				line.Color = Color.Black;
				line.Style = LType.Continuous;
				line.Width = 3;
				line.ViewType = PatternViewType.Automatic;
				xAxisSecondary.pattens.Line = line;
			}
			if(yAxisSecondary.pattens.Line.ViewType == PatternViewType.Automatic)
			{
				line.Color = Color.Black;
				line.Style = LType.Continuous;
				line.Width = 3;
				line.ViewType = PatternViewType.Automatic;
				yAxisSecondary.pattens.Line = line;
			}

		}

		/// <summary>
		/// Plot Area 속성 재설정
		/// </summary>
		private void Calc_PlotArea()
		{
			if(plotArea.border.ViewType == PatternViewType.Automatic)
			{
				plotArea.border.NormalSetting();
				plotArea.border.Width = 0;
			}
		}
		
		
		/// <summary>
		/// GridLine 속성 재설정
		/// </summary>
		private void Calc_GridLine()
		{
			PatternLine line = new PatternLine();
			if(option.gridLine.XMajor.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.XMajor = line;
			}
			if(option.gridLine.YMajor.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.YMajor = line;
			}
			if(option.gridLine.XMinor.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.XMinor = line;
			}
			if(option.gridLine.YMinor.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.YMinor = line;
			}
			if(option.gridLine.XMajorSecondary.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.XMajorSecondary = line;
			}
			if(option.gridLine.YMajorSecondary.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.YMajorSecondary = line;
			}
			if(option.gridLine.XMinorSecondary.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.XMinorSecondary = line;
			}
			if(option.gridLine.YMinorSecondary.ViewType == PatternViewType.Automatic)
			{
				line.Style = LType.Continuous;
				if(plotArea.areaColor == Color.Gray)
					line.Color = Color.Black;
				else
					line.Color = Color.Gray;
				line.Width = 0;
				line.ViewType = PatternViewType.Automatic;
				option.gridLine.YMinorSecondary = line;
			}
		}
		

		/// <summary>
		/// Legend Line 속성 재설정
		/// </summary>
		private void Calc_LegendLine()
		{
			if(option.legend.OutLine.ViewType == PatternViewType.Automatic)
			{
				option.legend.OutLine.NormalSetting();
			}
		}

		/// <summary>
		/// DataSeries Line 속성 재설정
		/// </summary>
		private void Calc_Series()
		{
			if(series == null)
				return;
			if(series.Count <= 0)
				return;
			for(int i = 0; i< series.Count; i ++)
				Calc_DataSeries(i);
		}

		/// <summary>
		/// ListNumber 인덱스 DataSeries Line 속성 재설정
		/// </summary>
		private void Calc_DataSeries(int listNumber)
		{
			if(series == null)
				return;
			if(series.Count <= 0)
				return;
			if(listNumber >= series.Count)
				return;
			if(listNumber < 0)
				return;
			PatternLine line = new PatternLine();
			PatternMarker use = new PatternMarker();
			if(series[listNumber].GetType() == typeof(DataSeries))
			{
				DataSeries dataSeries = (DataSeries)series[listNumber];
				if(dataSeries.formatDataSeries.Line.ViewType == PatternViewType.Automatic)
				{
					line.Color = ColorUtil.Default(listNumber);
					line.Style = LType.Continuous;
					line.Width = 1;
					line.ViewType = PatternViewType.Custom;
					dataSeries.formatDataSeries.Line = line;
				}
				if(dataSeries.formatDataSeries.Marker.ViewType == PatternViewType.Automatic)
				{
					use.BackgroundColor = ColorUtil.Default(listNumber);
					use.ForegroundColor = use.BackgroundColor;
					use.Size = 6f;
					use.Style = MarkerUtil.Default(listNumber);
					use.ViewType = PatternViewType.Custom;
					dataSeries.formatDataSeries.Marker = use;
				}
			}
		}

		private void LineSetting(ref LineDraw line, PatternLine pattern)
		{
			line.LineColor = pattern.Color;
			line.Line_Width = pattern.Width;
			line.Line_Type = pattern.Style;

		}

		private void LineSetting(ref NoScaleLineDraw line, PatternLine pattern)
		{
			line.LineColor = pattern.Color;
			line.Line_Width = pattern.Width;
			line.Line_Type = pattern.Style;

		}
		private void LineSetting(ref PathLineDraw line, PatternLine pattern)
		{
			line.LineColor = pattern.Color;
			line.Line_Width = pattern.Width;
			line.Line_Type = pattern.Style;
		}
		private void MarkerSetting<T>(ref T marker, PatternMarker pattern) where T : MarkerDraw
		{
			marker.LineColor = pattern.ForegroundColor;
			marker.FillColor = pattern.BackgroundColor;
			marker.Line_Width = 0;
			marker.Line_Type = LType.Continuous;
			marker.Size = pattern.Size;
			marker.Style = pattern.Style;

		}
		private void RectangleSetting(ref RectangleDraw rectangle, LegendFormat legend)
		{
			rectangle.LineColor = legend.OutLine.Color;
			rectangle.Line_Width = legend.OutLine.Width;
			rectangle.Line_Type = legend.OutLine.Style;
			rectangle.FillColor = legend.Color;
			if(legend.OutLine.ViewType == PatternViewType.None)
				rectangle.NoLine();
		}
		private void FontFormatSetting(ref FontFormat format, Font font)
		{
			if(font == null)
				return;
			format.FontName = font.Name;
			format.Size = font.SizeInPoints;
			format.Style = font.Style;
		}

		/// <summary>
		/// 보조 X축 값을 주 X축 좌표로 변환
		/// </summary>
		private double GetXPrimaryValue(double value)
		{
			return GetPrimaryValue(value, xAxisPrimary, xAxisSecondary);
		}

		/// <summary>
		/// 보조 Y축 값을 주 Y축 좌표로 변환
		/// </summary>
		private double GetYPrimaryValue(double value)
		{
			return GetPrimaryValue(value, yAxisPrimary, yAxisSecondary);
		}

		/// <summary>
		/// 보조축 범위를 주축 범위(개별영역 사용시 주축 옆의 개별영역)에 맞춘다
		/// </summary>
		private static double GetPrimaryValue(double value, FormatAxis primary, FormatAxis secondary)
		{
			if(secondary.isShow == false)
				return value;
			if(secondary.scale.Maximum == secondary.scale.Minimum)
				return primary.scale.Minimum;
			double rate = (value - secondary.scale.Minimum) / (secondary.scale.Maximum - secondary.scale.Minimum);
			if(secondary.scale.IsReverse != primary.scale.IsReverse)
				rate = 1 - rate;
			double start = primary.scale.Minimum;
			double length = primary.scale.Maximum - primary.scale.Minimum;
			if(secondary.isSecondaryPrivateRange && secondary.secondaryPrivateSize != 0)
			{
				start = (secondary.secondaryPrivateSize > 0) ? primary.scale.Maximum : primary.scale.Minimum - length * Math.Abs(secondary.secondaryPrivateSize);
				length *= Math.Abs(secondary.secondaryPrivateSize);
			}
			return start + rate * length;
		}
	}
}
