/*
 * Exposes the secondary Y axis scale and display settings as chart properties, and builds the
 * drawing entities for the plot area with the chart title, the grid lines and the primary X axis.
 * Each setter does nothing unless the value really changes. It stores the new value, and only when
 * checkRenew is set does it recompute the secondary scale from the primary Y range and rebuild the
 * entity lists that the change affects. Each SetEntity method clears its own entity list, adds
 * fresh line, rectangle or text objects, and ends with drawPlane.ReSetting(). All of them read the
 * same axis objects (xAxisPrimary, xAxisSecondary, yAxisPrimary, yAxisSecondary), the option
 * settings and drawPlane. SetEntityPlotArea also writes the plot rectangle into the plane's base
 * space.
 */
using System;
using System.Drawing;

using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 차트
    /// </summary>
    public partial class Chart
    {
        #region 차트 속성-Y축(Secondary)

        // Y축(Secondary) 자동 MinorUnit 설정
        public bool AxisYSecondary_AutoMinorUnit
        {
            get
            {
                return yAxisSecondary.scale.IsAutoMinorUnit;
            }
            // Turning auto minor units on makes SetScale recompute the secondary scale against the
            // current primary Y maximum and minimum. Turning it off keeps whatever MinorUnit is
            // stored and only rebuilds the secondary Y axis entities.
            set
            {
                if (yAxisSecondary.scale.IsAutoMinorUnit != value)
                {
                    yAxisSecondary.scale.IsAutoMinorUnit = value;

                    if (checkRenew)
                    {
                        if (value)
                        {
                            yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);
                        }
                        SetEntityYAxisSecondary();      // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) CrossType
        public AxisCrossType AxisYSecondary_CrossType
        {
            get
            {
                return yAxisSecondary.scale.AxisCrossesAtType;
            }
            // Margins are recalculated only for the non-User cross types, because only those place
            // the axis by rule. The rebuild that follows is of the X axis (Secondary) entities,
            // which is where the Y secondary crossing is drawn.
            set
            {
                if (yAxisSecondary.scale.AxisCrossesAtType != value)
                {
                    yAxisSecondary.scale.AxisCrossesAtType = value;

                    if (checkRenew)
                    {
                        if(value!=AxisCrossType.User)
                            Calc_PlaneMargins();
                        SetEntityXAxisSecondary();      // 차트 X축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) CrossesAt
        public double AxisYSecondary_CrossesAt
        {
            get
            {
                return yAxisSecondary.scale.CrossesAt;
            }
            set
            {
                // Unlike the cross type setter, a new crossing value always triggers a margin
                // recalculation when checkRenew is set, with no test on the current cross type.
                if (yAxisSecondary.scale.CrossesAt != value)
                {
                    yAxisSecondary.scale.CrossesAt = value;

                    if (checkRenew)
                    {
                        Calc_PlaneMargins();
                        SetEntityXAxisSecondary();      // 차트 X축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) MajorUnit
        public double AxisYSecondary_MajorUint
        {
            get
            {
                return yAxisSecondary.scale.MajorUnit;
            }
            set
            {
                // A new major unit moves the secondary scale, so SetScale runs first and the
                // assist and series entities are redrawn before the axis. This keeps everything
                // positioned against the same recomputed scale.
                if (yAxisSecondary.scale.MajorUnit != value)
                {
                    yAxisSecondary.scale.MajorUnit = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);

                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기
                        SetEntityYAxisSecondary();                  // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) MinorUnit
        public double AxisYSecondary_MinorUint
        {
            get
            {
                return yAxisSecondary.scale.MinorUnit;
            }
            set
            {
                // Minor unit changes recompute the scale but rebuild only the secondary Y axis
                // entities. Assist and series drawings are left as they are.
                if (yAxisSecondary.scale.MinorUnit != value)
                {
                    yAxisSecondary.scale.MinorUnit = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);
                        SetEntityYAxisSecondary();                  // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) Max
        public double AxisYSecondary_Maximum
        {
            get
            {
                return yAxisSecondary.scale.Maximum;
            }
            set
            {
                // Same sequence as the major unit setter: rescale against the primary Y range,
                // redraw the assist and series entities, then the secondary Y axis.
                if (yAxisSecondary.scale.Maximum != value)
                {
                    yAxisSecondary.scale.Maximum = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);

                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기
                        SetEntityYAxisSecondary();                  // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // Y축(Secondary) Min
        public double AxisYSecondary_Minimum
        {
            get
            {
                return yAxisSecondary.scale.Minimum;
            }
            set
            {
                // Mirrors the maximum setter. The stored minimum is only taken up into the drawing
                // through SetScale when checkRenew is set.
                if (yAxisSecondary.scale.Minimum != value)
                {
                    yAxisSecondary.scale.Minimum = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);

                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기
                        SetEntityYAxisSecondary();                  // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // 거꾸로 표시여부(Secondary)
        public bool AxisYSecondary_Reverse
        {
            get
            {
                return yAxisSecondary.scale.IsReverse;
            }
            set
            {
                // Reversal does not call SetScale. It recomputes the plane margins and the plot
                // area rectangle, which also resets the plane's base space, and then redraws the
                // assist and series entities against that.
                if (yAxisSecondary.scale.IsReverse != value)
                {
                    yAxisSecondary.scale.IsReverse = value;

                    if (checkRenew)
                    {
                        Calc_PlaneMargins();
                        SetEntityPlotArea();                        // 차트 플롯에리아
                        
                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기
                    }
                }
            }
        }

        // 보조눈금선 표시타입
        public AxisShowType AxisYSecondary_ShowType
        {
            get
            {
                return yAxisSecondary.secondaryShowType;
            }
            set
            {
                // The show type feeds the margin calculation and the plot area extent, so both are
                // rebuilt before the secondary Y axis entities.
                if (yAxisSecondary.secondaryShowType != value)
                {
                    yAxisSecondary.secondaryShowType = value;

                    if (checkRenew)
                    {
                        Calc_PlaneMargins();
                        SetEntityPlotArea();                        // 차트 플롯에리아
                        SetEntityYAxisSecondary();                  // 차트 Y축(Secondary)
                    }
                }
            }
        }

        // 조눈금선 Range 적용 여부
        public bool AxisYSecondary_IsPrivateRange
        {
            get
            {
                return yAxisSecondary.isSecondaryPrivateRange;
            }
            set
            {
                // Turning the private range on or off changes the extent that SetEntityPlotArea
                // and SetEntityGrid compute. Under checkRenew, nearly every entity group is
                // therefore rebuilt. The two Y axis rebuilds below sit outside the checkRenew
                // test, so they run on every real change.
                if (yAxisSecondary.isSecondaryPrivateRange != value)
                {
                    yAxisSecondary.isSecondaryPrivateRange = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);

                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기

                        SetEntityPlotArea();                        // 차트 플롯에리아
                        SetEntityGrid();                            // 차트 격자선
                        SetEntityLegend();                          // 차트 범례

                        SetEntityXAxisPrimary();                    // 차트 X축(Primary)
                        SetEntityXAxisSecondary();                  // 차트 X축(Secondary)
                    }
                    SetEntityYAxisPrimary();                        // 차트 Y축(Primary)
                    SetEntityYAxisSecondary();                      // 차트 Y축(Secondary)
                }
            }
        }

        // 보조눈금선 Range
        public double AxisYSecondary_PrivateSize
        {
            get
            {
                return yAxisSecondary.secondaryPrivateSize;
            }
            set
            {
                // Same rebuild chain as the private range flag. A size of 0.0 makes
                // SetEntityPlotArea and SetEntityGrid treat the private range as inactive even
                // when the flag is on.
                if (yAxisSecondary.secondaryPrivateSize != value)
                {
                    yAxisSecondary.secondaryPrivateSize = value;

                    if (checkRenew)
                    {
                        yAxisSecondary.SetScale(drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);

                        RetouchEntityAssist(false);                 // 편집 Assist 그리기
                        RetouchEntitySeries(true);                  // 편집 Data 그리기

                        SetEntityPlotArea();                        // 차트 플롯에리아
                        SetEntityGrid();                            // 차트 격자선
                        SetEntityLegend();                          // 차트 범례

                        SetEntityXAxisPrimary();                    // 차트 X축(Primary)
                        SetEntityXAxisSecondary();                  // 차트 X축(Secondary)
                    }
                    SetEntityYAxisPrimary();                        // 차트 Y축(Primary)
                    SetEntityYAxisSecondary();                      // 차트 Y축(Secondary)
                }
            }
        }

        #endregion // 차트 속성-Y축(Secondary)
        #region 차트 그림 그리기 Microsoft Chart 구조

        // 차트 플롯에리아
        private void SetEntityPlotArea()
        {
            // The list is emptied first, so repeated calls replace the plot area and the title
            // rather than stacking copies.
            this.entityPlotArea.Clear();

            // A secondary axis widens the plot area only when all three hold: it is shown, its
            // private range flag is on, and its private size is non-zero.
            bool isSecondaryX = (xAxisSecondary.isShow && xAxisSecondary.isSecondaryPrivateRange
                && xAxisSecondary.secondaryPrivateSize != 0.0);
            bool isSecondaryY = (yAxisSecondary.isShow && yAxisSecondary.isSecondaryPrivateRange
                && yAxisSecondary.secondaryPrivateSize != 0.0);

            double xMin, xMax, yMin, yMax;

            if (isSecondaryX)
            {
                // Both secondary ends are mapped into primary X values and the min and max of the
                // pair are taken, so the result does not depend on which end maps lower. Example:
                // primary 0..10 with secondary ends mapping to 12 and -2 gives xMin -2 and xMax
                // 12.
                xMin = Math.Min(xAxisPrimary.scale.Minimum, Math.Min(GetXPrimaryValue(xAxisSecondary.scale.Minimum), GetXPrimaryValue(xAxisSecondary.scale.Maximum)));
                xMax = Math.Max(xAxisPrimary.scale.Maximum, Math.Max(GetXPrimaryValue(xAxisSecondary.scale.Minimum), GetXPrimaryValue(xAxisSecondary.scale.Maximum)));
            }
            else
            {
                xMin = xAxisPrimary.scale.Minimum;
                xMax = xAxisPrimary.scale.Maximum;
            }

            if (isSecondaryY)
            {
                // Same widening on Y. The rectangle then covers the union of the primary range and
                // the mapped secondary range.
                yMin = Math.Min(yAxisPrimary.scale.Minimum, Math.Min(GetYPrimaryValue(yAxisSecondary.scale.Minimum), GetYPrimaryValue(yAxisSecondary.scale.Maximum)));
                yMax = Math.Max(yAxisPrimary.scale.Maximum, Math.Max(GetYPrimaryValue(yAxisSecondary.scale.Minimum), GetYPrimaryValue(yAxisSecondary.scale.Maximum)));
            }
            else
            {
                yMin = yAxisPrimary.scale.Minimum;
                yMax = yAxisPrimary.scale.Maximum;
            }

            // The start corner is the top left in data terms (xMin, yMax) and the end corner is
            // the bottom right (xMax, yMin).
            Point2D plotMarginStart = new Point2D(xMin, yMax), plotMarginEnd = new Point2D(xMax, yMin);

            RectangleDraw entity = new RectangleDraw(plotMarginStart, plotMarginEnd);

            entity.Line_Type = plotArea.border.Style;
            entity.Line_Width = plotArea.border.Width;
            entity.LineColor = plotArea.border.Color;
            entity.FillColor = plotArea.areaColor;
            // Fill() is called after the fill color is set, so the rectangle is filled with
            // plotArea.areaColor.
            entity.Fill();
            this.entityPlotArea.Add(entity);

            // [2011-06-29] Plane Setting
            DrawSpace space = this.drawPlane.GetSpace();
            // The plane's base space is set to the same rectangle as the drawn plot area, and
            // later ReSetting uses it.
            space.baseSpace = new Rect2D(plotMarginStart, plotMarginEnd);
            this.drawPlane.SetSpace(space);

            // 차트 타이틀

            if (option.titles.ChartTitleView)
            {
                string strText = option.titles.ChartTitle;
                BaseFontFormat titleFont = option.titles.ChartTitleFont.GetBaseFontFormat();
                Point2D titleTextPoint = new Point2D(0.0, 0.0);

                Point2D titlePoint = new Point2D(0.0, 0.0);

                // The title size is measured with the same font that will render it. Its height
                // and width drive every offset below.
                SizeF titleSize = StringUtil.GetSize(option.titles.ChartTitle, option.titles.ChartTitleFont);

                double hiValueTextHeight;
                double hiTitleMargin;

                double loValueTextHeight;
                double loValueMargin;

                double yMaxAux, yMinAux;

                double xMidAux, xLeftAux, xRightAux;
                double xMidDelta, xLeftDelta, xRightDelta;
                #region 높이 계산

                // The gap above the plot is the title spacing plus one major tick plus half the
                // title height, since text offsets here place the text's center. Label and axis
                // title heights are added below when they sit on the top edge.
                hiTitleMargin = option.titles.ChartTitleSpace + option.majorTickSize + titleSize.Height / 2.0;

                // Primary X labels at High take priority. Secondary X labels count only when they
                // are not None and either the secondary axis is explicitly shown or the primary X
                // is shown with its title not at High.
                if (xAxisPrimary.isShow && xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High)
                    hiTitleMargin += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(), xAxisPrimary.font).Height;
                else if (xAxisSecondary.isShow && xAxisSecondary.pattens.TickMarkLabels != TickMarkLabelType.None
                    && (xAxisSecondary.secondaryShowType == AxisShowType.Show || xAxisPrimary.isShow && xAxisPrimary.titleLocationType != TickMarkLabelType.High))
                    hiTitleMargin += StringUtil.GetSize(xAxisSecondary.scale.Maximum.ToString(), xAxisSecondary.font).Height;

                // Same choice for the axis title. The primary title at High wins, otherwise the
                // secondary title counts under the mirrored condition on the primary labels.
                if (xAxisPrimary.isShow && xAxisPrimary.titleLocationType == TickMarkLabelType.High)
                    hiTitleMargin += StringUtil.GetSize(xAxisPrimary.title, xAxisPrimary.titleFont).Height;
                else if (xAxisSecondary.isShow && xAxisSecondary.titleLocationType != TickMarkLabelType.None
                    && (xAxisSecondary.secondaryShowType == AxisShowType.Show || xAxisPrimary.isShow && xAxisPrimary.pattens.TickMarkLabels != TickMarkLabelType.High))
                    hiTitleMargin += StringUtil.GetSize(xAxisSecondary.title, xAxisSecondary.titleFont).Height;

                // valueH1 starts as the signed drawing distance from the primary Y minimum to the
                // axis crossing. It is zero or negative when the axis crosses at or above the
                // minimum. Example: minimum 0, crossing 5, ScaleY 2 gives -10. Adding a 12 high
                // label then leaves 2, the only part that hangs below the plot.
                double valueH1 = (yAxisPrimary.scale.Minimum - yAxisPrimary.scale.CrossesAt_Revise) * drawPlane.ScaleY;
                double valueH2 = 0;

                if (xAxisPrimary.isShow && xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
                    valueH1 += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(), xAxisPrimary.font).Height;

                if (xAxisPrimary.isShow && (xAxisPrimary.titleLocationType == TickMarkLabelType.NextToAxis || xAxisPrimary.titleLocationType == TickMarkLabelType.Low))
                    valueH1 += StringUtil.GetSize(xAxisPrimary.title, xAxisPrimary.titleFont).Height;

                // valueH2 collects what sits at the Low edge regardless of the crossing: labels at
                // Low and a title at Low.
                if (xAxisPrimary.isShow && xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low)
                    valueH2 += StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(), xAxisPrimary.font).Height;

                if (xAxisPrimary.isShow && xAxisPrimary.titleLocationType == TickMarkLabelType.Low)
                    valueH2 += StringUtil.GetSize(xAxisPrimary.title, xAxisPrimary.titleFont).Height;
                
                // The bottom gap uses whichever of the crossing-based and edge-based stacks
                // reaches farther down.
                loValueMargin = option.titles.ChartTitleSpace + option.majorTickSize + titleSize.Height / 2.0
                    + Math.Max(valueH1, valueH2);

                #endregion // 높이 계산
                #region 차트 타이틀 위치

                // With a reversed Y axis the minimum is the top edge, so the two edge values swap.
                // The top and bottom offsets also swap roles and signs.
                if (yAxisPrimary.scale.IsReverse)
                {
                    yMinAux = yAxisPrimary.scale.Minimum;
                    yMaxAux = yAxisPrimary.scale.Maximum;

                    hiValueTextHeight = -loValueMargin;

                    loValueTextHeight = hiTitleMargin;
                }
                else
                {
                    // yMinAux is the Y value of the top edge and yMaxAux that of the bottom edge.
                    // Top locations pair with yMinAux and bottom locations with yMaxAux.
                    yMinAux = yAxisPrimary.scale.Maximum;
                    yMaxAux = yAxisPrimary.scale.Minimum;

                    hiValueTextHeight = hiTitleMargin;

                    loValueTextHeight = -loValueMargin;
                }

                xMidAux = (xAxisPrimary.scale.Maximum + xAxisPrimary.scale.Minimum) / 2.0;
                xMidDelta = 0.0;

                // With a reversed X axis the maximum sits at the left edge. Each side delta is
                // half the title width pointing inward, so the title's outer end lines up with the
                // plot edge.
                if (xAxisPrimary.scale.IsReverse)
                {
                    xLeftAux = xAxisPrimary.scale.Maximum;
                    xRightAux = xAxisPrimary.scale.Minimum;

                    xLeftDelta = (-titleSize.Width) / 2.0;
                    xRightDelta = titleSize.Width / 2.0;
                }
                else
                {
                    xLeftAux = xAxisPrimary.scale.Minimum;
                    xRightAux = xAxisPrimary.scale.Maximum;

                    // Example for a normal axis with a title 80 wide: the left delta is +40 and
                    // the right delta is -40, both moving the centered text inward from its edge
                    // anchor.
                    xLeftDelta = titleSize.Width / 2.0;
                    xRightDelta = (-titleSize.Width) / 2.0;
                }

                // The default branch covers TopCenter and any other location value, placing the
                // title centered above the plot.
                switch (option.titles.ChartTitleLocationType)
                {
                    case TitleLocationType.BottomCenter:
                        titlePoint.x = xMidAux;
                        titlePoint.y = yMaxAux;
                        titleTextPoint.x = xMidDelta;
                        titleTextPoint.y = loValueTextHeight;
                        break;
                    case TitleLocationType.BottomLeft:
                        titlePoint.x = xLeftAux;
                        titlePoint.y = yMaxAux;
                        titleTextPoint.x = xLeftDelta;
                        titleTextPoint.y = loValueTextHeight;
                        break;
                    case TitleLocationType.BottomRight:
                        titlePoint.x = xRightAux;
                        titlePoint.y = yMaxAux;
                        titleTextPoint.x = xRightDelta;
                        titleTextPoint.y = loValueTextHeight;
                        break;
                    case TitleLocationType.TopLeft:
                        titlePoint.x = xLeftAux;
                        titlePoint.y = yMinAux;
                        titleTextPoint.x = xLeftDelta;
                        titleTextPoint.y = hiValueTextHeight;
                        break;
                    case TitleLocationType.TopRight:
                        titlePoint.x = xRightAux;
                        titlePoint.y = yMinAux;
                        titleTextPoint.x = xRightDelta;
                        titleTextPoint.y = hiValueTextHeight;
                        break;
                    default:
                        titlePoint.x = xMidAux;
                        titlePoint.y = yMinAux;
                        titleTextPoint.x = xMidDelta;
                        titleTextPoint.y = hiValueTextHeight;
                        break;
                }

                #endregion // 차트 타이틀 위치

                // The first point is the offset worked out above and the second is the anchor in
                // data coordinates. The offset part is not multiplied by the plane scale.
                NoScaleTextDraw chartTitle = new NoScaleTextDraw(strText, titleTextPoint, titlePoint, 0.0f, titleFont);
                chartTitle.FontColor = option.titles.ChartTitleFont.Color;
                this.entityPlotArea.Add(chartTitle);
            }

            // The plane is re-set after the entity list and the base space have both changed.
            this.drawPlane.ReSetting();
        }

        // 차트 격자선
        private void SetEntityGrid()
        {
            // The whole grid is regenerated on each call. Every line is created anew, because
            // start and end are reused and refilled for each line.
            this.entityGrid.Clear();

            LineDraw entity;
            Point2D start = new Point2D(0.0, 0.0), end = new Point2D(0.0, 0.0);
            double value;

            // Secondary grid lines are enabled when either secondary axis has an active private
            // range, meaning shown, flag on and non-zero size.
            bool isSecondary = (xAxisSecondary.isShow && xAxisSecondary.isSecondaryPrivateRange
                && xAxisSecondary.secondaryPrivateSize != 0.0) || (yAxisSecondary.isShow
                && yAxisSecondary.isSecondaryPrivateRange && yAxisSecondary.secondaryPrivateSize != 0.0);

            double xMax, xMin, xMajorUnit, xMinorUnit;
            double yMax, yMin, yMajorUnit, yMinorUnit;

            // The secondary grid range and units come from the secondary X scale when that axis is
            // shown, otherwise from the primary X scale.
            if (xAxisSecondary.isShow)
            {
                xMax = xAxisSecondary.scale.Maximum;
                xMin = xAxisSecondary.scale.Minimum;
                xMajorUnit = xAxisSecondary.scale.MajorUnit;
                xMinorUnit = xAxisSecondary.scale.MinorUnit;
            }
            else
            {
                xMax = xAxisPrimary.scale.Maximum;
                xMin = xAxisPrimary.scale.Minimum;
                xMajorUnit = xAxisPrimary.scale.MajorUnit;
                xMinorUnit = xAxisPrimary.scale.MinorUnit;
            }

            if (yAxisSecondary.isShow)
            {
                yMax = yAxisSecondary.scale.Maximum;
                yMin = yAxisSecondary.scale.Minimum;
                yMajorUnit = yAxisSecondary.scale.MajorUnit;
                yMinorUnit = yAxisSecondary.scale.MinorUnit;
            }
            else
            {
                yMax = yAxisPrimary.scale.Maximum;
                yMin = yAxisPrimary.scale.Minimum;
                yMajorUnit = yAxisPrimary.scale.MajorUnit;
                yMinorUnit = yAxisPrimary.scale.MinorUnit;
            }


            #region 차트 격자선 (Secondary)

            // X축 보조격자선(Minor)
            if ((isSecondary || xAxisSecondary.isShow) && option.gridLine.XMinorSecondary.ViewType != PatternViewType.None)
            {
                // Secondary values are converted to primary coordinates before drawing, and each
                // line spans the full converted range of the other axis. Minor loops use < so no
                // minor line is drawn at the maximum. Example: 0..10 with minor 2.5 gives lines at
                // 0, 2.5, 5 and 7.5.
                for (int i = 0; xMin + i * xMinorUnit < xMax; ++i)
                {
                    value = GetXPrimaryValue(xMin + i * xMinorUnit);
                    start.SetValue(value, GetYPrimaryValue(yMax));
                    end.SetValue(value, GetYPrimaryValue(yMin));

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.XMinorSecondary);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }
            // Y축 보조격자선(Minor)
            if ((isSecondary || yAxisSecondary.isShow) && option.gridLine.YMinorSecondary.ViewType != PatternViewType.None)
            {
                // Horizontal minor lines for the secondary range, with the same strict bound and
                // conversion of both X ends.
                for (int i = 0; yMin + i * yMinorUnit < yMax; ++i)
                {
                    value = GetYPrimaryValue(yMin + i * yMinorUnit);
                    start.SetValue(GetXPrimaryValue(xMax), value);
                    end.SetValue(GetXPrimaryValue(xMin), value);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.YMinorSecondary);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }

            // X축 보조격자선(Major)
            if ((isSecondary || xAxisSecondary.isShow) && option.gridLine.XMajorSecondary.ViewType != PatternViewType.None)
            {
                // Major loops use <= so the maximum itself gets a line. Example: 0..10 with major
                // 5 gives lines at 0, 5 and 10.
                for (int i = 0; xMin + i * xMajorUnit <= xMax; ++i)
                {
                    value = GetXPrimaryValue(xMin + i * xMajorUnit);
                    start.SetValue(value, GetYPrimaryValue(yMax));
                    end.SetValue(value, GetYPrimaryValue(yMin));

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.XMajorSecondary);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }
            // Y축 보조격자선(Major)
            if ((isSecondary || yAxisSecondary.isShow) && option.gridLine.YMajorSecondary.ViewType != PatternViewType.None)
            {
                // Horizontal major lines for the secondary range. Each value and both X ends are
                // converted to primary coordinates.
                for (int i = 0; yMin + i * yMajorUnit <= yMax; ++i)
                {
                    value = GetYPrimaryValue(yMin + i * yMajorUnit);
                    start.SetValue(GetXPrimaryValue(xMax), value);
                    end.SetValue(GetXPrimaryValue(xMin), value);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.YMajorSecondary);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }
            #endregion // 차트 격자선 (Secondary)
            #region 차트 격자선 (Primary-Minor)

            // Primary grid lines are already in primary data coordinates and need no conversion.
            // They are added after all secondary lines.
            if (option.gridLine.XMinor.ViewType != PatternViewType.None)
            {
                // X축 격자선(Minor)
                for (int i = 0; xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MinorUnit < xAxisPrimary.scale.Maximum; ++i)
                {
                    value = xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MinorUnit;
                    start.SetValue(value, yAxisPrimary.scale.Maximum);
                    end.SetValue(value, yAxisPrimary.scale.Minimum);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.XMinor);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }

            // Horizontal primary minor lines span the primary X range from maximum to minimum, and
            // the maximum Y is excluded by the strict bound.
            if (option.gridLine.YMinor.ViewType != PatternViewType.None)
            {
                // Y축 격자선(Minor)
                for (int i = 0; yAxisPrimary.scale.Minimum + i * yAxisPrimary.scale.MinorUnit < yAxisPrimary.scale.Maximum; ++i)
                {
                    value = yAxisPrimary.scale.Minimum + i * yAxisPrimary.scale.MinorUnit;
                    start.SetValue(xAxisPrimary.scale.Maximum, value);
                    end.SetValue(xAxisPrimary.scale.Minimum, value);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.YMinor);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }

            #endregion // 차트 격자선 (Primary-Minor)
            #region 차트 격자선 (Primary-Major)

            // Primary major lines are added last, after both minor sets, and include a line at the
            // maximum.
            if (option.gridLine.XMajor.ViewType != PatternViewType.None)
            {
                // X축 격자선(Major)
                for (int i = 0; xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit <= xAxisPrimary.scale.Maximum; ++i)
                {
                    value = xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit;
                    start.SetValue(value, yAxisPrimary.scale.Maximum);
                    end.SetValue(value, yAxisPrimary.scale.Minimum);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.XMajor);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }

            // Horizontal primary major lines at every major step up to and including the Y
            // maximum.
            if (option.gridLine.YMajor.ViewType != PatternViewType.None)
            {
                // Y축 격자선(Major)
                for (int i = 0; yAxisPrimary.scale.Minimum + i * yAxisPrimary.scale.MajorUnit <= yAxisPrimary.scale.Maximum; ++i)
                {
                    value = yAxisPrimary.scale.Minimum + i * yAxisPrimary.scale.MajorUnit;
                    start.SetValue(xAxisPrimary.scale.Maximum, value);
                    end.SetValue(xAxisPrimary.scale.Minimum, value);

                    entity = new LineDraw(start, end);
                    LineSetting(ref entity, option.gridLine.YMajor);     // 차트-격자선 Line 설정
                    this.entityGrid.Add(entity);
                }
            }
            #endregion // 차트 격자선 (Primary-Major)
            // The plane is re-set once after the whole grid list is rebuilt.
            this.drawPlane.ReSetting();
        }

        // 차트 X축(Primary)
        private void SetEntityXAxisPrimary()
        {
            // The list is cleared before the visibility test, so hiding the axis removes its old
            // entities. The plane is still re-set on that early return.
            this.entityXAxisPrimary.Clear();
            if (!xAxisPrimary.isShow)
            {
                this.drawPlane.ReSetting();
                return;
            }

            LineDraw entityLine;
            NoScaleLineDraw entityScaleLine;

            Point2D start = new Point2D(0.0, 0.0), end = new Point2D(0.0, 0.0), point = new Point2D(0.0, 0.0);
            double valueY;


            // The axis line is drawn at the Y value where it crosses the primary Y axis. Ticks and
            // NextToAxis labels are anchored at the same value.
            valueY = yAxisPrimary.scale.CrossesAt_Revise;

            start.SetValue(xAxisPrimary.scale.Maximum, valueY);
            end.SetValue(xAxisPrimary.scale.Minimum, valueY);
            entityLine = new LineDraw(start, end);
            LineSetting(ref entityLine, xAxisPrimary.pattens.Line);
            this.entityXAxisPrimary.Add(entityLine);

            // The tolerance lets the last step reach the maximum despite rounding. Example: 0..0.3
            // with unit 0.1 gives 3 × 0.1 = 0.30000000000000004, which exceeds 0.3 but is within
            // 1e-9 of it.
            double epsilon = xAxisPrimary.scale.MajorUnit * 1e-8;
            #region 주눈금선

            // Each tick is a NoScaleLineDraw whose start and end are offsets from an anchor on the
            // axis. Inside runs positive, Outside negative, and Cross spans both sides by the tick
            // size.
            if (xAxisPrimary.pattens.MajortickMarkType != TickMarkType.None)
            {
                for (int i = 0; xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit <= xAxisPrimary.scale.Maximum + epsilon; ++i)
                {
                    start.x = end.x = 0.0;
                    point.x = xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit;
                    point.y = valueY;

                    switch (xAxisPrimary.pattens.MajortickMarkType)
                    {
                        case TickMarkType.Inside:
                            start.y = 0.0;
                            end.y = option.majorTickSize;
                            break;
                        case TickMarkType.Outside:
                            start.y = 0.0;
                            end.y = -option.majorTickSize;
                            break;
                        case TickMarkType.Cross:
                            start.y = -option.majorTickSize;
                            end.y = option.majorTickSize;
                            break;
                    }

                    entityScaleLine = new NoScaleLineDraw(start, end, point);
                    LineSetting(ref entityScaleLine, xAxisPrimary.pattens.Line);
                    this.entityXAxisPrimary.Add(entityScaleLine);
                }
            }

            #endregion // 주눈금선
            #region 보조눈금선

            // Minor ticks use the minor tick size but the same epsilon, which is derived from the
            // major unit.
            if (xAxisPrimary.pattens.MinortickMarkType != TickMarkType.None)
            {
                for (int i = 0; xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MinorUnit <= xAxisPrimary.scale.Maximum + epsilon; ++i)
                {
                    start.x = end.x = 0.0;
                    point.x = xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MinorUnit;
                    point.y = valueY;

                    switch (xAxisPrimary.pattens.MinortickMarkType)
                    {
                        case TickMarkType.Inside:
                            start.y = 0.0;
                            end.y = option.minorTickSize;
                            break;
                        case TickMarkType.Outside:
                            start.y = 0.0;
                            end.y = -option.minorTickSize;
                            break;
                        case TickMarkType.Cross:
                            start.y = -option.minorTickSize;
                            end.y = option.minorTickSize;
                            break;
                    }

                    entityScaleLine = new NoScaleLineDraw(start, end, point);
                    LineSetting(ref entityScaleLine, xAxisPrimary.pattens.Line);
                    this.entityXAxisPrimary.Add(entityScaleLine);
                }
            }
            #endregion // 보조눈금선

            #region 레이블

            // Labels are placed only at major steps, using the same epsilon bound as the major
            // ticks.
            if (xAxisPrimary.pattens.TickMarkLabels != TickMarkLabelType.None)
            {
                BaseFontFormat fontX = xAxisPrimary.font.GetBaseFontFormat();   // 폰트
                for (int i = 0; xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit <= xAxisPrimary.scale.Maximum + epsilon; ++i)
                {
                    point.x = xAxisPrimary.scale.Minimum + i * xAxisPrimary.scale.MajorUnit;
                    start.x = 0.0;

                    // 표시 문자열
                    string valueStr;
                    // Fixed-point text is used when the major unit is below option.numberMax and
                    // at least 10^-decinalPlaces. Otherwise scientific notation is used. Example:
                    // 2 decimal places gives a threshold of 0.01, so a unit of 0.005 is labelled
                    // in scientific form.
                    if (option.numberMax > xAxisPrimary.scale.MajorUnit && 1.0 / Math.Pow(10.0, xAxisPrimary.decinalPlaces) <= xAxisPrimary.scale.MajorUnit)
                        valueStr = DoubleToString.NumberExpression(point.x, xAxisPrimary.decinalPlaces);
                    else
                        valueStr = DoubleToString.ScientificExpression(point.x, xAxisPrimary.decinalPlaces);

                    SizeF labelSize = StringUtil.GetSize(valueStr, xAxisPrimary.font);

                    // High anchors at the top of the primary Y range and offsets upward. Low
                    // anchors at the bottom and offsets downward. NextToAxis anchors at the
                    // crossing and offsets downward. Each offset is one major tick plus half the
                    // label height.
                    switch (xAxisPrimary.pattens.TickMarkLabels)
                    {
                        case TickMarkLabelType.High:
                            point.y = yAxisPrimary.scale.Maximum;
                            start.y = option.majorTickSize + labelSize.Height / 2.0;
                            break;
                        case TickMarkLabelType.Low:
                            point.y = yAxisPrimary.scale.Minimum;
                            start.y = -option.majorTickSize - labelSize.Height / 2.0;
                            break;
                        case TickMarkLabelType.NextToAxis:
                            {
                                point.y = valueY;
                                start.y = -option.majorTickSize - labelSize.Height / 2.0;
                            }
                            break;
                    }
                    NoScaleTextDraw entity = new NoScaleTextDraw(valueStr, start, point, 0.0f, fontX);
                    entity.FontColor = xAxisPrimary.font.Color;
                    this.entityXAxisPrimary.Add(entity);
                }
            }

            // 제목
            if (xAxisPrimary.titleLocationType != TickMarkLabelType.None)
            {
                // The title is centered on the middle of the X range. The label height is measured
                // from the maximum's text as a representative label, so the title can be stacked
                // past the labels.
                BaseFontFormat fontX = xAxisPrimary.titleFont.GetBaseFontFormat();   // 폰트
                point.x = (xAxisPrimary.scale.Maximum + xAxisPrimary.scale.Minimum) / 2.0;
                start.x = 0.0;

                SizeF titleSize = StringUtil.GetSize(xAxisPrimary.title, xAxisPrimary.titleFont);
                SizeF labelSize = StringUtil.GetSize(xAxisPrimary.scale.Maximum.ToString(), xAxisPrimary.font);

                switch (xAxisPrimary.titleLocationType)
                {
                    // A High title goes above the tick, and moves up by one more label height when
                    // the labels are also at High.
                    case TickMarkLabelType.High:
                        point.y = yAxisPrimary.scale.Maximum;
                        start.y = option.majorTickSize + titleSize.Height / 2.0;
                        if (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.High)
                            start.y += labelSize.Height;
                        break;
                    // A Low title moves down past Low labels. With NextToAxis labels it moves down
                    // only by the amount those labels hang below the bottom edge, using the same
                    // formula as the title margin in SetEntityPlotArea.
                    case TickMarkLabelType.Low:
                        point.y = yAxisPrimary.scale.Minimum;
                        start.y = -option.majorTickSize - titleSize.Height / 2.0;
                        if (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.Low)
                            start.y -= labelSize.Height;
                        if (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
                        {
                            // Example: minimum 0, crossing 5, ScaleY 2 and label height 12 give
                            // -10 + 12 = 2, so the title moves down 2 more. With no overhang the
                            // value is not positive and nothing is added.
                            double valueH = (yAxisPrimary.scale.Minimum - valueY) * drawPlane.ScaleY + labelSize.Height;
                            if (valueH > 0) start.y -= valueH;
                        }
                        break;
                    // A NextToAxis title anchors at the crossing and moves one label height
                    // further down when the labels are also NextToAxis.
                    case TickMarkLabelType.NextToAxis:
                        {
                            point.y = valueY;
                            start.y = -option.majorTickSize - titleSize.Height / 2.0;
                            if (xAxisPrimary.pattens.TickMarkLabels == TickMarkLabelType.NextToAxis)
                                start.y -= labelSize.Height;
                        }
                        break;
                }
                NoScaleTextDraw entity = new NoScaleTextDraw(xAxisPrimary.title, start, point, 0.0f, fontX);
                entity.FontColor = xAxisPrimary.titleFont.Color;
                this.entityXAxisPrimary.Add(entity);
            }

            #endregion // 레이블

            // The plane is re-set once after all X axis line, tick, label and title entities are
            // in the list.
            this.drawPlane.ReSetting();
        }
        #endregion // 차트 그림 그리기 Microsoft Chart 구조
    }
}
