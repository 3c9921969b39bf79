/*
 * Builds the drawable entity lists for the secondary Y axis, the data series and the assist
 * objects. Each of the three methods clears its own list and returns early when there is nothing
 * to draw. Otherwise it maps values into primary-axis coordinates through GetXPrimaryValue and
 * GetYPrimaryValue, then adds line, path, marker and text draw objects. Tick marks and labels use
 * the NoScale draw types, which take an anchor point in axis coordinates plus offsets sized from
 * option tick sizes and measured text. Each method calls drawPlane.ReSetting() before returning,
 * on the early-exit path as well.
 */
using System;
using System.Drawing;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;
namespace NORBEVIA.CDS.PlaneDraw
{
//차트 그리기
public partial class Chart
{
	//------------------------------------------------------------//
	//--	Private
	//------------------------------------------------------------//
	//----------//
	//--	그리는 함수
	//----------//
	////Y축2 객체 설정
	void SetEntityYAxisSecondary()
	{
		// Cleared first so that a hidden axis, or a setting that now skips drawing, leaves no
		// entities from an earlier build.
		this.entityYAxisSecondary.Clear();

		// A hidden secondary axis leaves the list empty, but the plane is still reset, as at the
		// normal end of the method.
		if (this.yAxisSecondary.isShow == false)
		{
			this.drawPlane.ReSetting();
			return;
		}
		
		/*------------*/
		//선 그리기
		/*------------*/
		LineDraw					line;
		NoScaleLineDraw				nsLine;
		string						strTemp;
		Point2D						lineFirst = new Point2D(0.0, 0.0);
		Point2D						lineSecond = new Point2D(0.0, 0.0);
		Point2D						changeFirst = new Point2D(0.0, 0.0);
		Point2D						changeSecond = new Point2D(0.0, 0.0);
		Point2D						tickMarkAt = new Point2D(0.0, 0.0);
		// Tolerance added to Maximum in every tick loop, so a floating-point sum landing just
		// above the maximum still gets its tick; e.g. Minimum 0, MajorUnit 0.1, Maximum 0.3 gives
		// 3*0.1 = 0.30000000000000004, which stays within 0.3 + 1e-9.
		double						zeroCheck = this.yAxisSecondary.scale.MajorUnit * 0.00000001;
		double						crossesSecondaryXAxisAt = 0.0;
		// When the secondary Y axis has no range of its own and is AutoHide, its vertical line
		// sits at the primary X maximum; otherwise the crossing is computed from the secondary X
		// axis crossing settings.
		if (!this.yAxisSecondary.isSecondaryPrivateRange && this.yAxisSecondary.secondaryShowType == AxisShowType.AutoHide)
		{
			crossesSecondaryXAxisAt = this.xAxisPrimary.scale.Maximum;
		}
		else
		{
			double		yAxisSecondaryCrossAt = 0.0;
			// The secondary X range is used when that axis is shown; otherwise the primary X range
			// is passed with the secondary X crossing type and value.
			if (this.xAxisSecondary.isShow)
				yAxisSecondaryCrossAt = this.yAxisSecondary.scale.GetCrossesAt( this.xAxisSecondary.scale.AxisCrossesAtType, this.xAxisSecondary.scale.Maximum, this.xAxisSecondary.scale.Minimum, this.xAxisSecondary.scale.CrossesAt );
			else
				yAxisSecondaryCrossAt = this.yAxisSecondary.scale.GetCrossesAt( this.xAxisSecondary.scale.AxisCrossesAtType, this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum, this.xAxisSecondary.scale.CrossesAt );
			// The crossing value is passed through GetXPrimaryValue so it lands in the primary X
			// coordinates that every entity here is drawn in.
			crossesSecondaryXAxisAt = this.GetXPrimaryValue( yAxisSecondaryCrossAt );
		}
			
		// The axis line and ticks are drawn whenever secondaryShowType is Show. Otherwise they are
		// skipped when the type is Hide or the primary Y axis is visible, except in the
		// shared-range AutoHide case where the primary X maximum lies above CrossesAt_Revise,
		// which keeps them.
		if (!(this.yAxisSecondary.secondaryShowType != AxisShowType.Show && (this.yAxisSecondary.secondaryShowType == AxisShowType.Hide || this.yAxisPrimary.isShow) && (!(this.yAxisSecondary.isSecondaryPrivateRange == false && this.yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) || this.xAxisPrimary.scale.Maximum <= this.xAxisPrimary.scale.CrossesAt_Revise)))
		{
			// The line runs at the crossing X from the secondary maximum down to the secondary
			// minimum, both mapped into primary Y.
			lineFirst.SetValue( crossesSecondaryXAxisAt, this.GetYPrimaryValue(this.yAxisSecondary.scale.Maximum) );
			lineSecond.SetValue( crossesSecondaryXAxisAt, this.GetYPrimaryValue(this.yAxisSecondary.scale.Minimum) );
			line = new LineDraw(lineFirst, lineSecond);
			this.LineSetting(ref line, this.yAxisSecondary.pattens.Line);
			this.entityYAxisSecondary.Add(line);
			
			if (this.yAxisSecondary.pattens.MajortickMarkType != TickMarkType.None)
			{
				// Each tick value is computed as Minimum + i * MajorUnit rather than by repeated
				// addition; e.g. Minimum 0, Maximum 10, MajorUnit 2 gives six ticks at 0, 2, 4, 6,
				// 8 and 10.
				for (int i = 0; this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MajorUnit <= this.yAxisSecondary.scale.Maximum + zeroCheck; i++)
				{
					// The offsets only move along X, so every tick is a horizontal stroke through
					// its anchor on the axis line.
					changeFirst.y = changeSecond.y = 0.0;
					tickMarkAt.y = this.GetYPrimaryValue(this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MajorUnit);
					tickMarkAt.x = crossesSecondaryXAxisAt;
					
					switch (this.yAxisSecondary.pattens.MajortickMarkType)
					{
						// Inside runs from the anchor to +majorTickSize, Outside from the anchor
						// to -majorTickSize, and Cross spans both sides.
						case TickMarkType.Inside:
							changeFirst.x = 0.00;
							changeSecond.x = this.option.majorTickSize;
							break;
						case TickMarkType.Outside:
							changeFirst.x = 0.00;
							changeSecond.x = -this.option.majorTickSize;
							break;
						case TickMarkType.Cross:
							changeFirst.x = -this.option.majorTickSize;
							changeSecond.x = this.option.majorTickSize;
							break;
					}
					
					nsLine = new NoScaleLineDraw(changeFirst, changeSecond, tickMarkAt);
					this.LineSetting(ref nsLine, this.yAxisSecondary.pattens.Line);
					this.entityYAxisSecondary.Add(nsLine);
				}
			}
			if (this.yAxisSecondary.pattens.MinortickMarkType != TickMarkType.None)
			{
				// Minor ticks also start at Minimum, so where MajorUnit is a multiple of MinorUnit
				// they fall on the major tick positions too.
				for (int i = 0; this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MinorUnit <= this.yAxisSecondary.scale.Maximum + zeroCheck; i++)
				{
					changeFirst.y = changeSecond.y = 0.0;
					tickMarkAt.y = this.GetYPrimaryValue(this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MinorUnit);
					tickMarkAt.x = crossesSecondaryXAxisAt;
					
					switch (this.yAxisSecondary.pattens.MinortickMarkType)
					{
						case TickMarkType.Inside:
							changeFirst.x = 0.00;
							changeSecond.x = this.option.minorTickSize;
							break;
						case TickMarkType.Outside:
							changeFirst.x = 0.00;
							changeSecond.x = -this.option.minorTickSize;
							break;
						case TickMarkType.Cross:
							changeFirst.x = -this.option.minorTickSize;
							changeSecond.x = this.option.minorTickSize;
							break;
					}
					
					nsLine = new NoScaleLineDraw(changeFirst, changeSecond, tickMarkAt);
					this.LineSetting(ref nsLine, this.yAxisSecondary.pattens.Line);
					this.entityYAxisSecondary.Add(nsLine);
				}
			}
		}
		
		/*------------*/
		//count and title
		/*------------*/
		NoScaleTextDraw				text;
		SizeF						titleSize;
		double						scaleInterval;
		string						max = null;
		string						min = null;
		string						changeMax = null;
		string						changeMin = null;
		double						changeStringMax = 0.0;
		BaseFontFormat				font;
		double						fontLocationValue;
		// The same visibility rule as the axis line, except that the kept shared-range AutoHide
		// case here is when the primary Y labels or title are placed High.
		if (!(this.yAxisSecondary.secondaryShowType != AxisShowType.Show && (this.yAxisSecondary.secondaryShowType == AxisShowType.Hide || this.yAxisPrimary.isShow) && (!(this.yAxisSecondary.isSecondaryPrivateRange == false && this.yAxisSecondary.secondaryShowType == AxisShowType.AutoHide) || this.yAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High || this.yAxisPrimary.titleLocationType == TickMarkLabelType.High)))
		{
			if (this.yAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None)
			{
				// Font converted once for all tick labels in the loop below.
				font = this.yAxisSecondary.font.GetBaseFontFormat();

				//count
				for (int i = 0; this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MajorUnit <= this.yAxisSecondary.scale.Maximum + zeroCheck; i++)
				{
					fontLocationValue = this.yAxisSecondary.scale.Minimum + i * this.yAxisSecondary.scale.MajorUnit;
					tickMarkAt.y = this.GetYPrimaryValue(fontLocationValue);
					changeFirst.y = 0.0;
					
					// Labels are plain numbers only while MajorUnit is below numberMax and at
					// least 10^-decinalPlaces; e.g. with 2 decimal places the lower bound is 0.01,
					// so a MajorUnit of 0.005 switches every label to scientific form.
					if (this.option.numberMax > this.yAxisSecondary.scale.MajorUnit && 1 / Math.Pow(10, this.yAxisSecondary.decinalPlaces) <= this.yAxisSecondary.scale.MajorUnit)
						strTemp = DoubleToString.NumberExpression( fontLocationValue, this.yAxisSecondary.decinalPlaces );
					else
						strTemp = DoubleToString.ScientificExpression( fontLocationValue, this.yAxisSecondary.decinalPlaces );

					titleSize = StringUtil.GetSize(strTemp, this.yAxisSecondary.font);
					// In the shared-range AutoHide case the labels are pinned to the primary X
					// maximum, pushed out by the tick size plus half the label width.
					if (this.yAxisSecondary.secondaryShowType == AxisShowType.AutoHide && !this.yAxisSecondary.isSecondaryPrivateRange)
					{
						tickMarkAt.x = this.xAxisPrimary.scale.Maximum;
						changeFirst.x = this.option.majorTickSize + titleSize.Width / 2.0;
					}
					else
					{
						// fontLocationValue held the tick value, already used for the anchor Y and
						// the label string, and is reused here for the X position.
						fontLocationValue = 0.0;
						switch (this.yAxisSecondary.pattens.TickMarkLabels)
						{
							case TickMarkLabelType.High:
								// High places labels at the secondary X maximum when that axis is
								// shown, else at the primary X maximum, always mapped through
								// GetXPrimaryValue.
								fontLocationValue = this.xAxisSecondary.isShow ? this.xAxisSecondary.scale.Maximum : this.xAxisPrimary.scale.Maximum;
								tickMarkAt.x = this.GetXPrimaryValue(fontLocationValue);
								changeFirst.x = this.option.majorTickSize + titleSize.Width / 2.0;
								break;
							case TickMarkLabelType.Low:
								fontLocationValue = this.xAxisSecondary.isShow ? this.xAxisSecondary.scale.Minimum : this.xAxisPrimary.scale.Minimum;
								tickMarkAt.x = this.GetXPrimaryValue(fontLocationValue);
								changeFirst.x = -this.option.majorTickSize - titleSize.Width / 2.0;
								break;
							// NextToAxis anchors labels on the axis line itself and offsets them
							// toward negative X.
							case TickMarkLabelType.NextToAxis:
								tickMarkAt.x = crossesSecondaryXAxisAt;
								changeFirst.x = -this.option.majorTickSize - titleSize.Width / 2.0;
								break;
						}
					}

					text = new NoScaleTextDraw(strTemp, changeFirst, tickMarkAt, 0.0f, font);
					text.FontColor = this.yAxisSecondary.font.Color;
					this.entityYAxisSecondary.Add(text);
				}
			}
				
			if (this.yAxisSecondary.titleLocationType != TickMarkLabelType.None)
			{
				// The title is drawn rotated 90 degrees, so its Height, not Width, is what takes
				// up horizontal space in the offsets below.
				titleSize = StringUtil.GetSize(this.yAxisSecondary.title, this.yAxisSecondary.titleFont);
				scaleInterval = this.yAxisSecondary.scale.MajorUnit;
				string		interval = scaleInterval.ToString();

				// This format test uses option.numberMin as its lower bound, unlike the per-label
				// test above, which uses 10^-decinalPlaces.
				if (this.option.numberMax > this.yAxisSecondary.scale.MajorUnit && this.option.numberMin <= this.yAxisSecondary.scale.MajorUnit)
				{
					max = DoubleToString.NumberExpression( this.yAxisSecondary.scale.Maximum, this.yAxisSecondary.decinalPlaces );
					min = DoubleToString.NumberExpression( this.yAxisSecondary.scale.Minimum, this.yAxisSecondary.decinalPlaces );
				}
				else
				{	
					max = DoubleToString.ScientificExpression( this.yAxisSecondary.scale.Maximum, this.yAxisSecondary.decinalPlaces );
					min = DoubleToString.ScientificExpression( this.yAxisSecondary.scale.Minimum, this.yAxisSecondary.decinalPlaces );
				}
					
				// The longer of the interval text and each end label is chosen by character count,
				// then measured; changeStringMax is the wider of the two widths and stands in for
				// the label column width.
				changeMax = interval.Length > max.Length ? interval : max;
				changeMin = interval.Length > min.Length ? interval : min;
				changeStringMax = Math.Max(StringUtil.GetSize(changeMax, this.yAxisSecondary.font).Width, StringUtil.GetSize(changeMin, this.yAxisSecondary.font).Width);
				
				font = this.yAxisSecondary.titleFont.GetBaseFontFormat();
				// The title is centered on the midpoint of the secondary range; e.g. Minimum 0,
				// Maximum 100 puts it at 50, mapped into primary Y.
				tickMarkAt.y = this.GetYPrimaryValue( (this.yAxisSecondary.scale.Maximum + this.yAxisSecondary.scale.Minimum) / 2);
				changeFirst.y = 0.0;
				
				if (this.yAxisSecondary.secondaryShowType == AxisShowType.AutoHide && !this.yAxisSecondary.isSecondaryPrivateRange)
				{
					tickMarkAt.x = this.xAxisPrimary.scale.Maximum;
					changeFirst.x = this.option.majorTickSize + titleSize.Height / 2.0;
				}
				else
				{
					fontLocationValue = 0.0;
					switch (this.yAxisSecondary.titleLocationType)
					{
						case TickMarkLabelType.High:
							fontLocationValue = this.xAxisSecondary.isShow ? this.xAxisSecondary.scale.Maximum : this.xAxisPrimary.scale.Maximum;
							tickMarkAt.x = this.GetXPrimaryValue(fontLocationValue);
							changeFirst.x = this.option.majorTickSize + titleSize.Height / 2.0;
							// When labels are also High, the title moves out by the label width so
							// the two do not overlap.
							if (this.yAxisSecondary.pattens.TickMarkLabels == TickMarkLabelType.High)
								changeFirst.x += changeStringMax;
							break;
						case TickMarkLabelType.Low:
							fontLocationValue = this.xAxisSecondary.isShow ? this.xAxisSecondary.scale.Minimum : this.xAxisPrimary.scale.Minimum;
							tickMarkAt.x = this.GetXPrimaryValue(fontLocationValue);
							changeFirst.x = -this.option.majorTickSize - titleSize.Height / 2.0;
							if (this.yAxisSecondary.pattens.TickMarkLabels == TickMarkLabelType.Low)
								changeFirst.x -= changeStringMax;
							// With labels next to the axis, the title only moves by how far they
							// overhang the low edge; e.g. primary X minimum 0, crossing 2, ScaleX
							// 10, label width 30 gives -20 + 30 = 10, a 10-unit shift, while a
							// crossing of 5 gives -20 and no shift.
							if (this.yAxisSecondary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
							{
								double		crossValue = (this.xAxisPrimary.scale.Minimum - crossesSecondaryXAxisAt) * this.drawPlane.ScaleX + changeStringMax;
								if ( crossValue > 0 )
									changeFirst.x -= crossValue;
							}
							break;
						case TickMarkLabelType.NextToAxis:
							tickMarkAt.x = crossesSecondaryXAxisAt;
							changeFirst.x = -this.option.majorTickSize - titleSize.Height / 2.0;
							if (this.yAxisSecondary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
								changeFirst.x -= changeStringMax;
							break;
					}
				}
				
				text = new NoScaleTextDraw(this.yAxisSecondary.title, changeFirst, tickMarkAt, 90.0f, font);
				text.FontColor = this.yAxisSecondary.titleFont.Color;
				this.entityYAxisSecondary.Add(text);
			}
		}
		// Reset after the list is rebuilt, matching the early-exit path.
		this.drawPlane.ReSetting();
	}
	
	////series 객체 설정
	void SetEntitySeries()
	{
		// Line/marker groups and fill groups go into separate lists, so both are cleared together.
		this.entitySeries.Clear();
		this.entityFillSeries.Clear();

		if (this.series == null || this.series.Count <= 0)
		{
			this.drawPlane.ReSetting();
			return;
		}

		GroupDraw				group;
		GroupDraw				fillGroup;
		DataSeries				ds;
		for (int i = 0; i < this.series.Count; i++)
		{
			// An exact type comparison, so objects of types derived from DataSeries are skipped
			// along with everything else.
			if (this.series[i].GetType() == typeof(DataSeries))
			{
				ds = (DataSeries)this.series[i];
				// Only the two XY scatter types build entities; any other chart type adds nothing
				// to either list.
				switch (ds.chartType)
				{
					case ChartType.XY_Scatter_Lines:
					case ChartType.XY_Scatter_Curves:
						group = new GroupDraw();
						fillGroup = new GroupDraw();
						if (ds.formatDataSeries.Line.ViewType != PatternViewType.None && ds.xValues.Count > 0 && ds.yValues.Count > 0)
						{
							Pathline				pathline = new Pathline();
							double					x, y;
							// Points are paired by index up to the shorter list; e.g. 5 X values
							// and 3 Y values give a 3-vertex path.
							int						count = Math.Min(ds.xValues.Count, ds.yValues.Count);
							for (int j = 0; j < count; j++)
							{
								// Values bound to a secondary axis are converted into primary
								// coordinates; primary values are used as they are.
								if (ds.useXAxis == UseAxis.Primary)
									x = (double)ds.xValues[j];
								else
									x = this.GetXPrimaryValue((double)ds.xValues[j]);
								if (ds.useYAxis == UseAxis.Primary)
									y = (double)ds.yValues[j];
								else
									y = this.GetYPrimaryValue((double)ds.yValues[j]);
								pathline.AddVertex( new Point2D(x, y) );
							}
							// Curves use the same vertices as Lines and differ only in the path
							// type.
							if (ds.chartType == ChartType.XY_Scatter_Curves)
								pathline.Type = PathType.Curve;
							PathLineDraw			lineDraw = new PathLineDraw(pathline);
							this.LineSetting( ref lineDraw, ds.formatDataSeries.Line );
							group.Add(lineDraw);
							if (ds.formatDataSeries.FillCheck)
							{
								// The fill is a clone of the line path with its stroke removed, so
								// the line entity keeps its own settings.
								PathLineDraw			fillDraw = (PathLineDraw)lineDraw.Clone();
								fillDraw.NoLine();
								fillDraw.Fill(ds.formatDataSeries.FillColor);
								fillGroup.Add(fillDraw);
							}
						}
						// Markers are tested separately from the line, so they are drawn even when
						// the line pattern is None.
						if (ds.formatDataSeries.Marker.ViewType != PatternViewType.None && ds.xValues.Count > 0 && ds.yValues.Count > 0)
						{
							double					x, y;
							int						count = Math.Min(ds.xValues.Count, ds.yValues.Count);
							NoScaleMarkerDraw		marking;
							for (int j = 0; j < count; j++)
							{
								if (ds.useXAxis == UseAxis.Primary)
									x = (double)ds.xValues[j];
								else
									x = this.GetXPrimaryValue((double)ds.xValues[j]);
								if (ds.useYAxis == UseAxis.Primary)
									y = (double)ds.yValues[j];
								else
									y = this.GetYPrimaryValue((double)ds.yValues[j]);
								marking = new NoScaleMarkerDraw( new Point2D(x, y) );
								this.MarkerSetting( ref marking, ds.formatDataSeries.Marker );
								marking.Fill();
								group.Add(marking);
							}
						}
						// Both groups are added for every scatter series, even when empty, so
						// entitySeries and entityFillSeries stay index-aligned with each other.
						this.entitySeries.Add(group);
						this.entityFillSeries.Add(fillGroup);
						break;
				}
			}
		}

		this.drawPlane.ReSetting();
	}
	
	////assist 객체 설정
	void SetEntityAssist()
	{
		// Cleared first so removed or hidden assists leave nothing behind.
		this.entityAssist.Clear();

		if (this.assist == null || this.assist.Count <= 0)
		{
			this.drawPlane.ReSetting();
			return;
		}

		GroupDraw					group;
		ChartAssistData				cad;
		for (int i = 0; i < this.assist.Count; i++)
		{
			// Exact type comparison, as for series, so derived types are skipped.
			if (this.assist[i].GetType() == typeof(ChartAssistData))
			{
				cad = (ChartAssistData)this.assist[i];
				// A new group is made per item but added only when something is drawn into it, so
				// skipped assists leave no empty groups.
				group = new GroupDraw();
				switch (cad.assistType)
				{
					case ChartAssistType.Polyline:
						// Polylines map points the same way as scatter series, but with no curve
						// type and no fill.
						if (cad.line.ViewType != PatternViewType.None && cad.xValues.Count > 0 && cad.yValues.Count > 0)
						{
							Pathline				pathline = new Pathline();
							double					x, y;
							int						count = Math.Min(cad.xValues.Count, cad.yValues.Count);
							for (int j = 0; j < count; j++)
							{
								if (cad.useXAxis == UseAxis.Primary)
									x = (double)cad.xValues[j];
								else
									x = this.GetXPrimaryValue((double)cad.xValues[j]);
								if (cad.useYAxis == UseAxis.Primary)
									y = (double)cad.yValues[j];
								else
									y = this.GetYPrimaryValue((double)cad.yValues[j]);
								pathline.AddVertex( new Point2D(x, y) );
							}
							PathLineDraw			lineDraw = new PathLineDraw(pathline);
							this.LineSetting( ref lineDraw, cad.line );
							group.Add(lineDraw);
							this.entityAssist.Add(group);
						}
						break;
					case ChartAssistType.XValueLine:
						if (cad.line.ViewType != PatternViewType.None && cad.xValues.Count > 0)
						{
							// Only the first X value is used.
							double					x = (double)cad.xValues[0];
							LineDraw				lineDraw;
							// On the primary axis, or when the secondary X axis is hidden, the
							// line spans the full primary Y range at the raw X. Otherwise X is
							// converted, and the span follows the secondary Y range when that axis
							// is shown.
							if (cad.useXAxis == UseAxis.Primary || !this.xAxisSecondary.isShow)
							{
								lineDraw = new LineDraw(x, this.yAxisPrimary.scale.Maximum, x, this.yAxisPrimary.scale.Minimum);
							}
							else
							{
								double				maximum = this.yAxisSecondary.isShow ? this.GetYPrimaryValue(this.yAxisSecondary.scale.Maximum) : this.yAxisPrimary.scale.Maximum;
								double				minimum = this.yAxisSecondary.isShow ? this.GetYPrimaryValue(this.yAxisSecondary.scale.Minimum) : this.yAxisPrimary.scale.Minimum;
								lineDraw = new LineDraw(this.GetXPrimaryValue(x), maximum, this.GetXPrimaryValue(x), minimum);
							}
							this.LineSetting( ref lineDraw, cad.line );
							group.Add(lineDraw);
							this.entityAssist.Add(group);
						}
						break;
					case ChartAssistType.YValueLine:
						if (cad.line.ViewType != PatternViewType.None && cad.yValues.Count > 0)
						{
							double					y = (double)cad.yValues[0];
							LineDraw				lineDraw;
							// Mirrors the vertical case: the span follows the primary X range, or
							// the secondary X range when the value is on a shown secondary Y axis.
							if (cad.useYAxis == UseAxis.Primary || !this.yAxisSecondary.isShow)
							{
								lineDraw = new LineDraw(this.xAxisPrimary.scale.Maximum, y, this.xAxisPrimary.scale.Minimum, y);
							}
							else
							{
								double				maximum = this.xAxisSecondary.isShow ? this.GetXPrimaryValue(this.xAxisSecondary.scale.Maximum) : this.xAxisPrimary.scale.Maximum;
								double				minimum = this.xAxisSecondary.isShow ? this.GetXPrimaryValue(this.xAxisSecondary.scale.Minimum) : this.xAxisPrimary.scale.Minimum;
								lineDraw = new LineDraw(maximum, this.GetYPrimaryValue(y), minimum, this.GetYPrimaryValue(y));
							}
							this.LineSetting( ref lineDraw, cad.line );
							group.Add(lineDraw);
							this.entityAssist.Add(group);
						}
						break;
					case ChartAssistType.Text:
					case ChartAssistType.Text_Xmax:
					case ChartAssistType.Text_Xmin:
					case ChartAssistType.Text_Ymax:
					case ChartAssistType.Text_Ymin:
						// Text needs a non-empty name and a positive font size, plus an X value
						// unless the type pins X to an axis end, and a Y value unless it pins Y;
						// e.g. Text_Xmax with one Y value and no X values is drawn at the X
						// maximum.
						if (cad.name != "" && cad.font.Size > 0 &&
							((cad.assistType == ChartAssistType.Text_Xmax || cad.assistType == ChartAssistType.Text_Xmin || cad.xValues.Count > 0) && 
							 (cad.assistType == ChartAssistType.Text_Ymax || cad.assistType == ChartAssistType.Text_Ymin || cad.yValues.Count > 0)))
						{
							SizeF					size = StringUtil.GetSize( cad.name, cad.font );
							Point2D					changeValue = new Point2D(0.0, 0.0);
							Point2D					textAt = new Point2D(0.0, 0.0);
							// Xmax and Xmin pin the text to an end of the X axis; any other type
							// uses the first X value, mapped into primary coordinates when it
							// belongs to a shown secondary X axis.
							if (cad.useXAxis == UseAxis.Primary || !this.xAxisSecondary.isShow)
							{
								if (cad.assistType == ChartAssistType.Text_Xmax)
									textAt.x = this.xAxisPrimary.scale.Maximum;
								else if (cad.assistType == ChartAssistType.Text_Xmin)
									textAt.x = this.xAxisPrimary.scale.Minimum;
								else
									textAt.x = (double)cad.xValues[0];
							}
							else
							{
								if (cad.assistType == ChartAssistType.Text_Xmax)
									textAt.x = this.GetXPrimaryValue(this.xAxisSecondary.scale.Maximum);
								else if (cad.assistType == ChartAssistType.Text_Xmin)
									textAt.x = this.GetXPrimaryValue(this.xAxisSecondary.scale.Minimum);
								else
									textAt.x = this.GetXPrimaryValue((double)cad.xValues[0]);
							}
							if (cad.useYAxis == UseAxis.Primary || !this.yAxisSecondary.isShow)
							{
								if (cad.assistType == ChartAssistType.Text_Ymax)
									textAt.y = this.yAxisPrimary.scale.Maximum;
								else if (cad.assistType == ChartAssistType.Text_Ymin)
									textAt.y = this.yAxisPrimary.scale.Minimum;
								else
									textAt.y = (double)cad.yValues[0];
							}
							else
							{
								if (cad.assistType == ChartAssistType.Text_Ymax)
									textAt.y = this.GetYPrimaryValue(this.yAxisSecondary.scale.Maximum);
								else if (cad.assistType == ChartAssistType.Text_Ymin)
									textAt.y = this.GetYPrimaryValue(this.yAxisSecondary.scale.Minimum);
								else
									textAt.y = this.GetYPrimaryValue((double)cad.yValues[0]);
							}

							// The offsets move the text by half its size so the chosen side or
							// corner sits at the anchor; e.g. a 40x10 label at BottomLeft gets
							// (-20, -5). The default case covers every other location type,
							// centering the text and raising it by half its height.
							switch (cad.locationType)
							{
								case TitleLocationType.BottomCenter:
									changeValue.x = 0.0;
									changeValue.y = -size.Height / 2.0;
									break;
								case TitleLocationType.BottomLeft:
									changeValue.x = -size.Width / 2.0;
									changeValue.y = -size.Height / 2.0;
									break;
								case TitleLocationType.BottomRight:
									changeValue.x = size.Width / 2.0;
									changeValue.y = -size.Height / 2.0;
									break;
								case TitleLocationType.TopLeft:
									changeValue.x = -size.Width / 2.0;
									changeValue.y = size.Height / 2.0;
									break;
								case TitleLocationType.TopRight:
									changeValue.x = size.Width / 2.0;
									changeValue.y = size.Height / 2.0;
									break;
								default:
									changeValue.x = 0.0;
									changeValue.y = size.Height / 2.0;
									break;
							}

							BaseFontFormat			font = cad.font.GetBaseFontFormat();
							NoScaleTextDraw			text = new NoScaleTextDraw(cad.name, changeValue, textAt, 0.0f, font);
							text.FontColor = cad.font.Color;
							group.Add(text);
							this.entityAssist.Add(group);
						}
						break;
				}
			}
		}
		
		// Reset after rebuilding, as on the early-exit path.
		this.drawPlane.ReSetting();
	}
} 
}
