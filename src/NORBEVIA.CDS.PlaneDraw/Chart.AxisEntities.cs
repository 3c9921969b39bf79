/*
 * Builds the drawable entities for the primary Y axis and the secondary X axis of a chart: the
 * axis line, major and minor tick marks, tick labels and a title. Each method empties its entity
 * list, stops early when the axis is hidden, and otherwise appends line and text entities. Every
 * tick and label is given as a data-space anchor plus an offset that does not scale with the plot.
 * Tick positions are stepped from the scale minimum in whole units up to the maximum. Each method
 * ends by calling drawPlane.ReSetting, whichever way it exits.
 */
using System;
using System.Drawing;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;

namespace NORBEVIA.CDS.PlaneDraw
{
	public partial class Chart
	{
		/// <summary>
		/// 设置主Y轴绘图实体
		/// </summary>
		private void SetEntityYAxisPrimary()
		{
			// The list is emptied first, so a hidden axis leaves no stale entities behind from an
			// earlier build.
			entityYAxisPrimary.Clear();
			//如果主Y轴无效，则退出
			if(this.yAxisPrimary.isShow==false)
			{
				// ReSetting is also called on this early exit, so the plane is refreshed whether
				// or not the axis is shown.
				drawPlane.ReSetting();
				return;
			}

			Point2D temp1 = new Point2D(0, 0);
			Point2D temp2 = new Point2D(0, 0);
			Point2D temp3 = new Point2D(0, 0);

			//（1）轴线
			double x = xAxisPrimary.scale.CrossesAt_Revise;				//Y轴位于X轴的坐标
			// The axis line is a vertical line at x, from the Y maximum down to the Y minimum.
			temp1.SetValue(x, yAxisPrimary.scale.Maximum);
			temp2.SetValue(x, yAxisPrimary.scale.Minimum);
			LineDraw entityAxis = new LineDraw(temp1, temp2);
			LineSetting(ref entityAxis, yAxisPrimary.pattens.Line);
			entityYAxisPrimary.Add(entityAxis);

			// This is a tolerance for the loop bounds. With Minimum 0, MajorUnit 0.1 and Maximum
			// 0.3, the product 3*0.1 gives 0.30000000000000004, which is above 0.3. Adding 1E-8 of
			// the unit still lets that last tick through.
			double D_Value = yAxisPrimary.scale.MajorUnit * 1E-8;

			//（2）主刻度
			if(yAxisPrimary.pattens.MajortickMarkType!=TickMarkType.None)
			{
				int i = 0;
				// Each tick value is Minimum+i*MajorUnit, not a running sum, so rounding error
				// does not build up. With Minimum 0, Maximum 10 and MajorUnit 2, this makes the
				// six ticks 0, 2, 4, 6, 8 and 10.
				while(yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MajorUnit<=yAxisPrimary.scale.Maximum+D_Value)
				{
					//求得坐标
					temp1.y = temp2.y =0;
					temp3.y = yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MajorUnit;
					temp3.x = x;
					// temp1 and temp2 are the tick's ends as horizontal offsets from the anchor
					// temp3. Inside runs from 0 to +size, Outside from 0 to -size, and Cross spans
					// both sides.
					switch(yAxisPrimary.pattens.MajortickMarkType)
					{
						case TickMarkType.Inside:
							temp1.x = 0;
							temp2.x = option.majorTickSize;break;
						case TickMarkType.Outside:
							temp1.x = 0;
							temp2.x = -option.majorTickSize;break;
						case TickMarkType.Cross:
							temp1.x = -option.majorTickSize;
							temp2.x = option.majorTickSize;break;
						default:break;
					}
					// NoScaleLineDraw takes the two offset ends and the data-space anchor, so tick
					// length stays fixed whatever the zoom.
					NoScaleLineDraw entityAxisMaj = new NoScaleLineDraw(temp1, temp2, temp3);
					LineSetting(ref entityAxisMaj, yAxisPrimary.pattens.Line);
					entityYAxisPrimary.Add(entityAxisMaj);
					i++;
				}
			}

			//（3）次刻度
			if(yAxisPrimary.pattens.MinortickMarkType!=TickMarkType.None)
			{
				int i = 0;
				while(yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MinorUnit<=yAxisPrimary.scale.Maximum+D_Value)
				{
					//求得坐标
					temp1.y = temp2.y = 0;
					temp3.y = yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MinorUnit;
					temp3.x = x;
					switch(yAxisPrimary.pattens.MinortickMarkType)
					{
						case TickMarkType.Inside:
							temp1.x = 0;
							temp2.x = option.minorTickSize;break;
						case TickMarkType.Outside:
							temp1.x = 0;
							temp2.x = -option.minorTickSize;break;
						case TickMarkType.Cross:
							temp1.x = -option.minorTickSize;
							temp2.x = option.minorTickSize;break;
						default:break;
					}
					NoScaleLineDraw entityAxisMin = new NoScaleLineDraw(temp1, temp2, temp3);
					LineSetting(ref entityAxisMin, yAxisPrimary.pattens.Line);
					entityYAxisPrimary.Add(entityAxisMin);
					i++;
				}
			}

			//（4）刻度单位
			if(yAxisPrimary.pattens.TickMarkLabels!=TickMarkLabelType.None)
			{
				//获得字体
				BaseFontFormat entityAxisFont = yAxisPrimary.font.GetBaseFontFormat();
				//显示刻度单位
				int i = 0;
				while(yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MajorUnit<=yAxisPrimary.scale.Maximum+D_Value)
				{
					//设置实体左下角坐标
					temp3.y = yAxisPrimary.scale.Minimum+i*yAxisPrimary.scale.MajorUnit;
					temp3.x = temp2.x = temp2.y = 0;
					string str;//要显示的字符串
					// Plain notation is used only when the unit is below numberMax and at least
					// 10^-decinalPlaces. With decinalPlaces 2 the threshold is 0.01, so a
					// MajorUnit of 0.005 switches to scientific notation.
					if(option.numberMax>yAxisPrimary.scale.MajorUnit && (1/Math.Pow(10, yAxisPrimary.decinalPlaces))<=yAxisPrimary.scale.MajorUnit)
						str = DoubleToString.NumberExpression(temp3.y, yAxisPrimary.decinalPlaces);
					else
						str = DoubleToString.ScientificExpression(temp3.y, yAxisPrimary.decinalPlaces);

					SizeF size = StringUtil.GetSize(str, yAxisPrimary.font);
					// High anchors the label at the right end of the X scale and Low at the left
					// end. NextToAxis anchors it at the axis itself. The offset moves the label
					// past the tick by half its measured width, to the right for High and to the
					// left otherwise.
					switch(yAxisPrimary.pattens.TickMarkLabels)
					{
						case TickMarkLabelType.High:
							temp3.x = xAxisPrimary.scale.Maximum;
							temp2.x = option.majorTickSize+size.Width/2;
							break;
						case TickMarkLabelType.Low:
							temp3.x = xAxisPrimary.scale.Minimum;
							temp2.x = -option.majorTickSize-size.Width/2;
							break;
						case TickMarkLabelType.NextToAxis:
							temp3.x = x;
							temp2.x = -option.majorTickSize-size.Width/2;
							break;
						default:break;
					}
					
					NoScaleTextDraw entityAxisLab = new NoScaleTextDraw(str, temp2, temp3, 0, entityAxisFont);
					entityAxisLab.FontColor = yAxisPrimary.font.Color;
					entityYAxisPrimary.Add(entityAxisLab);
					i++;
				}
			}

			//（5）标题
			if(yAxisPrimary.titleLocationType!=TickMarkLabelType.None)
			{
				//求得标题的尺寸信息
				SizeF titleSize = StringUtil.GetSize(yAxisPrimary.title, yAxisPrimary.titleFont);
				//为了挺高效率，求得刻度最大值(有最大宽度)
				string maxStr =yAxisPrimary.scale.MajorUnit.ToString();
				// Instead of measuring every label, the widest is estimated from three strings:
				// the unit's ToString, and the Maximum and Minimum formatted the same way as the
				// labels. This uses option.numberMin as the lower bound rather than the
				// decimal-place threshold used above.
				string secondStr;	//第二长
				string thirdStr;	//第三长
				if(option.numberMax>yAxisPrimary.scale.MajorUnit && option.numberMin<=yAxisPrimary.scale.MajorUnit)
				{
					secondStr = DoubleToString.NumberExpression(yAxisPrimary.scale.Maximum, yAxisPrimary.decinalPlaces);
					thirdStr = DoubleToString.NumberExpression(yAxisPrimary.scale.Minimum, yAxisPrimary.decinalPlaces);
				}
				else
				{
					secondStr = DoubleToString.ScientificExpression(yAxisPrimary.scale.Maximum, yAxisPrimary.decinalPlaces);
					thirdStr = DoubleToString.ScientificExpression(yAxisPrimary.scale.Minimum, yAxisPrimary.decinalPlaces);
				}
				// Each pair keeps the longer string by character count. maxWidth is then the
				// larger measured width of the two winners.
				string forthStr = maxStr.Length>secondStr.Length?maxStr:secondStr;
				string fifthStr = maxStr.Length>thirdStr.Length?maxStr:thirdStr;
				double maxWidth = Math.Max(StringUtil.GetSize(forthStr, yAxisPrimary.font).Width, StringUtil.GetSize(fifthStr, yAxisPrimary.font).Width);

				//获得字体
				BaseFontFormat titleFont = yAxisPrimary.titleFont.GetBaseFontFormat();
		
				//设置实体左下角坐标
				temp3.y = (yAxisPrimary.scale.Maximum + yAxisPrimary.scale.Minimum)/2;
				// The title sits at the middle of the Y range and is drawn rotated 90 degrees.
				// Because of the rotation, its horizontal extent is its text height, so half the
				// height is used as the clearance.
				temp1.y = temp2.y = 0;
				// When the title shares a side with the tick labels, it is pushed a further
				// maxWidth outward so it clears them.
				switch(yAxisPrimary.titleLocationType)
				{
					case TickMarkLabelType.High:
						temp3.x = xAxisPrimary.scale.Maximum;
						temp2.x = option.majorTickSize+titleSize.Height/2;
						if(yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.High)
							temp2.x += maxWidth;
						break;
					case TickMarkLabelType.Low:
						temp3.x = xAxisPrimary.scale.Minimum;
						temp2.x = -option.majorTickSize-titleSize.Height/2;
						if(yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.Low)
							temp2.x -= maxWidth;
						//如果是越界情况，即标签显示区域不够
						if(yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)
						{
							// crossValue is how far labels next to the axis reach past the X
							// minimum. It is the axis distance from the minimum, converted by
							// ScaleX, subtracted from the label width. Example: X minimum 0, axis
							// at 1, ScaleX 20 and maxWidth 30 give -20+30=10, so the title moves
							// 10 further left. An axis at 2 gives -10, so nothing moves.
							double crossValue = (xAxisPrimary.scale.Minimum-x)*drawPlane.ScaleX+maxWidth;		//这个轴交于X主轴的长度
							//如果该轴交于X主轴的点小标签第0个
							if(crossValue>0)
								temp2.x -= crossValue;
						}
						break;
					case TickMarkLabelType.NextToAxis:
						temp3.x = x;
						temp2.x = -option.majorTickSize-titleSize.Height/2;
						if(yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)
							temp2.x -= maxWidth;
						break;
					default:break;
				}
				// The title text entity is rotated 90 degrees and takes its colour from titleFont.
				NoScaleTextDraw entityTitle = new NoScaleTextDraw(yAxisPrimary.title, temp2, temp3, 90, titleFont);
				entityTitle.FontColor = yAxisPrimary.titleFont.Color;
				entityYAxisPrimary.Add(entityTitle);
			}

			// ReSetting is called after all entities are added.
			drawPlane.ReSetting();
		}

