/*
 * Exposes primary Y axis tick, label, scale and reversal settings and the secondary X and Y axis
 * title, line, tick, label and scale settings as chart properties. Each setter writes into the
 * matching FormatAxis (yAxisPrimary, xAxisSecondary or yAxisSecondary), and only while checkRenew
 * is true does it run Calc_* steps and rebuild the affected drawing groups with SetEntity* and
 * RetouchEntity*. Scale changes go through SetScale with the plane's current scale; secondary axes
 * also receive the primary axis maximum and minimum, so the primary bounds must be current first.
 * With checkRenew false, values are only stored and a later ReSetting does the full build, except
 * in the two private-range setters.
 */
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw
{
    public partial class Chart
    {
        #region AxisYPrimary_MajorTickType - 눈금레이블 종류
        /// <summary>
        /// Major tick mark type for the primary Y axis. There is no equality check, so assigning
        /// the current value again still reruns the rebuild. Only the primary Y axis group is
        /// rebuilt; margins and the plot area are left as they are.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisYPrimary_MajorTickType
        {
            get { return this.yAxisPrimary.pattens.MajortickMarkType; }
            set
            {
                this.yAxisPrimary.pattens.MajortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisPrimary();
                }
            }
        }
        #endregion

        #region AxisYPrimary_MinorTickType - 보조눈금 종류
        /// <summary>
        /// Minor tick mark type for the primary Y axis; like the major type, it only stores the
        /// value and rebuilds the primary Y axis group when checkRenew is set.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisYPrimary_MinorTickType
        {
            get { return this.yAxisPrimary.pattens.MinortickMarkType; }
            set
            {
                this.yAxisPrimary.pattens.MinortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisPrimary();
                }
            }
        }
        #endregion

        #region AxisYPrimary_LabelLocation - 눈금레이블 위치
        /// <summary>
        /// Tick label placement for the primary Y axis. Calc_PlaneMargins runs before the plot area
        /// and axis group are rebuilt, so both groups are built after the margin update rather than
        /// against the old margins.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkLabelType AxisYPrimary_LabelLocation
        {
            get { return this.yAxisPrimary.pattens.TickMarkLabels; }
            set
            {
                this.yAxisPrimary.pattens.TickMarkLabels = value;

                if (this.checkRenew)
                {
                    this.Calc_PlaneMargins();
                    this.SetEntityPlotArea();
                    this.SetEntityYAxisPrimary();
                }
            }
        }
        #endregion

        #region AxisYPrimary_LabelDecinalPlaces - 눈금레이블 숫자형식
        /// <summary>
        /// Decimal places for the primary Y tick labels. The setter has no range check, so any int,
        /// negative included, is stored as given and passed on to the next axis rebuild.
        /// </summary>
        public int AxisYPrimary_LabelDecinalPlaces
        {
            get { return this.yAxisPrimary.decinalPlaces; }
            set
            {
                this.yAxisPrimary.decinalPlaces = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisPrimary();
                }
            }
        }
        #endregion

        #region AxisYPrimary_LabelFont - 축 눈금레이블 글꼴
        /// <summary>
        /// Tick label font of the primary Y axis. The getter converts the stored FontFormat with
        /// ToFont on each read; the setter turns the given Font into a FontFormat and stores it.
        /// </summary>
        public Font AxisYPrimary_LabelFont
        {
            get { return this.yAxisPrimary.font.ToFont(); }
            set
            {
                // The setter does nothing when ToFont's result and the new value compare equal
                // under the != operator.
                if (this.yAxisPrimary.font.ToFont() != value)
                {
                    // FontFormatSetting fills the local FontFormat through ref from the Font, and
                    // the filled value is then assigned back to the axis, the same read, change
                    // and write-back used for every font member in this file.
                    PlaneDraw.ChartData.FontFormat font = this.yAxisPrimary.font;
                    this.FontFormatSetting(ref font, value);
                    this.yAxisPrimary.font = font;

                    if (this.checkRenew)
                    {
                        // Margins come first so the plot area and the axis group are rebuilt after
                        // the label font change has been taken into account.
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_LabelFontColor - 축 눈금레이블 글꼴 색상
        /// <summary>
        /// Tick label color only. The color is set on a copy of the FontFormat and the copy is
        /// stored back; no equality check, no margin step, and only the primary Y axis group is
        /// rebuilt.
        /// </summary>
        public Color AxisYPrimary_LabelFontColor
        {
            get { return this.yAxisPrimary.font.Color; }
            set
            {
                PlaneDraw.ChartData.FontFormat font = this.yAxisPrimary.font;
                font.Color = value;
                this.yAxisPrimary.font = font;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisPrimary();
                }
            }
        }
        #endregion

        #region AxisYPrimary_AutoMax - 자동최대값
        /// <summary>
        /// Automatic maximum for the primary Y axis; an unchanged value does nothing. Turning it on
        /// recomputes the scale from ScaleY, reshapes assist and series groups, and rebuilds plot
        /// area, grid, legend and both X axes. Turning it off runs no SetScale, so the current
        /// Maximum stays, and only the Y axis group is rebuilt.
        /// </summary>
        public bool AxisYPrimary_AutoMax
        {
            get { return this.yAxisPrimary.scale.IsAutoMaximum; }
            set
            {
                if (this.yAxisPrimary.scale.IsAutoMaximum != value)
                {
                    this.yAxisPrimary.scale.IsAutoMaximum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            // SetScale runs first so the new automatic bounds exist before the
                            // dependent groups are retouched and rebuilt.
                            this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                            // Assist and series groups are adjusted to the new scale before the
                            // static groups are rebuilt.
                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);

                            /// <연관끼리 재출력>
                            this.SetEntityPlotArea();
                            this.SetEntityGrid();
                            this.SetEntityLegend();
                            this.SetEntityXAxisPrimary();
                            this.SetEntityXAxisSecondary();
                        }
                        // The primary Y axis group is rebuilt in both branches and last, after
                        // every other group it sits beside.
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_AutoMin - 자동최소값
        /// <summary>
        /// Automatic minimum for the primary Y axis, with the same flow as AutoMax. When turned on,
        /// the rebuilt set here is plot area, grid, legend and the primary X axis; the secondary X
        /// axis group is not among them.
        /// </summary>
        public bool AxisYPrimary_AutoMin
        {
            get { return this.yAxisPrimary.scale.IsAutoMinimum; }
            set
            {
                if (this.yAxisPrimary.scale.IsAutoMinimum != value)
                {
                    this.yAxisPrimary.scale.IsAutoMinimum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);

                            /// <연관끼리 재출력>
                            this.SetEntityPlotArea();
                            this.SetEntityGrid();
                            this.SetEntityLegend();
                            this.SetEntityXAxisPrimary();
                        }
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_AutoMajorUnit - 자동주간격
        /// <summary>
        /// Automatic major unit for the primary Y axis. Turning it on runs the same rescale,
        /// retouch and rebuild of plot area, grid, legend and both X axes as AutoMax; turning it
        /// off only rebuilds the Y axis group.
        /// </summary>
        public bool AxisYPrimary_AutoMajorUnit
        {
            get { return this.yAxisPrimary.scale.IsAutoMajorUnit; }
            set
            {
                if (this.yAxisPrimary.scale.IsAutoMajorUnit != value)
                {
                    this.yAxisPrimary.scale.IsAutoMajorUnit = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);

                            /// <연관끼리 재출력>
                            this.SetEntityPlotArea();
                            this.SetEntityGrid();
                            this.SetEntityLegend();
                            this.SetEntityXAxisPrimary();
                            this.SetEntityXAxisSecondary();
                        }
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_AutoMinorUnit - 자동보조간격
        /// <summary>
        /// Automatic minor unit for the primary Y axis. Turning it on only recomputes the scale and
        /// rebuilds the Y axis group; assist, series, grid and the other axes are not touched by
        /// this setter.
        /// </summary>
        public bool AxisYPrimary_AutoMinorUnit
        {
            get { return this.yAxisPrimary.scale.IsAutoMinorUnit; }
            set
            {
                if (this.yAxisPrimary.scale.IsAutoMinorUnit != value)
                {
                    this.yAxisPrimary.scale.IsAutoMinorUnit = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                        }
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_CrossType - 축 교차 결정방법
        /// <summary>
        /// How the horizontal axis crossing point is chosen; the value lives on the Y axis scale,
        /// but the group rebuilt is the primary X axis. For every type except User, margins are
        /// recomputed first; with User they are left as they are.
        /// </summary>
        public PlaneDraw.ChartData.AxisCrossType AxisYPrimary_CrossType
        {
            get { return this.yAxisPrimary.scale.AxisCrossesAtType; }
            set
            {
                if (this.yAxisPrimary.scale.AxisCrossesAtType != value)
                {
                    this.yAxisPrimary.scale.AxisCrossesAtType = value;
                    if (this.checkRenew)
                    {
                        if (value != PlaneDraw.ChartData.AxisCrossType.User) this.Calc_PlaneMargins();
                        this.SetEntityXAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_CrossesAt - 이 값에서 가로 축 교차
        /// <summary>
        /// Y value where the horizontal axis crosses. A change recomputes margins and rebuilds the
        /// primary X axis group; the Y axis group itself is not rebuilt here.
        /// </summary>
        public double AxisYPrimary_CrossesAt
        {
            get { return this.yAxisPrimary.scale.CrossesAt; }
            set
            {
                if (this.yAxisPrimary.scale.CrossesAt != value)
                {
                    this.yAxisPrimary.scale.CrossesAt = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityXAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_MajorUint() - 주간격 단위
        /// <summary>
        /// Major unit of the primary Y axis. After rescaling, retouching and rebuilding the Y axis,
        /// the wider rebuild depends on the auto flags read after the change. For example, with
        /// IsAutoMajorUnit false and IsAutoMaximum true, the grid is rebuilt and then plot area,
        /// legend and both X axes. With IsAutoMajorUnit true, nothing beyond the Y axis is rebuilt.
        /// </summary>
        public double AxisYPrimary_MajorUint
        {
            get { return this.yAxisPrimary.scale.MajorUnit; }
            set
            {
                if (this.yAxisPrimary.scale.MajorUnit != value)
                {
                    this.yAxisPrimary.scale.MajorUnit = value;
                    if (this.checkRenew)
                    {
                        this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityYAxisPrimary();

                        // The grid and the groups below are refreshed only when the major unit is
                        // manual, and the outer groups only if either bound is automatic.
                        if (!this.yAxisPrimary.scale.IsAutoMajorUnit)
                        {
                            this.SetEntityGrid();
                            if (this.yAxisPrimary.scale.IsAutoMaximum || this.yAxisPrimary.scale.IsAutoMinimum)
                            {
                                this.SetEntityPlotArea();
                                this.SetEntityLegend();
                                this.SetEntityXAxisPrimary();
                                this.SetEntityXAxisSecondary();
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_MinorUint() - 보조 간격 단위
        /// <summary>
        /// Minor unit of the primary Y axis; a change recomputes the scale and rebuilds only the Y
        /// axis group.
        /// </summary>
        public double AxisYPrimary_MinorUint
        {
            get { return this.yAxisPrimary.scale.MinorUnit; }
            set
            {
                if (this.yAxisPrimary.scale.MinorUnit != value)
                {
                    this.yAxisPrimary.scale.MinorUnit = value;
                    if (this.checkRenew)
                    {
                        this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                        this.SetEntityYAxisPrimary();
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_Maximum - 최대값
        /// <summary>
        /// Manual maximum of the primary Y axis. The new value is stored, the scale is recomputed,
        /// assist and series are retouched and the Y axis is rebuilt before the condition below
        /// picks the wider set.
        /// </summary>
        public double AxisYPrimary_Maximum
        {
            get { return this.yAxisPrimary.scale.Maximum; }
            set
            {
                if (this.yAxisPrimary.scale.Maximum != value)
                {
                    this.yAxisPrimary.scale.Maximum = value;
                    if (this.checkRenew)
                    {
                        this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityYAxisPrimary();

                        if (!this.yAxisPrimary.scale.IsAutoMaximum)     // 해제상태에서만 유효화
                        {
                            this.SetEntityPlotArea();
                            this.SetEntityGrid();
                            this.SetEntityLegend();
                            this.SetEntityXAxisPrimary();
                            this.SetEntityXAxisSecondary();
                        }
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_Minimum - 최소값
        /// <summary>
        /// Manual minimum of the primary Y axis, with the same sequence as Maximum. When the
        /// minimum is not automatic, it rebuilds plot area, grid, legend and the primary X axis.
        /// </summary>
        public double AxisYPrimary_Minimum
        {
            get { return this.yAxisPrimary.scale.Minimum; }
            set
            {
                if (this.yAxisPrimary.scale.Minimum != value)
                {
                    this.yAxisPrimary.scale.Minimum = value;
                    if (this.checkRenew)
                    {
                        this.yAxisPrimary.SetScale(this.drawPlane.ScaleY);
                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityYAxisPrimary();

                        if (!this.yAxisPrimary.scale.IsAutoMinimum)
                        {
                            this.SetEntityPlotArea();
                            this.SetEntityGrid();
                            this.SetEntityLegend();
                            this.SetEntityXAxisPrimary();
                        }
                    }
                }
            }
        }
        #endregion

        #region AxisYPrimary_Reverse - 값을 반대 순서로 표시
        /// <summary>
        /// Reverses the primary Y axis order. Calc_PlaneDirection runs before Calc_PlaneMargins and
        /// the rebuilds, so all of them follow the new direction. It then rebuilds the plot area,
        /// retouches assist and series and rebuilds the legend; no axis group is rebuilt by this
        /// setter.
        /// </summary>
        public bool AxisYPrimary_Reverse
        {
            get { return this.yAxisPrimary.scale.IsReverse; }
            set
            {
                if (this.yAxisPrimary.scale.IsReverse != value)
                {
                    this.yAxisPrimary.scale.IsReverse = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneDirection();
                        this.Calc_PlaneMargins();

                        this.SetEntityPlotArea();
                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityLegend();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_Title - 표제
        /// <summary>
        /// Title text of the secondary X axis. String != compares by value, so assigning the same
        /// text does nothing, and null is stored as given. A change recomputes margins, then
        /// rebuilds the plot area and the secondary X axis group.
        /// </summary>
        public string AxisXSecondary_Title
        {
            get { return this.xAxisSecondary.title; }
            set
            {
                if (this.xAxisSecondary.title != value)
                {
                    this.xAxisSecondary.title = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_TitleFont - 표제 글꼴
        /// <summary>
        /// Title font of the secondary X axis. It uses the same ToFont comparison and
        /// FontFormatSetting copy-back as the label fonts, then margins, plot area and axis group
        /// in that order.
        /// </summary>
        public Font AxisXSecondary_TitleFont
        {
            get { return this.xAxisSecondary.titleFont.ToFont(); }
            set
            {
                if (this.xAxisSecondary.titleFont.ToFont() != value)
                {
                    PlaneDraw.ChartData.FontFormat font = this.xAxisSecondary.titleFont;
                    this.FontFormatSetting(ref font, value);
                    this.xAxisSecondary.titleFont = font;

                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_TitleColor - 표제 글꼴 색상
        /// <summary>
        /// Title color of the secondary X axis. There is no equality check, so every assignment
        /// rewrites the color and, with checkRenew, redraws the axis group without touching
        /// margins.
        /// </summary>
        public Color AxisXSecondary_TitleColor
        {
            get { return this.xAxisSecondary.titleFont.Color; }
            set
            {
                PlaneDraw.ChartData.FontFormat font = this.xAxisSecondary.titleFont;
                font.Color = value;
                this.xAxisSecondary.titleFont = font;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_TitleLocation - 표제 위치
        /// <summary>
        /// Title position of the secondary X axis, typed with the same TickMarkLabelType enum as
        /// the label locations. Each assignment recomputes margins before the plot area and axis
        /// group are rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkLabelType AxisXSecondary_TitleLocation
        {
            get { return this.xAxisSecondary.titleLocationType; }
            set
            {
                this.xAxisSecondary.titleLocationType = value;
                if (this.checkRenew)
                {
                    this.Calc_PlaneMargins();
                    this.SetEntityPlotArea();
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LineViewType - 축 선 표시방법
        /// <summary>
        /// Line view type of the secondary X axis. Only Automatic makes Calc_Axis run before the
        /// group is rebuilt; any other type goes straight to the rebuild.
        /// </summary>
        public PlaneDraw.ChartData.PatternViewType AxisXSecondary_LineViewType
        {
            get { return this.xAxisSecondary.pattens.Line.ViewType; }
            set
            {
                // The line pattern is copied into a local, edited and assigned back to
                // pattens.Line, the read, change and write-back sequence shared by every line
                // member here.
                PlaneDraw.ChartData.PatternLine line = this.xAxisSecondary.pattens.Line;
                line.ViewType = value;
                this.xAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    if (line.ViewType == PlaneDraw.ChartData.PatternViewType.Automatic) this.Calc_Axis();
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LineStyle - 축 선 종류
        /// <summary>
        /// Line style of the secondary X axis; it only stores the style and redraws the axis group.
        /// </summary>
        public BaseData.LType AxisXSecondary_LineStyle
        {
            get { return this.xAxisSecondary.pattens.Line.Style; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.xAxisSecondary.pattens.Line;
                line.Style = value;
                this.xAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LineColor - 축 선 색상
        /// <summary>
        /// Line color of the secondary X axis; it only stores the color and redraws the axis group.
        /// </summary>
        public Color AxisXSecondary_LineColor
        {
            get { return this.xAxisSecondary.pattens.Line.Color; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.xAxisSecondary.pattens.Line;
                line.Color = value;
                this.xAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LineWidth - 축 선 굵기
        /// <summary>
        /// Line width of the secondary X axis. No range check is made, so zero or negative widths
        /// are stored as given.
        /// </summary>
        public float AxisXSecondary_LineWidth
        {
            get { return this.xAxisSecondary.pattens.Line.Width; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.xAxisSecondary.pattens.Line;
                line.Width = value;
                this.xAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_MajorTickType - 눈금레이블 종류
        /// <summary>
        /// Major tick mark type of the secondary X axis; there is no equality check and only the
        /// axis group is rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisXSecondary_MajorTickType
        {
            get { return this.xAxisSecondary.pattens.MajortickMarkType; }
            set
            {
                this.xAxisSecondary.pattens.MajortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_MinorTickType - 보조눈금 종류
        /// <summary>
        /// Minor tick mark type of the secondary X axis; it stores the value and redraws the axis
        /// group.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisXSecondary_MinorTickType
        {
            get { return this.xAxisSecondary.pattens.MinortickMarkType; }
            set
            {
                this.xAxisSecondary.pattens.MinortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LabelLocation - 눈금레이블 위치
        /// <summary>
        /// Tick label placement of the secondary X axis. Margins are recomputed before the plot
        /// area and axis group are rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkLabelType AxisXSecondary_LabelLocation
        {
            get { return this.xAxisSecondary.pattens.TickMarkLabels; }
            set
            {
                this.xAxisSecondary.pattens.TickMarkLabels = value;

                if (this.checkRenew)
                {
                    this.Calc_PlaneMargins();
                    this.SetEntityPlotArea();
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LabelDecinalPlaces - 눈금레이블 숫자형식
        /// <summary>
        /// Decimal places for the secondary X tick labels, stored without a range check.
        /// </summary>
        public int AxisXSecondary_LabelDecinalPlaces
        {
            get { return this.xAxisSecondary.decinalPlaces; }
            set
            {
                this.xAxisSecondary.decinalPlaces = value;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_LabelFont - 축 눈금레이블 글꼴
        /// <summary>
        /// Tick label font of the secondary X axis. The flow matches the primary Y label font:
        /// compare, fill through FontFormatSetting, store, then margins, plot area and axis group.
        /// </summary>
        public Font AxisXSecondary_LabelFont
        {
            get { return this.xAxisSecondary.font.ToFont(); }
            set
            {
                if (this.xAxisSecondary.font.ToFont() != value)
                {
                    PlaneDraw.ChartData.FontFormat font = this.xAxisSecondary.font;
                    this.FontFormatSetting(ref font, value);
                    this.xAxisSecondary.font = font;

                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_LabelFontColor - 축 눈금레이블 글꼴 색상
        /// <summary>
        /// Tick label color of the secondary X axis. Only the color changes on a copied FontFormat,
        /// and only the axis group is redrawn.
        /// </summary>
        public Color AxisXSecondary_LabelFontColor
        {
            get { return this.xAxisSecondary.font.Color; }
            set
            {
                PlaneDraw.ChartData.FontFormat font = this.xAxisSecondary.font;
                font.Color = value;
                this.xAxisSecondary.font = font;

                if (this.checkRenew)
                {
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_AutoMax - 자동최대값
        /// <summary>
        /// Automatic maximum of the secondary X axis. Turning it on rescales from ScaleX together
        /// with the primary X maximum and minimum, then retouches assist and series. The secondary
        /// X group is rebuilt whether the flag was set or cleared.
        /// </summary>
        public bool AxisXSecondary_AutoMax
        {
            get { return this.xAxisSecondary.scale.IsAutoMaximum; }
            set
            {
                if (this.xAxisSecondary.scale.IsAutoMaximum != value)
                {
                    this.xAxisSecondary.scale.IsAutoMaximum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            // The primary X bounds are passed in maximum, minimum order as they
                            // stand at this moment, so a primary change must already be applied
                            // for the secondary scale to follow it.
                            this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_AutoMin - 자동최소값
        /// <summary>
        /// Automatic minimum of the secondary X axis, with the same flow as AutoMax: rescale
        /// against the primary X bounds and retouch only when turned on, then rebuild the group
        /// either way.
        /// </summary>
        public bool AxisXSecondary_AutoMin
        {
            get { return this.xAxisSecondary.scale.IsAutoMinimum; }
            set
            {
                if (this.xAxisSecondary.scale.IsAutoMinimum != value)
                {
                    this.xAxisSecondary.scale.IsAutoMinimum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_AutoMajorUnit - 자동주간격
        /// <summary>
        /// Automatic major unit of the secondary X axis. When turned on it rescales and retouches
        /// assist and series, then rebuilds the group in both cases.
        /// </summary>
        public bool AxisXSecondary_AutoMajorUnit
        {
            get { return this.xAxisSecondary.scale.IsAutoMajorUnit; }
            set
            {
                if (this.xAxisSecondary.scale.IsAutoMajorUnit != value)
                {
                    this.xAxisSecondary.scale.IsAutoMajorUnit = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_AutoMinorUnit - 자동보조간격
        /// <summary>
        /// Automatic minor unit of the secondary X axis. Turning it on only rescales against the
        /// primary X bounds before the group rebuild; assist and series are not retouched.
        /// </summary>
        public bool AxisXSecondary_AutoMinorUnit
        {
            get { return this.xAxisSecondary.scale.IsAutoMinorUnit; }
            set
            {
                if (this.xAxisSecondary.scale.IsAutoMinorUnit != value)
                {
                    this.xAxisSecondary.scale.IsAutoMinorUnit = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);
                        }
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_CrossType - 축 교차 결정방법
        /// <summary>
        /// Crossing type stored on the secondary X scale; the group rebuilt is the secondary Y
        /// axis. Margins are recomputed for every type except User.
        /// </summary>
        public PlaneDraw.ChartData.AxisCrossType AxisXSecondary_CrossType
        {
            get { return this.xAxisSecondary.scale.AxisCrossesAtType; }
            set
            {
                if (this.xAxisSecondary.scale.AxisCrossesAtType != value)
                {
                    this.xAxisSecondary.scale.AxisCrossesAtType = value;
                    if (this.checkRenew)
                    {
                        if (value != PlaneDraw.ChartData.AxisCrossType.User) this.Calc_PlaneMargins();
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_CrossesAt - 이 값에서 가로 축 교차
        /// <summary>
        /// Crossing value stored on the secondary X scale. A change recomputes margins and rebuilds
        /// the secondary Y axis group.
        /// </summary>
        public double AxisXSecondary_CrossesAt
        {
            get { return this.xAxisSecondary.scale.CrossesAt; }
            set
            {
                if (this.xAxisSecondary.scale.CrossesAt != value)
                {
                    this.xAxisSecondary.scale.CrossesAt = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_MajorUint() - 주간격 단위
        /// <summary>
        /// Major unit of the secondary X axis. It rescales against the primary X bounds, retouches
        /// assist and series and rebuilds the secondary X group; grid, legend and plot area are not
        /// rebuilt here.
        /// </summary>
        public double AxisXSecondary_MajorUint
        {
            get { return this.xAxisSecondary.scale.MajorUnit; }
            set
            {
                if (this.xAxisSecondary.scale.MajorUnit != value)
                {
                    this.xAxisSecondary.scale.MajorUnit = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_MinorUint() - 보조 간격 단위
        /// <summary>
        /// Minor unit of the secondary X axis; a change rescales against the primary X bounds and
        /// rebuilds only the group.
        /// </summary>
        public double AxisXSecondary_MinorUint
        {
            get { return this.xAxisSecondary.scale.MinorUnit; }
            set
            {
                if (this.xAxisSecondary.scale.MinorUnit != value)
                {
                    this.xAxisSecondary.scale.MinorUnit = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_Maximum - 최대값
        /// <summary>
        /// Maximum of the secondary X axis. It is stored, rescaled against the primary X bounds,
        /// followed by a retouch of assist and series and a rebuild of the group; no auto flag is
        /// consulted here.
        /// </summary>
        public double AxisXSecondary_Maximum
        {
            get { return this.xAxisSecondary.scale.Maximum; }
            set
            {
                if (this.xAxisSecondary.scale.Maximum != value)
                {
                    this.xAxisSecondary.scale.Maximum = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_Minimum - 최소값
        /// <summary>
        /// Minimum of the secondary X axis, with the same store, rescale, retouch and rebuild
        /// sequence as Maximum.
        /// </summary>
        public double AxisXSecondary_Minimum
        {
            get { return this.xAxisSecondary.scale.Minimum; }
            set
            {
                if (this.xAxisSecondary.scale.Minimum != value)
                {
                    this.xAxisSecondary.scale.Minimum = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_Reverse - 값을 반대 순서로 표시
        /// <summary>
        /// Reverses the secondary X axis. It recomputes margins, rebuilds the plot area and
        /// retouches assist and series; Calc_PlaneDirection is not called and no axis or legend
        /// group is rebuilt here.
        /// </summary>
        public bool AxisXSecondary_Reverse
        {
            get { return this.xAxisSecondary.scale.IsReverse; }
            set
            {
                if (this.xAxisSecondary.scale.IsReverse != value)
                {
                    this.xAxisSecondary.scale.IsReverse = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_ShowType - 축 보조 설정
        /// <summary>
        /// How the secondary X axis is shown. A change recomputes margins before rebuilding the
        /// plot area and the secondary X group.
        /// </summary>
        public PlaneDraw.ChartData.AxisShowType AxisXSecondary_ShowType
        {
            get { return this.xAxisSecondary.secondaryShowType; }
            set
            {
                if (this.xAxisSecondary.secondaryShowType != value)
                {
                    this.xAxisSecondary.secondaryShowType = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityXAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisXSecondary_IsPrivateRange - 개별영역 사용 여부
        /// <summary>
        /// Whether the secondary X axis uses a range of its own. SizeChange reads this flag with
        /// isShow and secondaryPrivateSize to decide how much width the primary X axis gets. With
        /// checkRenew set, the setter rescales, retouches assist and series, and rebuilds plot
        /// area, grid, legend and both Y axes.
        /// </summary>
        public bool AxisXSecondary_IsPrivateRange
        {
            get { return this.xAxisSecondary.isSecondaryPrivateRange; }
            set
            {
                if (this.xAxisSecondary.isSecondaryPrivateRange != value)
                {
                    this.xAxisSecondary.isSecondaryPrivateRange = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);

                        /// <연관끼리 재출력>
                        this.SetEntityPlotArea();
                        this.SetEntityGrid();
                        this.SetEntityLegend();
                        this.SetEntityYAxisPrimary();
                        this.SetEntityYAxisSecondary();
                    }

                    // These two rebuilds sit outside the checkRenew block, so both X axis groups
                    // are refreshed on every actual change, even while other rebuilds are
                    // deferred.
                    this.SetEntityXAxisPrimary();
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisXSecondary_PrivateSize - 개별 영역크기 비율
        /// <summary>
        /// Size ratio of the secondary X private range. When the secondary X axis is shown, uses a
        /// private range and this ratio is nonzero, SizeChange hands the primary X axis
        /// width/(1+|ratio|). For example, width 600 with ratio 0.5 passes int(600/1.5) = 400 to
        /// SetSize. The rebuild sequence matches IsPrivateRange, including the unconditional X axis
        /// rebuilds.
        /// </summary>
        public double AxisXSecondary_PrivateSize
        {
            get { return this.xAxisSecondary.secondaryPrivateSize; }
            set
            {
                if (this.xAxisSecondary.secondaryPrivateSize != value)
                {
                    this.xAxisSecondary.secondaryPrivateSize = value;
                    if (this.checkRenew)
                    {
                        this.xAxisSecondary.SetScale(this.drawPlane.ScaleX,
                                this.xAxisPrimary.scale.Maximum, this.xAxisPrimary.scale.Minimum);

                        this.RetouchEntityAssist(false);
                        this.RetouchEntitySeries(true);

                        /// <연관끼리 재출력>
                        this.SetEntityPlotArea();
                        this.SetEntityGrid();
                        this.SetEntityLegend();
                        this.SetEntityYAxisPrimary();
                        this.SetEntityYAxisSecondary();
                    }

                    this.SetEntityXAxisPrimary();
                    this.SetEntityXAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_Title - 표제
        /// <summary>
        /// Title text of the secondary Y axis. Equal text does nothing; a change recomputes
        /// margins, then rebuilds the plot area and the secondary Y group.
        /// </summary>
        public string AxisYSecondary_Title
        {
            get { return this.yAxisSecondary.title; }
            set
            {
                if (this.yAxisSecondary.title != value)
                {
                    this.yAxisSecondary.title = value;
                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisYSecondary_TitleFont - 표제 글꼴
        /// <summary>
        /// Title font of the secondary Y axis. It uses the same compare, FontFormatSetting and
        /// write-back pattern, then margins, plot area and axis group.
        /// </summary>
        public Font AxisYSecondary_TitleFont
        {
            get { return this.yAxisSecondary.titleFont.ToFont(); }
            set
            {
                if (this.yAxisSecondary.titleFont.ToFont() != value)
                {
                    PlaneDraw.ChartData.FontFormat font = this.yAxisSecondary.titleFont;
                    this.FontFormatSetting(ref font, value);
                    this.yAxisSecondary.titleFont = font;

                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisYSecondary_TitleColor - 표제 글꼴 색상
        /// <summary>
        /// Title color of the secondary Y axis. There is no equality check; only the color on a
        /// copied FontFormat changes and only the axis group is redrawn.
        /// </summary>
        public Color AxisYSecondary_TitleColor
        {
            get { return this.yAxisSecondary.titleFont.Color; }
            set
            {
                PlaneDraw.ChartData.FontFormat font = this.yAxisSecondary.titleFont;
                font.Color = value;
                this.yAxisSecondary.titleFont = font;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_TitleLocation - 표제 위치
        /// <summary>
        /// Title position of the secondary Y axis. Each assignment recomputes margins before the
        /// plot area and axis group rebuilds.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkLabelType AxisYSecondary_TitleLocation
        {
            get { return this.yAxisSecondary.titleLocationType; }
            set
            {
                this.yAxisSecondary.titleLocationType = value;
                if (this.checkRenew)
                {
                    this.Calc_PlaneMargins();
                    this.SetEntityPlotArea();
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LineViewType - 축 선 표시방법
        /// <summary>
        /// Line view type of the secondary Y axis. Automatic runs Calc_Axis before the group
        /// rebuild; other types skip it.
        /// </summary>
        public PlaneDraw.ChartData.PatternViewType AxisYSecondary_LineViewType
        {
            get { return this.yAxisSecondary.pattens.Line.ViewType; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.yAxisSecondary.pattens.Line;
                line.ViewType = value;
                this.yAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    if (line.ViewType == PlaneDraw.ChartData.PatternViewType.Automatic) this.Calc_Axis();
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LineStyle - 축 선 종류
        /// <summary>
        /// Line style of the secondary Y axis, written through a copied PatternLine and stored
        /// back.
        /// </summary>
        public BaseData.LType AxisYSecondary_LineStyle
        {
            get { return this.yAxisSecondary.pattens.Line.Style; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.yAxisSecondary.pattens.Line;
                line.Style = value;
                this.yAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LineColor - 축 선 색상
        /// <summary>
        /// Line color of the secondary Y axis, written through a copied PatternLine and stored
        /// back.
        /// </summary>
        public Color AxisYSecondary_LineColor
        {
            get { return this.yAxisSecondary.pattens.Line.Color; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.yAxisSecondary.pattens.Line;
                line.Color = value;
                this.yAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LineWidth - 축 선 굵기
        /// <summary>
        /// Line width of the secondary Y axis, stored without a range check.
        /// </summary>
        public float AxisYSecondary_LineWidth
        {
            get { return this.yAxisSecondary.pattens.Line.Width; }
            set
            {
                PlaneDraw.ChartData.PatternLine line = this.yAxisSecondary.pattens.Line;
                line.Width = value;
                this.yAxisSecondary.pattens.Line = line;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_MajorTickType - 눈금레이블 종류
        /// <summary>
        /// Major tick mark type of the secondary Y axis; only the axis group is rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisYSecondary_MajorTickType
        {
            get { return this.yAxisSecondary.pattens.MajortickMarkType; }
            set
            {
                this.yAxisSecondary.pattens.MajortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_MinorTickType - 보조눈금 종류
        /// <summary>
        /// Minor tick mark type of the secondary Y axis; only the axis group is rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkType AxisYSecondary_MinorTickType
        {
            get { return this.yAxisSecondary.pattens.MinortickMarkType; }
            set
            {
                this.yAxisSecondary.pattens.MinortickMarkType = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LabelLocation - 눈금레이블 위치
        /// <summary>
        /// Tick label placement of the secondary Y axis. Margins are recomputed before the plot
        /// area and axis group are rebuilt.
        /// </summary>
        public PlaneDraw.ChartData.TickMarkLabelType AxisYSecondary_LabelLocation
        {
            get { return this.yAxisSecondary.pattens.TickMarkLabels; }
            set
            {
                this.yAxisSecondary.pattens.TickMarkLabels = value;

                if (this.checkRenew)
                {
                    this.Calc_PlaneMargins();
                    this.SetEntityPlotArea();
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LabelDecinalPlaces - 눈금레이블 숫자형식
        /// <summary>
        /// Decimal places for the secondary Y tick labels, stored without a range check.
        /// </summary>
        public int AxisYSecondary_LabelDecinalPlaces
        {
            get { return this.yAxisSecondary.decinalPlaces; }
            set
            {
                this.yAxisSecondary.decinalPlaces = value;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_LabelFont - 축 눈금레이블 글꼴
        /// <summary>
        /// Tick label font of the secondary Y axis. Compare, fill and store, then margins, plot
        /// area and axis group in that order.
        /// </summary>
        public Font AxisYSecondary_LabelFont
        {
            get { return this.yAxisSecondary.font.ToFont(); }
            set
            {
                if (this.yAxisSecondary.font.ToFont() != value)
                {
                    PlaneDraw.ChartData.FontFormat font = this.yAxisSecondary.font;
                    this.FontFormatSetting(ref font, value);
                    this.yAxisSecondary.font = font;

                    if (this.checkRenew)
                    {
                        this.Calc_PlaneMargins();
                        this.SetEntityPlotArea();
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisYSecondary_LabelFontColor - 축 눈금레이블 글꼴 색상
        /// <summary>
        /// Tick label color of the secondary Y axis; only the color is replaced and only the axis
        /// group is redrawn.
        /// </summary>
        public Color AxisYSecondary_LabelFontColor
        {
            get { return this.yAxisSecondary.font.Color; }
            set
            {
                PlaneDraw.ChartData.FontFormat font = this.yAxisSecondary.font;
                font.Color = value;
                this.yAxisSecondary.font = font;

                if (this.checkRenew)
                {
                    this.SetEntityYAxisSecondary();
                }
            }
        }
        #endregion

        #region AxisYSecondary_AutoMax - 자동최대값
        /// <summary>
        /// Automatic maximum of the secondary Y axis. Turning it on rescales from ScaleY with the
        /// primary Y maximum and minimum, so the secondary range follows the primary bounds, then
        /// retouches assist and series. The group is rebuilt either way.
        /// </summary>
        public bool AxisYSecondary_AutoMax
        {
            get { return this.yAxisSecondary.scale.IsAutoMaximum; }
            set
            {
                if (this.yAxisSecondary.scale.IsAutoMaximum != value)
                {
                    this.yAxisSecondary.scale.IsAutoMaximum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisSecondary.SetScale(this.drawPlane.ScaleY,
                                this.yAxisPrimary.scale.Maximum, this.yAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisYSecondary_AutoMin - 자동최소값
        /// <summary>
        /// Automatic minimum of the secondary Y axis, with the same rescale against the primary Y
        /// bounds and retouch when turned on, and a group rebuild in both cases.
        /// </summary>
        public bool AxisYSecondary_AutoMin
        {
            get { return this.yAxisSecondary.scale.IsAutoMinimum; }
            set
            {
                if (this.yAxisSecondary.scale.IsAutoMinimum != value)
                {
                    this.yAxisSecondary.scale.IsAutoMinimum = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisSecondary.SetScale(this.drawPlane.ScaleY,
                                this.yAxisPrimary.scale.Maximum, this.yAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion

        #region AxisYSecondary_AutoMajorUnit - 자동주간격
        /// <summary>
        /// Automatic major unit of the secondary Y axis. When turned on it rescales against the
        /// primary Y bounds and retouches; the secondary Y group is rebuilt either way.
        /// </summary>
        public bool AxisYSecondary_AutoMajorUnit
        {
            get { return this.yAxisSecondary.scale.IsAutoMajorUnit; }
            set
            {
                if (this.yAxisSecondary.scale.IsAutoMajorUnit != value)
                {
                    this.yAxisSecondary.scale.IsAutoMajorUnit = value;
                    if (this.checkRenew)
                    {
                        if (value)
                        {
                            this.yAxisSecondary.SetScale(this.drawPlane.ScaleY,
                                this.yAxisPrimary.scale.Maximum, this.yAxisPrimary.scale.Minimum);

                            this.RetouchEntityAssist(false);
                            this.RetouchEntitySeries(true);
                        }
                        this.SetEntityYAxisSecondary();
                    }
                }
            }
        }
        #endregion
    }        
}
