/*
 * Prepares a chart for drawing. It picks which axes to show from the series, gathers each axis's
 * data range and sets its scale, and fills in default line, marker and grid styles wherever a
 * pattern is still Automatic. It then sizes the pixel margins around the plot plane and maps
 * secondary-axis values onto primary-axis coordinates. Each step reads state stored by an earlier
 * one: isShow drives range gathering, primary scales feed the secondary scales, and the finished
 * scales and drawPlane.ScaleX/ScaleY feed the margins. The small Setting helpers copy pattern
 * values onto draw objects.
 */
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
		/// <summary>
		/// Builds the four plane margins in pixels and stores them in drawPlane.MarginsPixel. Each
		/// side starts at the major tick size. The chart title adds to the top or bottom, X-axis
		/// labels and titles add to top and bottom, and Y-axis labels and titles add to left and
		/// right. A negative legend space can enlarge a side, and the paper margins are added last.
		/// </summary>
		private void Calc_PlaneMargins()
		{
				int right, top, bottom, left;
				SizeF sizeF;
				TitleLocationType tlt;
				// Every side starts at majorTickSize so tick marks drawn outside the plane still
				// fit.
				bottom = left = right = top = option.majorTickSize;

				if(option.titles.ChartTitleView == true)
				{
					sizeF = StringUtil.GetSize(option.titles.ChartTitle,option.titles.ChartTitleFont);
					tlt = option.titles.ChartTitleLocationType;
					// Only the three Top locations put the title above the plane; every other
					// location type, including unlisted ones, adds its height to the bottom.
					switch(tlt)
					{
						case TitleLocationType.TopCenter:
						case TitleLocationType.TopLeft:
						case TitleLocationType.TopRight:
							top += (option.titles.ChartTitleSpace+(int)sizeF.Height);
							break;
						default:
							bottom += (option.titles.ChartTitleSpace+(int)sizeF.Height);
							break;
					}
				}
				// highSpace is room for X labels and titles at the High edge. lowSpace is room at
				// the Low edge, which is shared with anything drawn next to the axis.
				double highSpace,lowSpace;
				highSpace = 0;
				lowSpace = 0;
				// Primary tick labels at High win. Otherwise secondary labels count when shown as
				// Show, or as AutoHide while the primary axis is shown and its title is not at
				// High. Label height is measured from the scale maximum's text.
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High))
					highSpace = highSpace+StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.titleLocationType != TickMarkLabelType.High)))
							highSpace = highSpace+StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(),xAxisSecondary.font).Height;
				// Same choice for axis titles. With AutoHide, the secondary title counts only if
				// primary tick labels are not at High.
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.titleLocationType == TickMarkLabelType.High))
					highSpace = highSpace+StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.High)))
							highSpace = highSpace+StringUtil.GetSize(xAxisSecondary.title,xAxisSecondary.titleFont).Height;
				double nearAxisSpace,lowEdgeSpace;
				// Pixel distance from the scale minimum to where the axis crosses. For example,
				// Minimum 0, CrossesAt_Revise -2 and ScaleY 10 give (0 - (-2)) * 10 = 20. Labels
				// and titles placed next to the axis are added on top of this.
				nearAxisSpace = (yAxisPrimary.scale.Minimum - yAxisPrimary.scale.CrossesAt_Revise)*drawPlane.ScaleY;
				lowEdgeSpace = 0;
				if(xAxisPrimary.isShow == true)
				{
					if(xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
						nearAxisSpace += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
					if((xAxisPrimary.titleLocationType == TickMarkLabelType.NextToAxis) || (xAxisPrimary.titleLocationType == TickMarkLabelType.Low))
						nearAxisSpace += StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				}
				// lowEdgeSpace mirrors the High edge rules above, but for items placed at the Low
				// edge.
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low))
					lowEdgeSpace += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(),xAxisPrimary.font).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.titleLocationType != TickMarkLabelType.Low)))
							lowEdgeSpace += StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(),xAxisSecondary.font).Height;
				if((xAxisPrimary.isShow == true) && (xAxisPrimary.titleLocationType == TickMarkLabelType.Low))
					lowEdgeSpace += StringUtil.GetSize(xAxisPrimary.title,xAxisPrimary.titleFont).Height;
				else if(xAxisSecondary.isShow == true)
					if(xAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((xAxisSecondary.secondaryShowType == AxisShowType.Show) || ((xAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (xAxisPrimary.isShow == true) & (xAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.Low)))
							lowEdgeSpace += StringUtil.GetSize(xAxisSecondary.title,xAxisSecondary.titleFont).Height;
				// Near-axis items and Low-edge items take the same side, so only the larger is
				// kept. For example, nearAxisSpace 20 and lowEdgeSpace 14 add 20.
				lowSpace += Math.Max(nearAxisSpace,lowEdgeSpace);

				// A reversed Y scale flips the plane vertically, so the Low-edge space goes to the
				// top margin and the High-edge space to the bottom.
				if(yAxisPrimary.scale.IsReverse == true)
				{
					top += (int)lowSpace;
					bottom += (int)highSpace;
				}
				else
				{
					top += (int)highSpace;
					bottom += (int)lowSpace;
				}

				string MaxString,MinString;
				// Plain number text is used only when numberMax exceeds MajorUnit and MajorUnit is
				// at least 10^-decinalPlaces; otherwise scientific text is used. For example, with
				// 2 decimal places the limit is 0.01: MajorUnit 0.5 gives plain text and 0.001
				// gives scientific.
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
				// Y tick labels sit beside the plane, so their width sets the horizontal room. The
				// wider of the maximum and minimum label texts is used.
				YPLabelWidth = Math.Max(StringUtil.GetSize(MaxString,yAxisPrimary.font).Width,StringUtil.GetSize(MinString,yAxisPrimary.font).Width);
				
				// Same format choice and width measurement for the secondary Y axis.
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
				
				// The same High/Low procedure is repeated for the left and right sides using the Y
				// axes. Tick labels use the measured widths and titles use text height.
				highSpace = lowSpace = 0;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High))
					highSpace = highSpace+YPLabelWidth;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide)  & (yAxisPrimary.isShow == true) & (yAxisPrimary.titleLocationType != TickMarkLabelType.High)))
							highSpace = highSpace+YSLabelWidth;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.titleLocationType == TickMarkLabelType.High))
					highSpace = highSpace+StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true) & (yAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.High)))
							highSpace = highSpace+StringUtil.GetSize(yAxisSecondary.title,yAxisSecondary.titleFont).Height;
				// Horizontal counterpart of the crossing distance, using the X scale and ScaleX.
				nearAxisSpace = (xAxisPrimary.scale.Minimum - xAxisPrimary.scale.CrossesAt_Revise)*drawPlane.ScaleX;
				lowEdgeSpace = 0;
				if(yAxisPrimary.isShow == true)
				{
					if(yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
						nearAxisSpace += YPLabelWidth;
					if((yAxisPrimary.titleLocationType == TickMarkLabelType.NextToAxis) || (yAxisPrimary.titleLocationType == TickMarkLabelType.Low))
						nearAxisSpace += StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				}
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low))
					lowEdgeSpace += YPLabelWidth;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true)& (yAxisPrimary.titleLocationType != TickMarkLabelType.Low)))
							lowEdgeSpace += YSLabelWidth;
				if((yAxisPrimary.isShow == true) && (yAxisPrimary.titleLocationType == TickMarkLabelType.Low))
					lowEdgeSpace += StringUtil.GetSize(yAxisPrimary.title,yAxisPrimary.titleFont).Height;
				else if(yAxisSecondary.isShow == true)
					if(yAxisSecondary.titleLocationType != TickMarkLabelType.None)
						if((yAxisSecondary.secondaryShowType == AxisShowType.Show) || ((yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) & (yAxisPrimary.isShow == true) & (yAxisPrimary.pattens.TickMarkLabels !=TickMarkLabelType.Low)))
							lowEdgeSpace += StringUtil.GetSize(yAxisSecondary.title,yAxisSecondary.titleFont).Height;
				// As for the vertical sides, the larger of the near-axis and Low-edge space is
				// taken.
				lowSpace += Math.Max(nearAxisSpace,lowEdgeSpace);

				// A reversed X scale puts the Low-edge space on the right instead of the left.
				if(xAxisPrimary.scale.IsReverse == true)
				{
					right += (int)lowSpace;
					left += (int)highSpace;
				}
				else
				{
					right += (int)highSpace;
					left += (int)lowSpace;
				}
				// A negative legend Space component is read as the margin the legend needs on its
				// side. Its negation raises that margin only when larger. For example,
				// Space.Height -40 with top 25 sets top to 40.
				if((option.legend.Space.Height < 0)||(option.legend.Space.Width <0))
				{
					switch(option.legend.LocationType)
					{
						case TitleLocationType.TopLeft:
							if((0-option.legend.Space.Height) > top)
								top = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > left)
								left = 0-option.legend.Space.Width;
							break;
						case TitleLocationType.TopRight:
							if((0-option.legend.Space.Height) > top)
								top = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > right)
								right = 0-option.legend.Space.Width;
							break;
						// Centered locations only touch the vertical margin; left and right stay
						// as computed.
						case TitleLocationType.TopCenter:
							if((0-option.legend.Space.Height) > top)
								top = 0-option.legend.Space.Height;
							break;
						case TitleLocationType.BottomCenter:
							if((0-option.legend.Space.Height) > bottom)
								bottom = 0-option.legend.Space.Height;
							break;
						case TitleLocationType.BottomLeft:
							if((0-option.legend.Space.Height) > bottom)
								bottom = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > left)
								left = 0-option.legend.Space.Width;
							break;
						// BottomRight and any unlisted location both adjust bottom and right.
						case TitleLocationType.BottomRight:
						default:
							if((0-option.legend.Space.Height) > bottom)
								bottom = 0-option.legend.Space.Height;
							if((0-option.legend.Space.Width) > right)
								right = 0-option.legend.Space.Width;
							break;
					}
				}
				// Margins takes left, right, top, bottom in that order; the paper margins are
				// added to each computed side.
				drawPlane.MarginsPixel = new Margins(left+paperMagin.Left,right+paperMagin.Right,top+paperMagin.Top,bottom+paperMagin.Bottom);
		}

		/// <summary>
		/// Plain 방향 설정
		/// </summary>
		public void Calc_PlaneDirection()
		{
			// Direction follows only the primary axes' IsReverse; secondary axes are not
			// consulted.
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
			// Each range starts at 0. A shown axis is then seeded with the first value of the
			// first series that uses it, so its range need not include 0.
			double xMax,xMin,yMax,yMin,x2Max,x2Min,y2Max,y2Min;
			xMax = xMin = yMax = yMin = x2Max = x2Min = y2Max = y2Min = 0;

			// The break stops at the first series with any X value. Axes not shown keep the 0
			// seed, so their computed range always includes 0.
			if(xAxisPrimary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useXAxis == UseAxis.Primary)
						if(((DataSeries)series[i]).xValues.Count > 0)
						{
							xMax = xMin = (double)((DataSeries)series[i]).xValues[0];
							break;
						}
			if(xAxisSecondary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useXAxis == UseAxis.Secondary)
						if(((DataSeries)series[i]).xValues.Count > 0)
						{
							x2Max = x2Min = (double)((DataSeries)series[i]).xValues[0];
							break;
						}
			if(yAxisPrimary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useYAxis == UseAxis.Primary)
						if(((DataSeries)series[i]).yValues.Count > 0)
						{
							yMax = yMin = (double)((DataSeries)series[i]).yValues[0];
							break;
						}
			if(yAxisSecondary.isShow == true)
				for(int i=0;i<series.Count;i++)
					if(((DataSeries)series[i]).useYAxis == UseAxis.Secondary)
						if(((DataSeries)series[i]).yValues.Count > 0)
						{
							y2Max = y2Min = (double)((DataSeries)series[i]).yValues[0];
							break;
						}

			// Every series widens one X range and one Y range. Any useXAxis or useYAxis other than
			// Primary goes to the secondary range. For example, values 3 to 9 seeded with 3 give
			// max 9 and min 3; with a 0 seed the min would stay 0.
			for(int i=0;i<series.Count;i++)
			{
				if(((DataSeries)series[i]).useXAxis == UseAxis.Primary)
				{
					xMax = Math.Max(xMax,((DataSeries)series[i]).GetXMax());
					xMin = Math.Min(xMin,((DataSeries)series[i]).GetXMin());
				}
				else
				{
					x2Max = Math.Max(x2Max,((DataSeries)series[i]).GetXMax());
					x2Min = Math.Min(x2Min,((DataSeries)series[i]).GetXMin());
				}
				if(((DataSeries)series[i]).useYAxis == UseAxis.Primary)
				{
					yMax = Math.Max(yMax,((DataSeries)series[i]).GetYMax());
					yMin = Math.Min(yMin,((DataSeries)series[i]).GetYMin());
				}
				else
				{
					y2Max = Math.Max(y2Max,((DataSeries)series[i]).GetYMax());
					y2Min = Math.Min(y2Min,((DataSeries)series[i]).GetYMin());
				}
			}
			xAxisPrimary.scale.DataMaximum = xMax;
			xAxisPrimary.scale.DataMinimum = xMin;
			yAxisPrimary.scale.DataMaximum = yMax;
			yAxisPrimary.scale.DataMinimum = yMin;
			xAxisSecondary.scale.DataMaximum = x2Max;
			xAxisSecondary.scale.DataMinimum = x2Min;
			yAxisSecondary.scale.DataMaximum = y2Max;
			yAxisSecondary.scale.DataMinimum = y2Min;
			// Primary scales must be set first, because each secondary SetScale receives the
			// primary axis's finished Maximum and Minimum.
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
			// Each flag records whether any series uses that axis. Anything other than Primary
			// counts as secondary.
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
			// Each series sets exactly one X flag and one Y flag, so all four are false only when
			// there are no series. In that case the primary X and Y axes are shown.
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
			// Each axis line still marked Automatic gets a black continuous line of width 3.
			// ViewType stays Automatic, so the next call sets it again. The same line object is
			// assigned each time, with identical values.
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
			// An Automatic border takes NormalSetting's values, then its width is forced to 0. The
			// width is set after NormalSetting so it is not overwritten.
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
			// Each Automatic grid line (major and minor, primary and secondary, X and Y) becomes a
			// continuous width-0 line. It is black on a gray plot area and gray otherwise, so it
			// stays visible. System.Drawing.Color equality also compares named-color identity, so
			// only a value equal to Color.Gray itself counts as gray.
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
			// Only an Automatic legend outline is reset; custom outlines are left as they are.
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
			// A null or empty series list is a no-op; otherwise each index is styled in turn.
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
			// Out-of-range indexes and a missing or empty list return without change.
			if(series == null)
				return;
			if(series.Count <= 0)
				return;
			if(listNumber >= series.Count)
				return;
			if(listNumber < 0)
				return;
			PatternLine line = new PatternLine();
			PatternMarker marker = new PatternMarker();
			// The exact type check means objects of a type derived from DataSeries are skipped.
			if(series[listNumber].GetType() == typeof(DataSeries))
			{
				DataSeries dataSeries = (DataSeries)series[listNumber];
				// The default colour comes from the series index, so reordering series changes its
				// default colour. ViewType becomes Custom, so later calls keep this style.
				if(dataSeries.formatDataSeries.Line.ViewType == PatternViewType.Automatic)
				{
					line.Color = ColorUtil.Default(listNumber);
					line.Style = LType.Continuous;
					line.Width = 1;
					line.ViewType = PatternViewType.Custom;
					dataSeries.formatDataSeries.Line = line;
				}
				// Marker fill and outline share the index colour. Size is 6 and the shape is
				// chosen by index; the marker likewise becomes Custom.
				if(dataSeries.formatDataSeries.Marker.ViewType == PatternViewType.Automatic)
				{
					marker.BackgroundColor = ColorUtil.Default(listNumber);
					marker.ForegroundColor = marker.BackgroundColor;
					marker.Size = 6f;
					marker.Style = MarkerUtil.Default(listNumber);
					marker.ViewType = PatternViewType.Custom;
					dataSeries.formatDataSeries.Marker = marker;
				}
			}
		}

		/// <summary>
		/// Copies a pattern's colour, width and style onto a line drawer. The overloads below do
		/// the same for the other drawer types.
		/// </summary>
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
		/// <summary>
		/// Marker outline width is forced to 0 and the outline is continuous, whatever the pattern.
		/// Only colours, size and style come from the pattern.
		/// </summary>
		private void MarkerSetting<T>(ref T marker, PatternMarker pattern) where T : MarkerDraw
		{
			marker.LineColor = pattern.ForegroundColor;
			marker.FillColor = pattern.BackgroundColor;
			marker.Line_Width = 0;
			marker.Line_Type = LType.Continuous;
			marker.Size = pattern.Size;
			marker.Style = pattern.Style;

		}
		/// <summary>
		/// Outline and fill come from the legend format. NoLine is called after the properties are
		/// set, so an outline with ViewType None is removed.
		/// </summary>
		private void RectangleSetting(ref RectangleDraw rectangle, LegendFormat legend)
		{
			rectangle.LineColor = legend.OutLine.Color;
			rectangle.Line_Width = legend.OutLine.Width;
			rectangle.Line_Type = legend.OutLine.Style;
			rectangle.FillColor = legend.Color;
			if(legend.OutLine.ViewType == PatternViewType.None)
				rectangle.NoLine();
		}
		/// <summary>
		/// A null font leaves the format untouched; otherwise the name, point size and style are
		/// copied.
		/// </summary>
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
			// Thin wrapper that binds the X axis pair to the shared mapping below.
			return GetPrimaryValue(value, xAxisPrimary, xAxisSecondary);
		}

		/// <summary>
		/// 보조 Y축 값을 주 Y축 좌표로 변환
		/// </summary>
		private double GetYPrimaryValue(double value)
		{
			// Thin wrapper that binds the Y axis pair to the shared mapping below.
			return GetPrimaryValue(value, yAxisPrimary, yAxisSecondary);
		}

		/// <summary>
		/// 보조축 범위를 주축 범위(개별영역 사용시 주축 옆의 개별영역)에 맞춘다
		/// </summary>
		private static double GetPrimaryValue(double value, FormatAxis primary, FormatAxis secondary)
		{
			// With the secondary axis hidden, the value is already in primary coordinates and is
			// returned unchanged.
			if(secondary.isShow == false)
				return value;
			// A zero-width secondary range would divide by zero, so every value maps to the
			// primary minimum.
			if(secondary.scale.Maximum == secondary.scale.Minimum)
				return primary.scale.Minimum;
			// rate is the value's fraction along the secondary range. For example, a range of 0 to
			// 100 with value 25 gives 0.25.
			double rate = (value - secondary.scale.Minimum) / (secondary.scale.Maximum - secondary.scale.Minimum);
			// When only one of the two axes is reversed, the fraction is mirrored: 0.25 becomes
			// 0.75.
			if(secondary.scale.IsReverse != primary.scale.IsReverse)
				rate = 1 - rate;
			double start = primary.scale.Minimum;
			double length = primary.scale.Maximum - primary.scale.Minimum;
			if(secondary.isSecondaryPrivateRange && secondary.secondaryPrivateSize != 0)
			{
				start = (secondary.secondaryPrivateSize > 0) ? primary.scale.Maximum : primary.scale.Minimum - length * Math.Abs(secondary.secondaryPrivateSize);
				length *= Math.Abs(secondary.secondaryPrivateSize);
			}
			// Maps the fraction onto the target span. For example, primary 10 to 50 and rate 0.25
			// give 10 + 0.25 * 40 = 20. With secondaryPrivateSize 0.5 the span starts at 50 with
			// length 20, giving 55. With -0.5 it starts at 10 - 20 = -10, giving -5.
			return start + rate * length;
		}
	}
}
