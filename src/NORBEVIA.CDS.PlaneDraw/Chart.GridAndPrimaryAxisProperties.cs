/*
 * Exposes chart settings as properties that write into the shared option, xAxisPrimary and
 * yAxisPrimary state and then, only while checkRenew is true, recompute layout and rebuild the
 * drawn entities the change touches. Each setter has the same shape: store the new value, then
 * choose which recalculations to run. Settings that can change how much room text or ticks need
 * call Calc_PlaneMargins before the SetEntity calls, so the entities are rebuilt against the new
 * margins. Settings that only change appearance rebuild one entity. Scale changes first call
 * SetScale with drawPlane.ScaleX, then retouch the assist and series entities before rebuilding
 * the axes, grid and legend.
 */
using System.Drawing;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
	public partial class Chart
	{
		#region ** Property declaration
		/// <summary>
		/// Width is applied to both the primary and the secondary major Y grid line. Each line is
		/// read into a local, changed and assigned back, which is what makes the change stick if
		/// PatternLine is a value type. Without checkRenew only the stored option changes and the
		/// grid entity is left as it was.
		/// </summary>
		public float				Grid_YMajorWidth { 
			get { return option.gridLine.YMajor.Width; }
			set { 
				PatternLine yMaj = option.gridLine.YMajor;
				yMaj.Width			= value;
				option.gridLine.YMajor		= yMaj;
				yMaj				= option.gridLine.YMajorSecondary;
				yMaj.Width			= value;
				option.gridLine.YMajorSecondary	= yMaj;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		/// <summary>
		/// Only the primary minor X line takes the view type; the secondary line has its own
		/// property below. Choosing Automatic runs Calc_GridLine before the grid entity is rebuilt,
		/// so that the rebuild uses the computed values.
		/// </summary>
		public PatternViewType			Grid_XMinorViewType { 
			get { return option.gridLine.XMinor.ViewType; }
			set { 
				PatternLine xMin = option.gridLine.XMinor;
				xMin.ViewType			= value;
				option.gridLine.XMinor		= xMin;
				if (checkRenew) {
					if (xMin.ViewType == PatternViewType.Automatic)
						Calc_GridLine();
					SetEntityGrid();
				}
			}
		}
		/// <summary>
		/// Style, color and width setters for grid lines keep the primary and secondary lines of
		/// the same kind in step, while view type is set per line.
		/// </summary>
		public LType				Grid_XMinorStyle { 
			get { return option.gridLine.XMinor.Style; }
			set { 
				PatternLine xMin = option.gridLine.XMinor;
				xMin.Style			= value;
				option.gridLine.XMinor		= xMin;
				xMin				= option.gridLine.XMinorSecondary;
				xMin.Style			= value;
				option.gridLine.XMinorSecondary	= xMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		public Color				Grid_XMinorColor { 
			get { return option.gridLine.XMinor.Color; }
			set { 
				PatternLine xMin = option.gridLine.XMinor;
				xMin.Color			= value;
				option.gridLine.XMinor		= xMin;
				xMin				= option.gridLine.XMinorSecondary;
				xMin.Color			= value;
				option.gridLine.XMinorSecondary	= xMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		public float				Grid_XMinorWidth { 
			get { return option.gridLine.XMinor.Width; }
			set { 
				PatternLine xMin = option.gridLine.XMinor;
				xMin.Width			= value;
				option.gridLine.XMinor		= xMin;
				xMin				= option.gridLine.XMinorSecondary;
				xMin.Width			= value;
				option.gridLine.XMinorSecondary	= xMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		/// <summary>
		/// Unlike the other view type setters, this one runs Calc_GridLine for Automatic even when
		/// checkRenew is false. Only the grid rebuild waits on checkRenew.
		/// </summary>
		public PatternViewType			Grid_YMinorViewType { 
			get { return option.gridLine.YMinor.ViewType; }
			set { 
				PatternLine yMin = option.gridLine.YMinor;
				yMin.ViewType			= value;
				option.gridLine.YMinor		= yMin;
				if (yMin.ViewType == PatternViewType.Automatic)
					Calc_GridLine();
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		public LType				Grid_YMinorStyle { 
			get { return option.gridLine.YMinor.Style; }
			set {
				PatternLine yMin = option.gridLine.YMinor;
				yMin.Style			= value;
				option.gridLine.YMinor		= yMin;
				yMin				= option.gridLine.YMinorSecondary;
				yMin.Style			= value;
				option.gridLine.YMinorSecondary	= yMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		public Color				Grid_YMinorColor { 
			get { return option.gridLine.YMinor.Color; }
			set {
				PatternLine yMin = option.gridLine.YMinor;
				yMin.Color			= value;
				option.gridLine.YMinor		= yMin;
				yMin				= option.gridLine.YMinorSecondary;
				yMin.Color			= value;
				option.gridLine.YMinorSecondary	= yMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		public float				Grid_YMinorWidth { 
			get { return option.gridLine.YMinor.Width; }
			set {
				PatternLine yMin = option.gridLine.YMinor;
				yMin.Width			= value;
				option.gridLine.YMinor		= yMin;
				yMin				= option.gridLine.YMinorSecondary;
				yMin.Width			= value;
				option.gridLine.YMinorSecondary	= yMin;
				if (checkRenew) {
					SetEntityGrid();
				}
			}
		}
		/// <summary>
		/// Sets only the secondary major X line, leaving the primary line's view type unchanged.
		/// </summary>
		public PatternViewType			Grid_XMajorSecondaryViewType { 
			get { return option.gridLine.XMajorSecondary.ViewType; }
			set {
				PatternLine xMaj = option.gridLine.XMajorSecondary;
				xMaj.ViewType			= value;
				option.gridLine.XMajorSecondary	= xMaj;
				if (checkRenew) {
					if (xMaj.ViewType == PatternViewType.Automatic)
						Calc_GridLine();
					SetEntityGrid();
				}
			}
		}
		public PatternViewType			Grid_YMajorSecondaryViewType { 
			get { return option.gridLine.YMajorSecondary.ViewType; }
			set {
				PatternLine yMaj = option.gridLine.YMajorSecondary;
				yMaj.ViewType			= value;
				option.gridLine.YMajorSecondary	= yMaj;
				if (checkRenew) {
					if (yMaj.ViewType == PatternViewType.Automatic)
						Calc_GridLine();
					SetEntityGrid();
				}
			}
		}
		public PatternViewType			Grid_XMinorSecondaryViewType { 
			get { return option.gridLine.XMinorSecondary.ViewType; }
			set {
				PatternLine xMin = option.gridLine.XMinorSecondary;
				xMin.ViewType			= value;
				option.gridLine.XMinorSecondary	= xMin;
				if (checkRenew) {
					if (xMin.ViewType == PatternViewType.Automatic)
						Calc_GridLine();
					SetEntityGrid();
				}
			}
		}
		public PatternViewType			Grid_YMinorSecondaryViewType { 
			get { return option.gridLine.YMinorSecondary.ViewType; }
			set {
				PatternLine yMin = option.gridLine.YMinorSecondary;
				yMin.ViewType			= value;
				option.gridLine.YMinorSecondary	= yMin;
				if (checkRenew) {
					if (yMin.ViewType == PatternViewType.Automatic)
						Calc_GridLine();
					SetEntityGrid();
				}
			}
		}

		/// <summary>
		/// Showing or hiding the title changes the space above the plot, so margins are
		/// recalculated before the plot area is rebuilt. Setting the current value again skips all
		/// work.
		/// </summary>
		public bool		Option_TitleShow { 
			get { return option.titles.ChartTitleView; }
			set {
				if (option.titles.ChartTitleView != value) {
					option.titles.ChartTitleView = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
					}
				}
			}
		}
		/// <summary>
		/// Title text is compared with != on strings, which compares values, so assigning equal
		/// text does not trigger a relayout.
		/// </summary>
		public string	Option_Title { 
			get { return option.titles.ChartTitle; }
			set { 
				if (option.titles.ChartTitle != value) {
					option.titles.ChartTitle = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
					}
				}
			}
		}
		/// <summary>
		/// The stored FontFormat is updated through FontFormatSetting by ref and then written back.
		/// A different font can change the title's size, so margins are recalculated.
		/// </summary>
		public Font		Option_TitleFont { 
			get { return option.titles.ChartTitleFont.ToFont(); }
			set { 
				if (option.titles.ChartTitleFont.ToFont() != value) {
					FontFormat format = option.titles.ChartTitleFont;
					this.FontFormatSetting( ref format, value );
					option.titles.ChartTitleFont = format;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
					}
				}
			}
		}
		/// <summary>
		/// Color has no equality check and skips margin recalculation, because color does not
		/// change the size of the text. Only the plot area entity is rebuilt.
		/// </summary>
		public Color	Option_TitleColor { 
			get { return option.titles.ChartTitleFont.Color; }
			set { 
				FontFormat format	= option.titles.ChartTitleFont;
				format.Color		= value;
				option.titles.ChartTitleFont = format;
				if (checkRenew) {
					this.SetEntityPlotArea();
				}
			}
		}
		/// <summary>
		/// Margins are recalculated only when the title moves between the top group (TopCenter,
		/// TopLeft, TopRight) and any other location. For example, TopLeft to TopRight leaves
		/// margins alone and only rebuilds the plot area, while TopCenter to any non-top value
		/// recalculates them first.
		/// </summary>
		public TitleLocationType	Option_TitleLocation { 
			get { return option.titles.ChartTitleLocationType; }
			set {
				// wasTop is taken from the stored value before it is overwritten, so the switch
				// below must run before the assignment at the end.
				bool	wasTop = false, isTop = false;
				switch (option.titles.ChartTitleLocationType) {
					case TitleLocationType.TopCenter	:
					case TitleLocationType.TopLeft		:
					case TitleLocationType.TopRight		:
						wasTop = true;
						break;
				}
				switch (value) {
					case TitleLocationType.TopCenter	:
					case TitleLocationType.TopLeft		:
					case TitleLocationType.TopRight		:
						isTop = true;
						break;
				}
				option.titles.ChartTitleLocationType = value;
				if (checkRenew) {
					if (wasTop != isTop)
						this.Calc_PlaneMargins();
					this.SetEntityPlotArea();
				}
			}
		}
		/// <summary>
		/// The title space feeds into the margins, so any real change recalculates them.
		/// </summary>
		public int		Option_TitleSpace { 
			get { return option.titles.ChartTitleSpace; }
			set {
				if (option.titles.ChartTitleSpace != value) {
					option.titles.ChartTitleSpace = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
					}
				}
			}
		}

		/// <summary>
		/// Turning the legend on or off changes the room it takes, so margins are recalculated
		/// before the legend entity is rebuilt.
		/// </summary>
		public bool		Option_LegendShow {
			get { return option.legend.IsShow; }
			set {
				if (option.legend.IsShow != value) {
					option.legend.IsShow = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityLegend();
					}
				}
			}
		}
		public Color	Option_LegendColor {
			get { return option.legend.Color; }
			set {
				option.legend.Color = value;
				if (checkRenew) {
					this.SetEntityLegend();
				}
			}
		}
		/// <summary>
		/// Margins are recalculated only if the current legend space has a negative width or
		/// height. With a nonnegative space, moving the legend only rebuilds the legend entity.
		/// </summary>
		public TitleLocationType	Option_LegendLocation {
			get { return this.option.legend.LocationType; }
			set {
				if (option.legend.LocationType != value) {
					bool	check = false;
					// The check reads the space before LocationType is replaced. Space itself is
					// not changed here, so old and new location share it.
					if (option.legend.Space.Height < 0 || option.legend.Space.Width < 0)
						check = true;
					option.legend.LocationType = value;
					if (checkRenew) {
						if (check)
							this.Calc_PlaneMargins();
						this.SetEntityLegend();
					}
				}
			}
		}
		/// <summary>
		/// The legend font can change the legend's size, so margins are recalculated, unlike the
		/// color setters below.
		/// </summary>
		public Font	Option_LegendFont {
			get { return this.option.legend.Font.ToFont(); }
			set { 
				if (option.legend.Font.ToFont() != value) {
					FontFormat format = option.legend.Font;
					this.FontFormatSetting( ref format, value );
					option.legend.Font = format;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityLegend();
					}
				}
			}
		}
		public Color	Option_LegendFontColor {
			get { return option.legend.Font.Color; }
			set {
				FontFormat format	= option.legend.Font;
				format.Color		= value;
				option.legend.Font = format;
				if (checkRenew) {
					this.SetEntityLegend();
				}
			}
		}
		/// <summary>
		/// Automatic runs Calc_LegendLine first, so the legend rebuild picks up the computed
		/// outline.
		/// </summary>
		public PatternViewType	Option_LegendLineViewType {
			get { return option.legend.OutLine.ViewType; }
			set {
				PatternLine sLine = option.legend.OutLine;
				sLine.ViewType	= value;
				option.legend.OutLine = sLine;
				if (checkRenew) {
					if (sLine.ViewType == PatternViewType.Automatic)
						Calc_LegendLine();
					this.SetEntityLegend();
				}
			}
		}
		public LType	Option_LegendLineStyle {
			get { return option.legend.OutLine.Style; }
			set {
				PatternLine sLine = option.legend.OutLine;
				sLine.Style		= value;
				option.legend.OutLine = sLine;
				if (checkRenew) {
					this.SetEntityLegend();
				}
			}
		}
		public Color	Option_LegendLineColor {
			get { return option.legend.OutLine.Color; }
			set {
				PatternLine sLine = option.legend.OutLine;
				sLine.Color		= value;
				option.legend.OutLine = sLine;
				if (checkRenew) {
					this.SetEntityLegend();
				}
			}
		}
		public float	Option_LegendLineWidth {
			get { return option.legend.OutLine.Width; }
			set {
				PatternLine sLine = option.legend.OutLine;
				sLine.Width		= value;
				option.legend.OutLine = sLine;
				if (checkRenew) {
					this.SetEntityLegend();
				}
			}
		}
		/// <summary>
		/// Margins are recalculated unless the old and new sizes both have nonnegative width and
		/// height. For example, old (-1, 0) to new (10, 10) recalculates them, while old (5, 5) to
		/// new (10, 10) only rebuilds the legend.
		/// </summary>
		public Size		Option_LegendSpace {
			get { return option.legend.Space; }
			set {
				if (option.legend.Space != value) {
					bool	check = false;
					if (!( option.legend.Space.Height >= 0 && option.legend.Space.Width >= 0 && value.Height >= 0 && value.Width >= 0 ))
						check = true;
					option.legend.Space = value;
					if (checkRenew) {
						if (check)
							this.Calc_PlaneMargins();
						this.SetEntityLegend();
					}
				}
			}
		}

		/// <summary>
		/// Major tick length takes space outside the plot, so margins are recalculated, then the
		/// plot area and all four axes are rebuilt.
		/// </summary>
		public int		Option_MajorTickSize {
			get { return option.majorTickSize; }
			set {
				if (option.majorTickSize != value ) {
					option.majorTickSize = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityXAxisPrimary();
						this.SetEntityYAxisPrimary();
						this.SetEntityXAxisSecondary();
						this.SetEntityYAxisSecondary();
					}
				}
			}
		}
		/// <summary>
		/// Minor tick length rebuilds the four axes but not the margins or plot area, so any room
		/// for ticks follows only the major tick size.
		/// </summary>
		public int		Option_MinorTickSize {
			get { return option.minorTickSize; }
			set {
				if (option.minorTickSize != value ) {
					option.minorTickSize = value;
					if (checkRenew) {
						this.SetEntityXAxisPrimary();
						this.SetEntityYAxisPrimary();
						this.SetEntityXAxisSecondary();
						this.SetEntityYAxisSecondary();
					}
				}
			}
		}

		#region ** Primary X Axis Property declaration
		/// <summary>
		/// Axis title text changes the space beside the axis, so margins, plot area and the primary
		/// X axis are rebuilt in that order.
		/// </summary>
		public string				AxisXPrimary_Title { 
			get { return xAxisPrimary.title; }
			set { 
				if (xAxisPrimary.title != value ) {
					xAxisPrimary.title = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		public Font					AxisXPrimary_TitleFont { 
			get { return xAxisPrimary.titleFont.ToFont(); }
			set { 
				if (xAxisPrimary.titleFont.ToFont() != value) {
					FontFormat format = xAxisPrimary.titleFont;
					this.FontFormatSetting( ref format, value );
					xAxisPrimary.titleFont = format;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// Color changes rebuild only the axis entity, because the color does not change the space
		/// taken.
		/// </summary>
		public Color				AxisXPrimary_TitleColor { 
			get { return xAxisPrimary.titleFont.Color; }
			set { 
				FontFormat format		= xAxisPrimary.titleFont;
				format.Color			= value;
				xAxisPrimary.titleFont	= format;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// No equality check here: assigning the same location still recalculates margins and
		/// rebuilds the entities.
		/// </summary>
		public TickMarkLabelType	AxisXPrimary_TitleLocation { 
			get { return xAxisPrimary.titleLocationType; }
			set {
				xAxisPrimary.titleLocationType = value;
				if (checkRenew) {
					this.Calc_PlaneMargins();
					this.SetEntityPlotArea();
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Automatic runs Calc_Axis before the axis entity is rebuilt, so the entity uses the
		/// computed line.
		/// </summary>
		public PatternViewType		AxisXPrimary_LineViewType { 
			get { return xAxisPrimary.pattens.Line.ViewType; }
			set { 
				PatternLine line			= xAxisPrimary.pattens.Line;
				line.ViewType				= value;
				xAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					if (line.ViewType == PatternViewType.Automatic)
						Calc_Axis();
					this.SetEntityXAxisPrimary();
				}
			}
		}
		public LType				AxisXPrimary_LineStyle { 
			get { return xAxisPrimary.pattens.Line.Style; }
			set { 
				PatternLine line			= xAxisPrimary.pattens.Line;
				line.Style					= value;
				xAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		public Color				AxisXPrimary_LineColor { 
			get { return xAxisPrimary.pattens.Line.Color; }
			set { 
				PatternLine line			= xAxisPrimary.pattens.Line;
				line.Color					= value;
				xAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		public float				AxisXPrimary_LineWidth { 
			get { return xAxisPrimary.pattens.Line.Width; }
			set { 
				PatternLine line			= xAxisPrimary.pattens.Line;
				line.Width					= value;
				xAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Tick mark types only change the axis drawing, so no margins are recalculated here.
		/// </summary>
		public TickMarkType			AxisXPrimary_MajorTickType { 
			get { return xAxisPrimary.pattens.MajortickMarkType; }
			set { 
				xAxisPrimary.pattens.MajortickMarkType = value; 
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		public TickMarkType			AxisXPrimary_MinorTickType { 
			get { return xAxisPrimary.pattens.MinortickMarkType; }
			set { 
				xAxisPrimary.pattens.MinortickMarkType = value; 
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Label location can move labels inside or outside the plot, so margins are recalculated
		/// before the plot area and axis are rebuilt.
		/// </summary>
		public TickMarkLabelType	AxisXPrimary_LabelLocation { 
			get { return xAxisPrimary.pattens.TickMarkLabels; }
			set { 
				xAxisPrimary.pattens.TickMarkLabels = value; 
				if (checkRenew) {
					this.Calc_PlaneMargins();
					this.SetEntityPlotArea();
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Decimal places change only the label text drawn by the axis entity, so nothing else is
		/// rebuilt.
		/// </summary>
		public int				AxisXPrimary_LabelDecinalPlaces { 
			get { return xAxisPrimary.decinalPlaces; }
			set {
				xAxisPrimary.decinalPlaces = value;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		public Font					AxisXPrimary_LabelFont { 
			get { return xAxisPrimary.font.ToFont(); }
			set { 
				if (xAxisPrimary.font.ToFont() != value) {
					FontFormat format		= xAxisPrimary.font;
					this.FontFormatSetting( ref format, value );
					xAxisPrimary.font		= format;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		public Color				AxisXPrimary_LabelFontColor { 
			get { return xAxisPrimary.font.Color; }
			set { 
				FontFormat format		= xAxisPrimary.font;
				format.Color			= value;
				xAxisPrimary.font		= format;
				if (checkRenew) {
					this.SetEntityXAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Only switching auto maximum on recomputes the scale through SetScale with
		/// drawPlane.ScaleX. Assist entities are then retouched, series retouched, and the plot
		/// area, grid, legend and both Y axes rebuilt. Switching it off keeps the current scale
		/// values and only rebuilds the X axis entity.
		/// </summary>
		public bool			AxisXPrimary_AutoMax { 
			get { return xAxisPrimary.scale.IsAutoMaximum; }
			set {
				if (xAxisPrimary.scale.IsAutoMaximum != value) {
					xAxisPrimary.scale.IsAutoMaximum = value;
					if (checkRenew) {
						if (value) {
							this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
							RetouchEntityAssist( false );
							RetouchEntitySeries( true );
							this.SetEntityPlotArea();
							this.SetEntityGrid();
							this.SetEntityLegend();
							this.SetEntityYAxisPrimary();
							this.SetEntityYAxisSecondary();
						} 
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// Same flow as the auto maximum setter, except that the secondary Y axis is not rebuilt
		/// when auto minimum is switched on.
		/// </summary>
		public bool			AxisXPrimary_AutoMin { 
			get { return xAxisPrimary.scale.IsAutoMinimum; }
			set {
				if (xAxisPrimary.scale.IsAutoMinimum != value) {
					xAxisPrimary.scale.IsAutoMinimum = value;
					if (checkRenew) {
						if (value) {
							this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
							RetouchEntityAssist( false );
							RetouchEntitySeries( true );
							this.SetEntityPlotArea();
							this.SetEntityGrid();
							this.SetEntityLegend();
							this.SetEntityYAxisPrimary();
						} 
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// Switching auto major unit on recomputes the scale and then rebuilds the same set of
		/// entities as switching auto maximum on.
		/// </summary>
		public bool			AxisXPrimary_AutoMajorUnit { 
			get { return xAxisPrimary.scale.IsAutoMajorUnit; }
			set {
				if (xAxisPrimary.scale.IsAutoMajorUnit != value) {
					xAxisPrimary.scale.IsAutoMajorUnit = value;
					if (checkRenew) {
						if (value) {
							this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
							RetouchEntityAssist( false );
							RetouchEntitySeries( true );
							this.SetEntityPlotArea();
							this.SetEntityGrid();
							this.SetEntityLegend();
							this.SetEntityYAxisPrimary();
							this.SetEntityYAxisSecondary();
						}
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// Turning auto minor unit on calls SetScale but then rebuilds only the X axis, since the
		/// minor unit does not touch the other entities here.
		/// </summary>
		public bool			AxisXPrimary_AutoMinorUnit { 
			get { return xAxisPrimary.scale.IsAutoMinorUnit; }
			set {
				if (xAxisPrimary.scale.IsAutoMinorUnit != value) {
					xAxisPrimary.scale.IsAutoMinorUnit = value;
					if (checkRenew) {
						if (value) {
							this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
						}
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// Margins are recalculated for every cross type except User. The primary Y axis is rebuilt
		/// in every case, because the cross type decides where it meets the X axis.
		/// </summary>
		public AxisCrossType AxisXPrimary_CrossType{ 
			get { return xAxisPrimary.scale.AxisCrossesAtType; }
			set {
				if (xAxisPrimary.scale.AxisCrossesAtType != value) {
					xAxisPrimary.scale.AxisCrossesAtType = value;
					if (checkRenew) {
						if (value != AxisCrossType.User)
							Calc_PlaneMargins();
						SetEntityYAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// A new crossing value always recalculates margins and rebuilds the primary Y axis,
		/// whatever the cross type.
		/// </summary>
		public double	AxisXPrimary_CrossesAt{ 
			get { return xAxisPrimary.scale.CrossesAt; }
			set {
				if (xAxisPrimary.scale.CrossesAt != value) {
					xAxisPrimary.scale.CrossesAt = value;
					if (checkRenew) {
						Calc_PlaneMargins();
						SetEntityYAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// SetScale runs on every change, then assist and series are retouched and the X axis
		/// rebuilt. With a manual major unit the grid is also rebuilt, and if either bound is
		/// automatic the plot area, legend and both Y axes follow. For example, with
		/// IsAutoMajorUnit true only the X axis is rebuilt after the scale update.
		/// </summary>
		public double	AxisXPrimary_MajorUint{ 
			get { return xAxisPrimary.scale.MajorUnit; }
			set {
				if (xAxisPrimary.scale.MajorUnit != value) {
					xAxisPrimary.scale.MajorUnit = value;
					if (checkRenew) {
						this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
						RetouchEntityAssist( false );
						RetouchEntitySeries( true );
						this.SetEntityXAxisPrimary();
						// When the major unit is automatic, the stored value does not set the
						// scale, so the grid and the other entities are left as they are.
						if (!xAxisPrimary.scale.IsAutoMajorUnit) {
							this.SetEntityGrid();
							if (xAxisPrimary.scale.IsAutoMaximum || xAxisPrimary.scale.IsAutoMinimum) {
								this.SetEntityPlotArea();
								this.SetEntityLegend();
								this.SetEntityYAxisPrimary();
								this.SetEntityYAxisSecondary();
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// The minor unit updates the scale and rebuilds only the X axis, matching the auto minor
		/// unit setter.
		/// </summary>
		public double	AxisXPrimary_MinorUint{ 
			get { return xAxisPrimary.scale.MinorUnit; }
			set {
				if (xAxisPrimary.scale.MinorUnit != value) {
					xAxisPrimary.scale.MinorUnit = value;
					if (checkRenew) {
						this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
						this.SetEntityXAxisPrimary();
					}
				}
			}
		}
		/// <summary>
		/// After SetScale and the retouch calls, the wider rebuild runs only when the maximum is
		/// manual. With auto maximum on, the stored value does not drive the scale, so only the X
		/// axis is rebuilt.
		/// </summary>
		public double	AxisXPrimary_Maximum{ 
			get { return xAxisPrimary.scale.Maximum; }
			set {
				if (xAxisPrimary.scale.Maximum != value) {
					xAxisPrimary.scale.Maximum = value;
					if (checkRenew) {
						this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
						RetouchEntityAssist( false );
						RetouchEntitySeries( true );
						this.SetEntityXAxisPrimary();
						if (!xAxisPrimary.scale.IsAutoMaximum) {
							this.SetEntityPlotArea();
							this.SetEntityGrid();
							this.SetEntityLegend();
							this.SetEntityYAxisPrimary();
							this.SetEntityYAxisSecondary();
						}
					}
				}
			}
		}
		/// <summary>
		/// Mirrors the maximum setter for a manual minimum, but rebuilds only the primary Y axis
		/// and not the secondary one.
		/// </summary>
		public double	AxisXPrimary_Minimum{ 
			get { return xAxisPrimary.scale.Minimum; }
			set {
				if (xAxisPrimary.scale.Minimum != value) {
					xAxisPrimary.scale.Minimum = value;
					if (checkRenew) {
						this.xAxisPrimary.SetScale( this.drawPlane.ScaleX );
						RetouchEntityAssist( false );
						RetouchEntitySeries( true );
						this.SetEntityXAxisPrimary();
						if (!xAxisPrimary.scale.IsAutoMinimum) {
							this.SetEntityPlotArea();
							this.SetEntityGrid();
							this.SetEntityLegend();
							this.SetEntityYAxisPrimary();
						}
					}
				}
			}
		}
		/// <summary>
		/// Reversing changes the plane's direction, so Calc_PlaneDirection must run before the
		/// margins are recalculated. The plot area, assist entities, series and legend are then
		/// rebuilt in that order.
		/// </summary>
		public bool	AxisXPrimary_Reverse{ 
			get { return xAxisPrimary.scale.IsReverse; }
			set {
				if (xAxisPrimary.scale.IsReverse != value) {
					xAxisPrimary.scale.IsReverse = value;
					if (checkRenew) {
						Calc_PlaneDirection();
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.RetouchEntityAssist( false );
						this.RetouchEntitySeries( true );
						this.SetEntityLegend();
					}
				}
			}
		}
		#endregion
		#region ** Primary Y Axis Property declaration
		/// <summary>
		/// The Y axis title setters follow the X axis ones: text and font changes recalculate
		/// margins and rebuild the plot area and primary Y axis, and color changes rebuild only the
		/// axis.
		/// </summary>
		public string				AxisYPrimary_Title { 
			get { return yAxisPrimary.title; }
			set { 
				if (yAxisPrimary.title != value) {
					yAxisPrimary.title = value;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityYAxisPrimary();
					}
				}
			}
		}
		public Font					AxisYPrimary_TitleFont { 
			get { return yAxisPrimary.titleFont.ToFont(); }
			set { 
				if (yAxisPrimary.titleFont.ToFont() != value) {
					FontFormat format		= yAxisPrimary.titleFont;
					this.FontFormatSetting( ref format, value );
					yAxisPrimary.titleFont	= format;
					if (checkRenew) {
						this.Calc_PlaneMargins();
						this.SetEntityPlotArea();
						this.SetEntityYAxisPrimary();
					}
				}
			}
		}
		public Color				AxisYPrimary_TitleColor { 
			get { return yAxisPrimary.titleFont.Color; }
			set { 
				FontFormat format		= yAxisPrimary.titleFont;
				format.Color			= value;
				yAxisPrimary.titleFont	= format;
				if (checkRenew) {
					this.SetEntityYAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Like the X axis version, this has no equality check, so every assignment relays out the
		/// plot.
		/// </summary>
		public TickMarkLabelType	AxisYPrimary_TitleLocation { 
			get { return yAxisPrimary.titleLocationType; }
			set {
				yAxisPrimary.titleLocationType = value;
				if (checkRenew) {
					this.Calc_PlaneMargins();
					this.SetEntityPlotArea();
					this.SetEntityYAxisPrimary();
				}
			}
		}
		/// <summary>
		/// Automatic runs Calc_Axis before the primary Y axis is rebuilt. Style, color and width
		/// below only rebuild the axis entity.
		/// </summary>
		public PatternViewType		AxisYPrimary_LineViewType { 
			get { return yAxisPrimary.pattens.Line.ViewType; }
			set { 
				PatternLine line			= yAxisPrimary.pattens.Line;
				line.ViewType				= value;
				yAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					if (line.ViewType == PatternViewType.Automatic)
						Calc_Axis();
					this.SetEntityYAxisPrimary();
				}
			}
		}
		public LType				AxisYPrimary_LineStyle { 
			get { return yAxisPrimary.pattens.Line.Style; }
			set { 
				PatternLine line			= yAxisPrimary.pattens.Line;
				line.Style					= value;
				yAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityYAxisPrimary();
				}
			}
		}
		public Color				AxisYPrimary_LineColor { 
			get { return yAxisPrimary.pattens.Line.Color; }
			set { 
				PatternLine line			= yAxisPrimary.pattens.Line;
				line.Color					= value;
				yAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityYAxisPrimary();
				}
			}
		}
		public float				AxisYPrimary_LineWidth { 
			get { return yAxisPrimary.pattens.Line.Width; }
			set { 
				PatternLine line			= yAxisPrimary.pattens.Line;
				line.Width					= value;
				yAxisPrimary.pattens.Line	= line;
				if (checkRenew) {
					this.SetEntityYAxisPrimary();
				}
			}
		}
		#endregion
		#endregion
	}
}