		/// <summary>
		/// 设置副X轴绘图实体
		/// </summary>
		private void SetEntityXAxisSecondary()
		{
			// As with the Y axis, the list is cleared before the visibility check.
			entityXAxisSecondary.Clear();
			//如果副X轴无效，则退出
			if(this.xAxisSecondary.isShow==false)
			{
				drawPlane.ReSetting();
				return;
			}

			Point2D temp1 = new Point2D(0, 0);
			Point2D temp2 = new Point2D(0, 0);
			Point2D temp4 = new Point2D(0, 0);
			Point2D temp5 = new Point2D(0, 0);
			double D_Value = xAxisSecondary.scale.MajorUnit * 1E-8;
			double axisY = 0;
			// If the axis is in AutoHide mode without a private range, it sits at the top of the
			// primary Y range, with no conversion needed. Otherwise its height comes from the
			// secondary Y's crossing settings.
			if(xAxisSecondary.isSecondaryPrivateRange == false && xAxisSecondary.secondaryShowType==AxisShowType.AutoHide)
			{
				axisY = yAxisPrimary.scale.Maximum;
			}
			else
			{
				double crossesValue=0;
				if(yAxisSecondary.isShow)
				{
					// The crossing is computed against the secondary Y range when that axis is
					// shown, and against the primary Y range when it is not. Either way, the
					// secondary Y's crossing type and value are used.
					crossesValue = xAxisSecondary.scale.GetCrossesAt(yAxisSecondary.scale.AxisCrossesAtType, yAxisSecondary.scale.Maximum, yAxisSecondary.scale.Minimum, yAxisSecondary.scale.CrossesAt);
				}
				else
				{
					crossesValue = xAxisSecondary.scale.GetCrossesAt(yAxisSecondary.scale.AxisCrossesAtType, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum, yAxisSecondary.scale.CrossesAt);
				}
				// X positions go through GetXPrimaryValue and this height goes through
				// GetYPrimaryValue. Every anchor built below is therefore expressed in the same
				// coordinates as yAxisPrimary.scale.Maximum used on the AutoHide path.
				axisY = GetYPrimaryValue(crossesValue);
			}
			//（1）轴线
			if((xAxisSecondary.secondaryShowType==AxisShowType.Show || (xAxisSecondary.secondaryShowType==AxisShowType.AutoHide && xAxisPrimary.isShow))
				&& !(xAxisSecondary.isSecondaryPrivateRange==false && xAxisSecondary.secondaryShowType==AxisShowType.AutoHide && yAxisPrimary.scale.Maximum<=yAxisPrimary.scale.CrossesAt_Revise))
			{
				// The line and ticks are drawn when the axis is set to Show, or to AutoHide while
				// the primary X axis is visible. They are skipped on the AutoHide top-of-plot path
				// if the Y maximum is not above yAxisPrimary's CrossesAt_Revise.
				temp1.SetValue(GetXPrimaryValue(xAxisSecondary.scale.Maximum), axisY);
				temp2.SetValue(GetXPrimaryValue(xAxisSecondary.scale.Minimum), axisY);
				LineDraw entityAxis = new LineDraw(temp1, temp2);
				LineSetting(ref entityAxis, xAxisSecondary.pattens.Line);
				entityXAxisSecondary.Add(entityAxis);

				//（2）主刻度
				if(xAxisSecondary.pattens.MajortickMarkType!=TickMarkType.None)
				{
					int i = 0;
					while(xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MajorUnit<=xAxisSecondary.scale.Maximum+D_Value)
					{
						//求得坐标
						temp1.x = temp2.x =0;
						// Tick offsets here are vertical: Inside points up by +size and Outside
						// points down. The anchor temp5 is the converted tick value at height
						// axisY.
						temp4.x = temp5.x = GetXPrimaryValue(xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MajorUnit);
						temp5.y = axisY;
						switch(xAxisSecondary.pattens.MajortickMarkType)
						{
							case TickMarkType.Inside:
								temp1.y = 0;
								temp2.y = option.majorTickSize;break;
							case TickMarkType.Outside:
								temp1.y = 0;
								temp2.y = -option.majorTickSize;break;
							case TickMarkType.Cross:
								temp1.y = -option.majorTickSize;
								temp2.y = option.majorTickSize;break;
							default:break;
						}
						// The same stepping and tolerance as the Y axis apply, but the values step
						// over the secondary X scale.
						NoScaleLineDraw entityAxisMaj = new NoScaleLineDraw(temp1, temp2, temp5);
						LineSetting(ref entityAxisMaj, xAxisSecondary.pattens.Line);
						entityXAxisSecondary.Add(entityAxisMaj);
						i++;
					}
				}

				//（3）次刻度
				if(xAxisSecondary.pattens.MinortickMarkType!=TickMarkType.None)
				{
					int i = 0;
					while(xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MinorUnit<=xAxisSecondary.scale.Maximum+D_Value)
					{
						//求得坐标
						temp1.x = temp2.x = 0;
						temp4.x = temp5.x = GetXPrimaryValue(xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MinorUnit);
						temp5.y = axisY;
						switch(xAxisSecondary.pattens.MinortickMarkType)
						{
							case TickMarkType.Inside:
								temp1.y = 0;
								temp2.y = option.minorTickSize;break;
							case TickMarkType.Outside:
								temp1.y = 0;
								temp2.y = -option.minorTickSize;break;
							case TickMarkType.Cross:
								temp1.y = -option.minorTickSize;
								temp2.y = option.minorTickSize;break;
							default:break;
						}
						NoScaleLineDraw entityAxisMin = new NoScaleLineDraw(temp1, temp2, temp5);
						LineSetting(ref entityAxisMin, xAxisSecondary.pattens.Line);
						entityXAxisSecondary.Add(entityAxisMin);
						i++;
					}
				}
			}

			//（4）刻度单位
			if((xAxisSecondary.secondaryShowType==AxisShowType.Show || (xAxisSecondary.secondaryShowType==AxisShowType.AutoHide && xAxisPrimary.isShow)) 
				&& !( xAxisSecondary.isSecondaryPrivateRange==false && xAxisSecondary.secondaryShowType==AxisShowType.AutoHide && 
					(xAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.High || xAxisPrimary.titleLocationType==TickMarkLabelType.High)))
			{
				// Labels and title share the same visibility test as the line. They are also
				// suppressed on the AutoHide top-of-plot path if the primary X axis already puts
				// its labels or title at High.
				if(xAxisSecondary.pattens.TickMarkLabels!=TickMarkLabelType.None)
				{
					//获得字体
					BaseFontFormat entityAxisFont = xAxisSecondary.font.GetBaseFontFormat();
					//显示刻度单位
					int i = 0;
					while(xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MajorUnit<=xAxisSecondary.scale.Maximum+D_Value)
					{
						//设置实体左下角坐标
						double tempValue = xAxisSecondary.scale.Minimum+i*xAxisSecondary.scale.MajorUnit;
						temp4.x = GetXPrimaryValue(tempValue);
						temp5.x = temp1.x = temp2.x = 0;
						string str;//要显示的字符串
				
						if(option.numberMax>xAxisSecondary.scale.MajorUnit && (1/Math.Pow(10, xAxisSecondary.decinalPlaces))<=xAxisSecondary.scale.MajorUnit)
							str = DoubleToString.NumberExpression(tempValue, xAxisSecondary.decinalPlaces);
						else
							str = DoubleToString.ScientificExpression(tempValue, xAxisSecondary.decinalPlaces);

						SizeF size = StringUtil.GetSize(str, xAxisSecondary.font);
						// On the AutoHide top-of-plot path, labels always go above the primary Y
						// maximum, whatever TickMarkLabels says.
						if(xAxisSecondary.secondaryShowType == AxisShowType.AutoHide && xAxisSecondary.isSecondaryPrivateRange==false)
						{
							temp4.y = yAxisPrimary.scale.Maximum;
							temp5.y = option.majorTickSize+size.Height/2;
						}
						else
						{
							double tempValue2 = 0.0;
							// High and Low use the secondary Y ends when that axis is shown, and
							// the primary Y ends otherwise, converted like axisY. Labels clear the
							// tick by half their height, above for High and below otherwise.
							switch(xAxisSecondary.pattens.TickMarkLabels)
							{
								case TickMarkLabelType.High:
									tempValue2 = yAxisSecondary.isShow ? yAxisSecondary.scale.Maximum : yAxisPrimary.scale.Maximum;
									temp4.y = GetYPrimaryValue(tempValue2);
									temp5.y = option.majorTickSize+size.Height/2;
									break;
								case TickMarkLabelType.Low:
									tempValue2 = yAxisSecondary.isShow ? yAxisSecondary.scale.Minimum : yAxisPrimary.scale.Minimum;
									temp4.y = GetYPrimaryValue(tempValue2);
									temp5.y = -option.majorTickSize-size.Height/2;
									break;
								case TickMarkLabelType.NextToAxis:
									temp4.y = axisY;
									temp5.y = -option.majorTickSize-size.Height/2;
									break;
								default:break;
							}
						}

						NoScaleTextDraw entityAxisLab = new NoScaleTextDraw(str, temp5, temp4, 0, entityAxisFont);
						entityAxisLab.FontColor = xAxisSecondary.font.Color;
						entityXAxisSecondary.Add(entityAxisLab);
						i++;
					}
				}
				//（5）标题
				if(xAxisSecondary.titleLocationType!=TickMarkLabelType.None)
				{
					//求得标题的尺寸信息
					SizeF titleSize = StringUtil.GetSize(xAxisSecondary.title, xAxisSecondary.titleFont);
					// The height of the Maximum's ToString, measured in the label font, stands in
					// for the height of a tick label row.
					SizeF tempSize = StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(), xAxisSecondary.font);
					//获得字体
					BaseFontFormat titleFont = xAxisSecondary.titleFont.GetBaseFontFormat();
			
					//设置实体左下角坐标
					temp4.x = GetXPrimaryValue((xAxisSecondary.scale.Maximum+xAxisSecondary.scale.Minimum)/2);
					temp5.x = temp1.x = temp2.x = 0;
					// On the top-of-plot path, the title is lifted by an extra label height
					// whenever any labels are drawn.
					if(xAxisSecondary.secondaryShowType == AxisShowType.AutoHide && xAxisSecondary.isSecondaryPrivateRange==false)
					{
						temp4.y = yAxisPrimary.scale.Maximum;
						temp5.y = option.majorTickSize+titleSize.Height/2;
						if(xAxisSecondary.pattens.TickMarkLabels!=TickMarkLabelType.None)
							temp5.y += tempSize.Height;
					}
					else
					{
						double tempValue2 = 0.0;
						// This mirrors the label placement. The title moves one more label height
						// outward when labels sit on the same side.
						switch(xAxisSecondary.titleLocationType)
						{
							case TickMarkLabelType.High:
								tempValue2 = yAxisSecondary.isShow ? yAxisSecondary.scale.Maximum : yAxisPrimary.scale.Maximum;
								temp4.y = GetYPrimaryValue(tempValue2);
								temp5.y = option.majorTickSize+titleSize.Height/2;
								if(xAxisSecondary.pattens.TickMarkLabels==TickMarkLabelType.High)
									temp5.y += tempSize.Height;
								break;
							case TickMarkLabelType.Low:
								tempValue2 = yAxisSecondary.isShow ? yAxisSecondary.scale.Minimum : yAxisPrimary.scale.Minimum;
								temp4.y = GetYPrimaryValue(tempValue2);
								temp5.y = -option.majorTickSize-titleSize.Height/2;
								if(xAxisSecondary.pattens.TickMarkLabels==TickMarkLabelType.Low)
									temp5.y -= tempSize.Height;
								//如果是越界情况，即标签显示区域不够
								if(xAxisSecondary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)
								{
									// This is the vertical version of the Y-axis overflow check.
									// Example: Y minimum 0, axisY 0.2, ScaleY 40 and label height
									// 14 give -8+14=6, so the title drops 6. With axisY 0.5 the
									// result is -20+14=-6, so it stays put.
									double crossValue = (yAxisPrimary.scale.Minimum-axisY)*drawPlane.ScaleY+tempSize.Height;		//这个轴交于Y主轴的长度
									//如果该轴交于Y主轴的点小标签第0个
									if(crossValue>0)
										temp5.y -= crossValue;
								}
								break;
							case TickMarkLabelType.NextToAxis:
								temp4.y = axisY;
								temp5.y = -option.majorTickSize-titleSize.Height/2;
								if(xAxisSecondary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)
									temp5.y -= tempSize.Height;
								break;
							default:break;
						}
					}

					// Unlike the Y-axis title, this title is drawn unrotated, at angle 0.
					NoScaleTextDraw entityTitle = new NoScaleTextDraw(xAxisSecondary.title, temp5, temp4, 0, titleFont);
					entityTitle.FontColor = xAxisSecondary.titleFont.Color;
					entityXAxisSecondary.Add(entityTitle);
				}
			}

			// ReSetting also runs when the axis is visible but its line and labels were
			// suppressed.
			drawPlane.ReSetting();
		}

	}
}
