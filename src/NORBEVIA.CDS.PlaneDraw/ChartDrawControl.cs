/*
 * A Windows Forms user control that holds one Chart and paints it on a "paper" rectangle, with a
 * filled area outside the paper, an optional black border and an optional drop shadow. Data-series
 * and assist edits, and most property setters, pass straight to the chart and then, once the
 * control has loaded (checkLoad), call Draw. Draw recomputes paperRect and then drawRect, which
 * depends on it, and invalidates the control. The Paint handler then fills around the paper and
 * asks the chart to draw with its origin moved to drawRect. In the auto-scale modes the paper
 * fills the control minus autoScaleMargin and the chart is resized to fit it; in ManualScale the
 * paper takes the chart's own size and is centred, scrolled or clamped.
 */
namespace NORBEVIA.CDS.PlaneDraw
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
		
	/// <summary>
	/// Wraps the Chart held in drawChart. The constructor creates a default Chart, so the
	/// forwarding members work before SetChart supplies another one.
	/// </summary>
	public class ChartDrawControl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Stays false until the Load handler runs or CheckRenew(true) is called. While false,
        /// mutators only store values on the chart and skip relayout. CheckRenew and Load copy the
        /// same value into drawChart.CheckRenew.
        /// </summary>
        private bool checkLoad = false;
		/// <summary>
		/// Replaced as a whole by SetChart. DrawRectDrawing checks it for null before painting.
		/// </summary>
		private Chart drawChart;					//차트를 그림.
		
		/// <summary>
		/// Used only in ManualScale. When the paper fits, it records the centred offset. When the
		/// paper is larger than the client area and AutoScroll is off, it keeps the clamped offset
		/// that the next layout starts from.
		/// </summary>
		private System.Drawing.Point paperPosition;			//참조적 용지의 위치.
		
		/// <summary>
		/// Kept in control coordinates. PaperShadowDraw fills everything outside it and draws the
		/// border and shadow against its edges.
		/// </summary>
		private System.Drawing.Rectangle paperRect;			//실재 그름용지의 x,y,h,w
		/// <summary>
		/// Where the chart is drawn. Its Location becomes the graphics origin during
		/// DrawRectDrawing, and its Size is read back from the chart after each SizeChange.
		/// </summary>
		private System.Drawing.Rectangle drawRect;

		/// <summary>
		/// In the auto-scale modes, the gap between each control edge and the paper. Any positive
		/// side also makes PaperShadowDraw fill the outside area with paperOutColor.
		/// </summary>
		private System.Drawing.Printing.Margins autoScaleMargin;
		
		
		/// <summary>
		/// FixedSingle draws a black outline around paperRect; None draws no outline.
		/// </summary>
		private DrawPaperStyle paperStyle;
		/// <summary>
		/// Brush colour for the region outside paperRect.
		/// </summary>
		private System.Drawing.Color paperOutColor;
		/// <summary>
		/// When true, PaperShadowDraw adds 5-pixel black strips below and to the right of the
		/// paper.
		/// </summary>
		private bool paperShadow;

		//더블빠휘깅을 가할것인지.
		private bool doubleBuffer;

		/// <summary>
		/// Set only in the constructor. Any value other than ManualScale fits the paper to the
		/// control. AutoScale_Aniso also allows a second sizing pass in SetDrawRectSizeAndLocation.
		/// </summary>
		private ScaleType scaleMode;
		
		//기본 콤퍼넌트
		private System.ComponentModel.Container components = null;

		//Constructors         
        public ChartDrawControl()
		{
			// InitializeComponent attaches the Resize, Load and Paint handlers; the fields below
			// are set after that.
			InitializeComponent();
		
			scaleMode = ScaleType.AutoScale_Aniso;

			doubleBuffer = true;
			// Together these make the control paint its background inside WM_PAINT into an
			// off-screen buffer, which avoids flicker on each Invalidate from Draw.
			SetStyle(ControlStyles.AllPaintingInWmPaint, doubleBuffer);
			SetStyle(ControlStyles.DoubleBuffer, doubleBuffer);

            paperStyle = DrawPaperStyle.None;
			paperOutColor = SystemColors.ControlDark;

			// Only the area outside the paper is filled, so this white shows through as the paper
			// colour.
			this.BackColor = Color.White;
			
			paperPosition = new System.Drawing.Point(0,0);
			paperRect = new System.Drawing.Rectangle(0,0,0,0);
			drawRect = new System.Drawing.Rectangle(0,0,0,0);

			// All-zero margins make the auto-scaled paper cover the whole control. In that case
			// PaperShadowDraw skips the outside fill.
			autoScaleMargin = new System.Drawing.Printing.Margins(0,0,0,0);
						
			// A default chart so that Add, the properties and the EMF export work before SetChart
			// is ever called.
			drawChart = new Chart();
		}
				
		/// <summary>
		/// Disposes the designer container only when called from Dispose(), not from a finalizer,
		/// and then lets UserControl release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
			{
                if(components!=null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Size is assigned before the Resize handler is attached, so the initial 120x120 sizing
		/// does not run Draw while drawChart is still null.
		/// </summary>
		private void InitializeComponent()
		{
            this.Name = "ChartDrawControl";
			this.Size = new System.Drawing.Size(120, 120);
			this.Resize += new System.EventHandler(this.ChartDrawControl_Resize);
            this.Load += new EventHandler(ChartDrawControl_Load);
			this.Paint += new PaintEventHandler(ChartDrawControl_Paint);
			
		}


		
		/// <summary>
		/// Swaps in the given chart and lays it out at once, whether or not the control has loaded.
		/// The new chart's CheckRenew is not set here; only CheckRenew and the Load handler set it.
		/// </summary>
		public void SetChart(Chart chart)
		{
			drawChart = chart;
			SetPaperRectSizeAndLocation();
			SetDrawRectSizeAndLocation();
			// Draw repeats both layout steps and then queues a repaint.
			Draw();
		}


		/// <summary>
		/// Does not paint immediately. It rebuilds paperRect first, because drawRect is placed
		/// inside it, and Invalidate then queues a Paint that uses both rectangles.
		/// </summary>
		public void Draw()
		{
			SetPaperRectSizeAndLocation();
			SetDrawRectSizeAndLocation();
			Invalidate();
		}


		/// <summary>
		/// Passes the reset to the chart without relayout or repaint; callers such as CheckRenew
		/// follow it with Draw.
		/// </summary>
		public void ReSetting()
		{
			drawChart.ReSetting();
		}

		/// <summary>
		/// All three export overloads pass their arguments unchanged to the chart, which writes the
		/// metafile. This overload takes two scale factors.
		/// </summary>
		public void ConvertToEnhancedMetaFile(string filename, double scaleX, double scaleY)
		{
			drawChart.ConvertToEnhancedMetaFile(filename, scaleX,scaleY);
		}

		/// <summary>
		/// Passes only the file name; the chart decides the output size.
		/// </summary>
		public void ConvertToEnhancedMetaFile(string filename)
		{
			drawChart.ConvertToEnhancedMetaFile(filename);
		}

		/// <summary>
		/// Passes an explicit width and height in place of scale factors.
		/// </summary>
		public void ConvertToEnhancedMetaFile(string filename, int width, int height)
		{
			drawChart.ConvertToEnhancedMetaFile(filename, width,height);
		}

		/// <summary>
		/// This mutator and the six below follow the same pattern: change the chart's contents,
		/// then relayout and repaint only after load. Before load the change is kept and shown by
		/// the layout that Load performs.
		/// </summary>
		public void Add(ChartData.DataSeries data)
		{
			drawChart.Add(data);
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		} 

		/// <summary>
		/// Removes by series object; what happens when the series is not present is up to
		/// Chart.Remove.
		/// </summary>
		public void Remove(ChartData.DataSeries data)
		{
			drawChart.Remove(data);
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

		/// <summary>
		/// Removes by series name instead of by object; relayout is gated on checkLoad as in Add.
		/// </summary>
		public void Remove(string name)
		{
			drawChart.Remove(name);
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

		/// <summary>
		/// Empties the chart's data series and relayouts when loaded; the assist data is cleared
		/// separately by ClearAssist.
		/// </summary>
		public void Clear()
		{
			drawChart.Clear();
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

	
		/// <summary>
		/// Adds to the chart's assist data, kept separately from the data series.
		/// </summary>
		public void AddAssist(ChartData.ChartAssistData data)
		{
			drawChart.AddAssist(data);
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

		/// <summary>
		/// Removes one assist entry and relayouts when loaded.
		/// </summary>
		public void RemoveAssist(ChartData.ChartAssistData data)
		{
			drawChart.RemoveAssist(data);
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

		/// <summary>
		/// Clears every assist entry and relayouts when loaded.
		/// </summary>
		public void ClearAssist()
		{
			drawChart.ClearAssist();
			if (checkLoad)
			{
				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				Draw();
			}
		}

		/// <summary>
		/// Acts only when the flag actually changes, so repeated calls with the same value do
		/// nothing. The chained assignment sets the chart's CheckRenew and checkLoad together.
		/// Switching on resets the chart and redraws. Switching off only stops the automatic
		/// relayout, so later edits are stored until the flag is turned on again. For example,
		/// CheckRenew(false), three Add calls, then CheckRenew(true) gives one reset and one Draw
		/// instead of three.
		/// </summary>
		public void CheckRenew(bool check)
		{
			if (checkLoad != check)
			{
				checkLoad = drawChart.CheckRenew = check;
				
				if (check) 
				{
					ReSetting();
					Draw();
				}
			}
		}

		#region // 그래프 속성 Property설정/가져오기

		/// <summary>
		/// Each chart property in this region reads from drawChart and writes to it unchanged, with
		/// no range checks here. The setter redraws only when checkLoad is true, so setting many
		/// properties before load costs no layout work.
		/// </summary>
		public System.Drawing.Color PlotArea_AreaColor
		{
			get {return drawChart.PlotArea_AreaColor;}
			set {drawChart.PlotArea_AreaColor = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType PlotArea_BorderViewType
		{
			get {return drawChart.PlotArea_BorderViewType;}
			set {drawChart.PlotArea_BorderViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType PlotArea_BorderStyle
		{
			get {return drawChart.PlotArea_BorderStyle;}
			set {drawChart.PlotArea_BorderStyle = value; if (checkLoad) Draw();}
		}

		public System.Drawing.Color PlotArea_BorderColor
		{
			get {return drawChart.PlotArea_BorderColor;}
			set {drawChart.PlotArea_BorderColor = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Width is passed as a float to the chart; what zero or negative values do is up to Chart.
		/// </summary>
		public float PlotArea_BorderWidth
		{
			get {return drawChart.PlotArea_BorderWidth;}
			set {drawChart.PlotArea_BorderWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_XMajorViewType
		{
			get {return drawChart.Grid_XMajorViewType;}
			set {drawChart.Grid_XMajorViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType Grid_XMajorStyle
		{
			get {return drawChart.Grid_XMajorStyle;}
			set {drawChart.Grid_XMajorStyle = value; if (checkLoad) Draw();}
		}

		public System.Drawing.Color Grid_XMajorColor
		{
			get {return drawChart.Grid_XMajorColor;}
			set {drawChart.Grid_XMajorColor = value; if (checkLoad) Draw();}
		}

		public float Grid_XMajorWidth
		{
			get {return drawChart.Grid_XMajorWidth;}
			set {drawChart.Grid_XMajorWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_YMajorViewType
		{
			get {return drawChart.Grid_YMajorViewType;}
			set {drawChart.Grid_YMajorViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType Grid_YMajorStyle
		{
			get {return drawChart.Grid_YMajorStyle;}
			set {drawChart.Grid_YMajorStyle = value; if (checkLoad) Draw();}
		}

		public System.Drawing.Color Grid_YMajorColor
		{
			get {return drawChart.Grid_YMajorColor;}
			set {drawChart.Grid_YMajorColor = value; if (checkLoad) Draw();}
		}

		public float Grid_YMajorWidth
		{
			get {return drawChart.Grid_YMajorWidth;}
			set {drawChart.Grid_YMajorWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_XMinorViewType
		{
			get {return drawChart.Grid_XMinorViewType;}
			set {drawChart.Grid_XMinorViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType Grid_XMinorStyle
		{
			get {return drawChart.Grid_XMinorStyle;}
			set {drawChart.Grid_XMinorStyle = value; if (checkLoad) Draw();}
		}

		public System.Drawing.Color Grid_XMinorColor
		{
			get {return drawChart.Grid_XMinorColor;}
			set {drawChart.Grid_XMinorColor = value; if (checkLoad) Draw();}
		}

		public float Grid_XMinorWidth
		{
			get {return drawChart.Grid_XMinorWidth;}
			set {drawChart.Grid_XMinorWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_YMinorViewType
		{
			get {return drawChart.Grid_YMinorViewType;}
			set {drawChart.Grid_YMinorViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType Grid_YMinorStyle
		{
			get {return drawChart.Grid_YMinorStyle;}
			set {drawChart.Grid_YMinorStyle = value; if (checkLoad) Draw();}
		}

		public System.Drawing.Color Grid_YMinorColor
		{
			get {return drawChart.Grid_YMinorColor;}
			set {drawChart.Grid_YMinorColor = value; if (checkLoad) Draw();}
		}

		public float Grid_YMinorWidth
		{
			get {return drawChart.Grid_YMinorWidth;}
			set {drawChart.Grid_YMinorWidth = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// The four secondary grid properties carry only a view type; their style, colour and width
		/// have no properties in this class.
		/// </summary>
		public ChartData.PatternViewType Grid_XMajorSecondaryViewType
		{
			get {return drawChart.Grid_XMajorSecondaryViewType;}
			set {drawChart.Grid_XMajorSecondaryViewType = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_YMajorSecondaryViewType
		{
			get {return drawChart.Grid_YMajorSecondaryViewType;}
			set {drawChart.Grid_YMajorSecondaryViewType = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_XMinorSecondaryViewType
		{
			get {return drawChart.Grid_XMinorSecondaryViewType;}
			set {drawChart.Grid_XMinorSecondaryViewType = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Grid_YMinorSecondaryViewType
		{
			get {return drawChart.Grid_YMinorSecondaryViewType;}
			set {drawChart.Grid_YMinorSecondaryViewType = value; if (checkLoad) Draw();}
		}

		public bool Option_TitleShow
		{
			get {return drawChart.Option_TitleShow;}
			set {drawChart.Option_TitleShow = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Setting the text does not switch the title on; Option_TitleShow controls that
		/// separately.
		/// </summary>
		public string Option_Title
		{
			get {return drawChart.Option_Title;}
			set {drawChart.Option_Title = value; if (checkLoad) Draw();}
		}

		public Font	Option_TitleFont
		{
			get {return drawChart.Option_TitleFont;}
			set {drawChart.Option_TitleFont = value; if (checkLoad) Draw();}
		}

		public Color Option_TitleColor
		{
			get {return drawChart.Option_TitleColor;}
			set {drawChart.Option_TitleColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TitleLocationType Option_TitleLocation
		{
			get {return drawChart.Option_TitleLocation;}
			set {drawChart.Option_TitleLocation = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// The int is passed unchanged to the chart, which applies it during its own layout.
		/// </summary>
		public int Option_TitleSpace
		{
			get {return drawChart.Option_TitleSpace;}
			set {drawChart.Option_TitleSpace = value; if (checkLoad) Draw();}
		}

		public int Option_MajorTickSize
		{
			get {return drawChart.Option_MajorTickSize;}
			set {drawChart.Option_MajorTickSize = value; if (checkLoad) Draw();}
		}
		
		public int Option_MinorTickSize
		{
			get {return drawChart.Option_MinorTickSize;}
			set {drawChart.Option_MinorTickSize = value; if (checkLoad) Draw();}
		}
		
		public bool Option_LegendShow
		{
			get {return drawChart.Option_LegendShow;}
			set {drawChart.Option_LegendShow = value; if (checkLoad) Draw();}
		}

		public Color Option_LegendColor
		{
			get {return drawChart.Option_LegendColor;}
			set {drawChart.Option_LegendColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TitleLocationType Option_LegendLocation
		{
			get {return drawChart.Option_LegendLocation;}
			set {drawChart.Option_LegendLocation = value; if (checkLoad) Draw();}
		}

		public Font	Option_LegendFont
		{
			get {return drawChart.Option_LegendFont;}
			set {drawChart.Option_LegendFont = value; if (checkLoad) Draw();}
		}
		public Color Option_LegendFontColor
		{
			get {return drawChart.Option_LegendFontColor;}
			set {drawChart.Option_LegendFontColor = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType Option_LegendLineViewType
		{
			get {return drawChart.Option_LegendLineViewType;}
			set {drawChart.Option_LegendLineViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType Option_LegendLineStyle
		{
			get {return drawChart.Option_LegendLineStyle;}
			set {drawChart.Option_LegendLineStyle = value; if (checkLoad) Draw();}
		}

		public Color Option_LegendLineColor
		{
			get {return drawChart.Option_LegendLineColor;}
			set {drawChart.Option_LegendLineColor = value; if (checkLoad) Draw();}
		}

		public float Option_LegendLineWidth
		{
			get {return drawChart.Option_LegendLineWidth;}
			set {drawChart.Option_LegendLineWidth = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Unlike the other legend settings this is a Size, passed whole to the chart.
		/// </summary>
		public Size Option_LegendSpace
		{
			get {return drawChart.Option_LegendSpace;}
			set {drawChart.Option_LegendSpace = value; if (checkLoad) Draw();}
		}
        
		/// <summary>
		/// Properties named AxisPrimaryX_ map to the chart's AxisXPrimary_ members, and the Y and
		/// secondary groups follow the same renaming.
		/// </summary>
		public string AxisPrimaryX_Title
		{
			get {return drawChart.AxisXPrimary_Title;}
			set {drawChart.AxisXPrimary_Title = value; if (checkLoad) Draw();}
		}

		public Font	AxisPrimaryX_TitleFont
		{
			get {return drawChart.AxisXPrimary_TitleFont;}
			set {drawChart.AxisXPrimary_TitleFont = value; if (checkLoad) Draw();}
		}
		public Color AxisPrimaryX_TitleColor
		{
			get {return drawChart.AxisXPrimary_TitleColor;}
			set {drawChart.AxisXPrimary_TitleColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisPrimaryX_TitleLocation
		{
			get {return drawChart.AxisXPrimary_TitleLocation;}
			set {drawChart.AxisXPrimary_TitleLocation = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType AxisPrimaryX_LineViewType
		{
			get {return drawChart.AxisXPrimary_LineViewType;}
			set {drawChart.AxisXPrimary_LineViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType AxisPrimaryX_LineStyle
		{
			get {return drawChart.AxisXPrimary_LineStyle;}
			set {drawChart.AxisXPrimary_LineStyle = value; if (checkLoad) Draw();}
		}

		public Color AxisPrimaryX_LineColor
		{
			get {return drawChart.AxisXPrimary_LineColor;}
			set {drawChart.AxisXPrimary_LineColor = value; if (checkLoad) Draw();}
		}

		public float AxisPrimaryX_LineWidth
		{
			get {return drawChart.AxisXPrimary_LineWidth;}
			set {drawChart.AxisXPrimary_LineWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkType AxisPrimaryX_MajorTickType
		{
			get {return drawChart.AxisXPrimary_MajorTickType;}
			set {drawChart.AxisXPrimary_MajorTickType = value; if (checkLoad) Draw();}
		}
		public ChartData.TickMarkType AxisPrimaryX_MinorTickType
		{
			get {return drawChart.AxisXPrimary_MinorTickType;}
			set {drawChart.AxisXPrimary_MinorTickType = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisPrimaryX_LabelLocation
		{
			get {return drawChart.AxisXPrimary_LabelLocation;}
			set {drawChart.AxisXPrimary_LabelLocation = value; if (checkLoad) Draw();}
		}
		
		/// <summary>
		/// Spelled LabelDecinalPlaces here and on the chart; the value is passed on unchanged.
		/// </summary>
		public int AxisPrimaryX_LabelDecinalPlaces
		{
			get {return drawChart.AxisXPrimary_LabelDecinalPlaces;}
			set {drawChart.AxisXPrimary_LabelDecinalPlaces = value; if (checkLoad) Draw();}
		}
      
		public Font	AxisPrimaryX_LabelFont
		{
			get {return drawChart.AxisXPrimary_LabelFont;}
			set {drawChart.AxisXPrimary_LabelFont = value; if (checkLoad) Draw();}
		}
		public Color AxisPrimaryX_LabelFontColor
		{
			get {return drawChart.AxisXPrimary_LabelFontColor;}
			set {drawChart.AxisXPrimary_LabelFontColor = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// When the Auto flags are true the chart chooses the limit or unit itself; Maximum,
		/// Minimum and the tick units below store explicit values that the chart reads.
		/// </summary>
		public bool AxisPrimaryX_AutoMax
		{
			get {return drawChart.AxisXPrimary_AutoMax;}
			set {drawChart.AxisXPrimary_AutoMax = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryX_AutoMin
		{
			get {return drawChart.AxisXPrimary_AutoMin;}
			set {drawChart.AxisXPrimary_AutoMin = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryX_AutoMajorUnit
		{
			get {return drawChart.AxisXPrimary_AutoMajorUnit;}
			set {drawChart.AxisXPrimary_AutoMajorUnit = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryX_AutoMinorUnit
		{
			get {return drawChart.AxisXPrimary_AutoMinorUnit;}
			set {drawChart.AxisXPrimary_AutoMinorUnit = value; if (checkLoad) Draw();}
		}

		public ChartData.AxisCrossType AxisPrimaryX_CrossType
		{
			get {return drawChart.AxisXPrimary_CrossType;}
			set {drawChart.AxisXPrimary_CrossType = value; if (checkLoad) Draw();}
		}

		public double AxisPrimaryX_CrossesAt
		{
			get {return drawChart.AxisXPrimary_CrossesAt;}
			set {drawChart.AxisXPrimary_CrossesAt = value; if (checkLoad) Draw();}
		}
		/// <summary>
		/// Forwards to the chart's AxisXPrimary_MajorUint; the control property adds "Tick" to the
		/// name.
		/// </summary>
		public double AxisPrimaryX_TickMajorUint
		{
			get {return drawChart.AxisXPrimary_MajorUint;}
			set {drawChart.AxisXPrimary_MajorUint = value; if (checkLoad) Draw();}
		}
		public double AxisPrimaryX_TickMinorUint
		{
			get {return drawChart.AxisXPrimary_MinorUint;}
			set {drawChart.AxisXPrimary_MinorUint = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// No check is made here that Maximum exceeds Minimum; the pair is stored as given.
		/// </summary>
		public double AxisPrimaryX_Maximum
		{
			get {return drawChart.AxisXPrimary_Maximum;}
			set {drawChart.AxisXPrimary_Maximum = value; if (checkLoad) Draw();}
		}
		public double AxisPrimaryX_Minimum
		{	
			get {return drawChart.AxisXPrimary_Minimum;}
			set {drawChart.AxisXPrimary_Minimum = value; if (checkLoad) Draw();}
		}
		public bool AxisPrimaryX_Reverse
		{
			get {return drawChart.AxisXPrimary_Reverse;}
			set {drawChart.AxisXPrimary_Reverse = value; if (checkLoad) Draw();}
		}
		
		public string AxisPrimaryY_Title
		{
			get {return drawChart.AxisYPrimary_Title;}
			set {drawChart.AxisYPrimary_Title = value; if (checkLoad) Draw();}
		}

		public Font	AxisPrimaryY_TitleFont
		{
			get {return drawChart.AxisYPrimary_TitleFont;}
			set {drawChart.AxisYPrimary_TitleFont = value; if (checkLoad) Draw();}
		}
		public Color AxisPrimaryY_TitleColor
		{
			get {return drawChart.AxisYPrimary_TitleColor;}
			set {drawChart.AxisYPrimary_TitleColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisPrimaryY_TitleLocation
		{
			get {return drawChart.AxisYPrimary_TitleLocation;}
			set {drawChart.AxisYPrimary_TitleLocation = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType AxisPrimaryY_LineViewType
		{
			get {return drawChart.AxisYPrimary_LineViewType;}
			set {drawChart.AxisYPrimary_LineViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType AxisPrimaryY_LineStyle
		{
			get {return drawChart.AxisYPrimary_LineStyle;}
			set {drawChart.AxisYPrimary_LineStyle = value; if (checkLoad) Draw();}
		}

		public Color AxisPrimaryY_LineColor
		{
			get {return drawChart.AxisYPrimary_LineColor;}
			set {drawChart.AxisYPrimary_LineColor = value; if (checkLoad) Draw();}
		}

		public float AxisPrimaryY_LineWidth
		{
			get {return drawChart.AxisYPrimary_LineWidth;}
			set {drawChart.AxisYPrimary_LineWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkType AxisPrimaryY_MajorTickType
		{
			get {return drawChart.AxisYPrimary_MajorTickType;}
			set {drawChart.AxisYPrimary_MajorTickType = value; if (checkLoad) Draw();}
		}
		public ChartData.TickMarkType AxisPrimaryY_MinorTickType
		{
			get {return drawChart.AxisYPrimary_MinorTickType;}
			set {drawChart.AxisYPrimary_MinorTickType = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisPrimaryY_LabelLocation
		{
			get {return drawChart.AxisYPrimary_LabelLocation;}
			set {drawChart.AxisYPrimary_LabelLocation = value; if (checkLoad) Draw();}
		}
		
		public int AxisPrimaryY_LabelDecinalPlaces
		{
			get {return drawChart.AxisYPrimary_LabelDecinalPlaces;}
			set {drawChart.AxisYPrimary_LabelDecinalPlaces = value; if (checkLoad) Draw();}
		}
      
		public Font	AxisPrimaryY_LabelFont
		{
			get {return drawChart.AxisYPrimary_LabelFont;}
			set {drawChart.AxisYPrimary_LabelFont = value; if (checkLoad) Draw();}
		}
		public Color AxisPrimaryY_LabelFontColor
		{
			get {return drawChart.AxisYPrimary_LabelFontColor;}
			set {drawChart.AxisYPrimary_LabelFontColor = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryY_AutoMax
		{
			get {return drawChart.AxisYPrimary_AutoMax;}
			set {drawChart.AxisYPrimary_AutoMax = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryY_AutoMin
		{
			get {return drawChart.AxisYPrimary_AutoMin;}
			set {drawChart.AxisYPrimary_AutoMin = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryY_AutoMajorUnit
		{
			get {return drawChart.AxisYPrimary_AutoMajorUnit;}
			set {drawChart.AxisYPrimary_AutoMajorUnit = value; if (checkLoad) Draw();}
		}

		public bool AxisPrimaryY_AutoMinorUnit
		{
			get {return drawChart.AxisYPrimary_AutoMinorUnit;}
			set {drawChart.AxisYPrimary_AutoMinorUnit = value; if (checkLoad) Draw();}
		}

		public ChartData.AxisCrossType AxisPrimaryY_CrossType
		{
			get {return drawChart.AxisYPrimary_CrossType;}
			set {drawChart.AxisYPrimary_CrossType = value; if (checkLoad) Draw();}
		}

		public double AxisPrimaryY_CrossesAt
		{
			get {return drawChart.AxisYPrimary_CrossesAt;}
			set {drawChart.AxisYPrimary_CrossesAt = value; if (checkLoad) Draw();}
		}
		public double AxisPrimaryY_TickMajorUint
		{
			get {return drawChart.AxisYPrimary_MajorUint;}
			set {drawChart.AxisYPrimary_MajorUint = value; if (checkLoad) Draw();}
		}
		public double AxisPrimaryY_TickMinorUint
		{
			get {return drawChart.AxisYPrimary_MinorUint;}
			set {drawChart.AxisYPrimary_MinorUint = value; if (checkLoad) Draw();}
		}

		public double AxisPrimaryY_Maximum
		{
			get {return drawChart.AxisYPrimary_Maximum;}
			set {drawChart.AxisYPrimary_Maximum = value; if (checkLoad) Draw();}
		}
		public double AxisPrimaryY_Minimum
		{	
			get {return drawChart.AxisYPrimary_Minimum;}
			set {drawChart.AxisYPrimary_Minimum = value; if (checkLoad) Draw();}
		}
		public bool AxisPrimaryY_Reverse
		{
			get {return drawChart.AxisYPrimary_Reverse;}
			set {drawChart.AxisYPrimary_Reverse = value; if (checkLoad) Draw();}
		}

		//Axis 2
		public string AxisSecondaryX_Title
		{
			get {return drawChart.AxisXSecondary_Title;}
			set {drawChart.AxisXSecondary_Title = value; if (checkLoad) Draw();}
		}

		public Font	AxisSecondaryX_TitleFont
		{
			get {return drawChart.AxisXSecondary_TitleFont;}
			set {drawChart.AxisXSecondary_TitleFont = value; if (checkLoad) Draw();}
		}
		public Color AxisSecondaryX_TitleColor
		{
			get {return drawChart.AxisXSecondary_TitleColor;}
			set {drawChart.AxisXSecondary_TitleColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisSecondaryX_TitleLocation
		{
			get {return drawChart.AxisXSecondary_TitleLocation;}
			set {drawChart.AxisXSecondary_TitleLocation = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType AxisSecondaryX_LineViewType
		{
			get {return drawChart.AxisXSecondary_LineViewType;}
			set {drawChart.AxisXSecondary_LineViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType AxisSecondaryX_LineStyle
		{
			get {return drawChart.AxisXSecondary_LineStyle;}
			set {drawChart.AxisXSecondary_LineStyle = value; if (checkLoad) Draw();}
		}

		public Color AxisSecondaryX_LineColor
		{
			get {return drawChart.AxisXSecondary_LineColor;}
			set {drawChart.AxisXSecondary_LineColor = value; if (checkLoad) Draw();}
		}

		public float AxisSecondaryX_LineWidth
		{
			get {return drawChart.AxisXSecondary_LineWidth;}
			set {drawChart.AxisXSecondary_LineWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkType AxisSecondaryX_MajorTickType
		{
			get {return drawChart.AxisXSecondary_MajorTickType;}
			set {drawChart.AxisXSecondary_MajorTickType = value; if (checkLoad) Draw();}
		}
		public ChartData.TickMarkType AxisSecondaryX_MinorTickType
		{
			get {return drawChart.AxisXSecondary_MinorTickType;}
			set {drawChart.AxisXSecondary_MinorTickType = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisSecondaryX_LabelLocation
		{
			get {return drawChart.AxisXSecondary_LabelLocation;}
			set {drawChart.AxisXSecondary_LabelLocation = value; if (checkLoad) Draw();}
		}
		
		public int AxisSecondaryX_LabelDecinalPlaces
		{
			get {return drawChart.AxisXSecondary_LabelDecinalPlaces;}
			set {drawChart.AxisXSecondary_LabelDecinalPlaces = value; if (checkLoad) Draw();}
		}
      
		public Font	AxisSecondaryX_LabelFont
		{
			get {return drawChart.AxisXSecondary_LabelFont;}
			set {drawChart.AxisXSecondary_LabelFont = value; if (checkLoad) Draw();}
		}
		public Color AxisSecondaryX_LabelFontColor
		{
			get {return drawChart.AxisXSecondary_LabelFontColor;}
			set {drawChart.AxisXSecondary_LabelFontColor = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryX_AutoMax
		{
			get {return drawChart.AxisXSecondary_AutoMax;}
			set {drawChart.AxisXSecondary_AutoMax = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryX_AutoMin
		{
			get {return drawChart.AxisXSecondary_AutoMin;}
			set {drawChart.AxisXSecondary_AutoMin = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryX_AutoMajorUnit
		{
			get {return drawChart.AxisXSecondary_AutoMajorUnit;}
			set {drawChart.AxisXSecondary_AutoMajorUnit = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryX_AutoMinorUnit
		{
			get {return drawChart.AxisXSecondary_AutoMinorUnit;}
			set {drawChart.AxisXSecondary_AutoMinorUnit = value; if (checkLoad) Draw();}
		}

		public ChartData.AxisCrossType AxisSecondaryX_CrossType
		{
			get {return drawChart.AxisXSecondary_CrossType;}
			set {drawChart.AxisXSecondary_CrossType = value; if (checkLoad) Draw();}
		}

		public double AxisSecondaryX_CrossesAt
		{
			get {return drawChart.AxisXSecondary_CrossesAt;}
			set {drawChart.AxisXSecondary_CrossesAt = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryX_TickMajorUint
		{
			get {return drawChart.AxisXSecondary_MajorUint;}
			set {drawChart.AxisXSecondary_MajorUint = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryX_TickMinorUint
		{
			get {return drawChart.AxisXSecondary_MinorUint;}
			set {drawChart.AxisXSecondary_MinorUint = value; if (checkLoad) Draw();}
		}

		public double AxisSecondaryX_Maximum
		{
			get {return drawChart.AxisXSecondary_Maximum;}
			set {drawChart.AxisXSecondary_Maximum = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryX_Minimum
		{	
			get {return drawChart.AxisXSecondary_Minimum;}
			set {drawChart.AxisXSecondary_Minimum = value; if (checkLoad) Draw();}
		}
		public bool AxisSecondaryX_Reverse
		{
			get {return drawChart.AxisXSecondary_Reverse;}
			set {drawChart.AxisXSecondary_Reverse = value; if (checkLoad) Draw();}
		}

		public ChartData.AxisShowType AxisSecondaryX_ShowType
		{
			get {return drawChart.AxisXSecondary_ShowType;}
			set {drawChart.AxisXSecondary_ShowType = value; if (checkLoad) Draw();}
		}
		/// <summary>
		/// Passed to the chart together with AxisSecondaryX_PrivateSize; this class does not
		/// combine the two.
		/// </summary>
		public bool AxisSecondaryX_IsPrivateRange
		{
			get {return drawChart.AxisXSecondary_IsPrivateRange;}
			set {drawChart.AxisXSecondary_IsPrivateRange = value; if (checkLoad) Draw();}
		}
		
		public double AxisSecondaryX_PrivateSize
		{
			get {return drawChart.AxisXSecondary_PrivateSize;}
			set {drawChart.AxisXSecondary_PrivateSize = value; if (checkLoad) Draw();}
		}
		
		//secondary Y
		public string AxisSecondaryY_Title
		{
			get {return drawChart.AxisYSecondary_Title;}
			set {drawChart.AxisYSecondary_Title = value; if (checkLoad) Draw();}
		}

		public Font	AxisSecondaryY_TitleFont
		{
			get {return drawChart.AxisYSecondary_TitleFont;}
			set {drawChart.AxisYSecondary_TitleFont = value; if (checkLoad) Draw();}
		}
		public Color AxisSecondaryY_TitleColor
		{
			get {return drawChart.AxisYSecondary_TitleColor;}
			set {drawChart.AxisYSecondary_TitleColor = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisSecondaryY_TitleLocation
		{
			get {return drawChart.AxisYSecondary_TitleLocation;}
			set {drawChart.AxisYSecondary_TitleLocation = value; if (checkLoad) Draw();}
		}

		public ChartData.PatternViewType AxisSecondaryY_LineViewType
		{
			get {return drawChart.AxisYSecondary_LineViewType;}
			set {drawChart.AxisYSecondary_LineViewType = value; if (checkLoad) Draw();}
		}

		public BaseData.LType AxisSecondaryY_LineStyle
		{
			get {return drawChart.AxisYSecondary_LineStyle;}
			set {drawChart.AxisYSecondary_LineStyle = value; if (checkLoad) Draw();}
		}

		public Color AxisSecondaryY_LineColor
		{
			get {return drawChart.AxisYSecondary_LineColor;}
			set {drawChart.AxisYSecondary_LineColor = value; if (checkLoad) Draw();}
		}

		public float AxisSecondaryY_LineWidth
		{
			get {return drawChart.AxisYSecondary_LineWidth;}
			set {drawChart.AxisYSecondary_LineWidth = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkType AxisSecondaryY_MajorTickType
		{
			get {return drawChart.AxisYSecondary_MajorTickType;}
			set {drawChart.AxisYSecondary_MajorTickType = value; if (checkLoad) Draw();}
		}
		public ChartData.TickMarkType AxisSecondaryY_MinorTickType
		{
			get {return drawChart.AxisYSecondary_MinorTickType;}
			set {drawChart.AxisYSecondary_MinorTickType = value; if (checkLoad) Draw();}
		}

		public ChartData.TickMarkLabelType AxisSecondaryY_LabelLocation
		{
			get {return drawChart.AxisYSecondary_LabelLocation;}
			set {drawChart.AxisYSecondary_LabelLocation = value; if (checkLoad) Draw();}
		}
		
		public int AxisSecondaryY_LabelDecinalPlaces
		{
			get {return drawChart.AxisYSecondary_LabelDecinalPlaces;}
			set {drawChart.AxisYSecondary_LabelDecinalPlaces = value; if (checkLoad) Draw();}
		}
      
		public Font	AxisSecondaryY_LabelFont
		{
			get {return drawChart.AxisYSecondary_LabelFont;}
			set {drawChart.AxisYSecondary_LabelFont = value; if (checkLoad) Draw();}
		}
		public Color AxisSecondaryY_LabelFontColor
		{
			get {return drawChart.AxisYSecondary_LabelFontColor;}
			set {drawChart.AxisYSecondary_LabelFontColor = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryY_AutoMax
		{
			get {return drawChart.AxisYSecondary_AutoMax;}
			set {drawChart.AxisYSecondary_AutoMax = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryY_AutoMin
		{
			get {return drawChart.AxisYSecondary_AutoMin;}
			set {drawChart.AxisYSecondary_AutoMin = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryY_AutoMajorUnit
		{
			get {return drawChart.AxisYSecondary_AutoMajorUnit;}
			set {drawChart.AxisYSecondary_AutoMajorUnit = value; if (checkLoad) Draw();}
		}

		public bool AxisSecondaryY_AutoMinorUnit
		{
			get {return drawChart.AxisYSecondary_AutoMinorUnit;}
			set {drawChart.AxisYSecondary_AutoMinorUnit = value; if (checkLoad) Draw();}
		}

		public ChartData.AxisCrossType AxisSecondaryY_CrossType
		{
			get {return drawChart.AxisYSecondary_CrossType;}
			set {drawChart.AxisYSecondary_CrossType = value; if (checkLoad) Draw();}
		}

		public double AxisSecondaryY_CrossesAt
		{
			get {return drawChart.AxisYSecondary_CrossesAt;}
			set {drawChart.AxisYSecondary_CrossesAt = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryY_TickMajorUint
		{
			get {return drawChart.AxisYSecondary_MajorUint;}
			set {drawChart.AxisYSecondary_MajorUint = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryY_TickMinorUint
		{
			get {return drawChart.AxisYSecondary_MinorUint;}
			set {drawChart.AxisYSecondary_MinorUint = value; if (checkLoad) Draw();}
		}

		public double AxisSecondaryY_Maximum
		{
			get {return drawChart.AxisYSecondary_Maximum;}
			set {drawChart.AxisYSecondary_Maximum = value; if (checkLoad) Draw();}
		}
		public double AxisSecondaryY_Minimum
		{	
			get {return drawChart.AxisYSecondary_Minimum;}
			set {drawChart.AxisYSecondary_Minimum = value; if (checkLoad) Draw();}
		}
		public bool AxisSecondaryY_Reverse
		{
			get {return drawChart.AxisYSecondary_Reverse;}
			set {drawChart.AxisYSecondary_Reverse = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Mirrors AxisSecondaryX_ShowType for the secondary Y axis.
		/// </summary>
		public ChartData.AxisShowType AxisSecondaryY_ShowType
		{
			get {return drawChart.AxisYSecondary_ShowType;}
			set {drawChart.AxisYSecondary_ShowType = value; if (checkLoad) Draw();}
		}
		public bool AxisSecondaryY_IsPrivateRange
		{
			get {return drawChart.AxisYSecondary_IsPrivateRange;}
			set {drawChart.AxisYSecondary_IsPrivateRange = value; if (checkLoad) Draw();}
		}
		
		public double AxisSecondaryY_PrivateSize
		{
			get {return drawChart.AxisYSecondary_PrivateSize;}
			set {drawChart.AxisYSecondary_PrivateSize = value; if (checkLoad) Draw();}
		}
		#endregion

		#region /. 보기 속성변화, 보기 설정하기 속성
		/// <summary>
		/// The only View_ property stored on the chart; the rest live in this control's fields and
		/// are read by PaperShadowDraw and the layout methods.
		/// </summary>
		public System.Drawing.Printing.Margins View_PaperMagin
		{
			get {return drawChart.PaperMagin;}
			set {drawChart.PaperMagin = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Read in PaperShadowDraw on each paint; the setter redraws only after load.
		/// </summary>
		public bool View_PaperShadow
		{
			get {return paperShadow;}
			set {paperShadow = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Only FixedSingle draws an outline; other values leave the paper edge unmarked.
		/// </summary>
		public DrawPaperStyle View_PaperBorderStyle
		{
			get {return paperStyle;}
			set {paperStyle = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Used only when the outside area is filled, which needs ManualScale or a positive
		/// autoScaleMargin side.
		/// </summary>
		public Color View_PaperOutColor
		{
			get {return paperOutColor;}
			set {paperOutColor = value; if (checkLoad) Draw();}
		}

		/// <summary>
		/// Updates both paint styles together but does not call Draw; the change takes effect at
		/// the next paint.
		/// </summary>
		public bool View_DoubleBuffer
		{
			get {return doubleBuffer;}
			set {doubleBuffer = value;
				SetStyle(ControlStyles.AllPaintingInWmPaint,doubleBuffer);
				SetStyle(ControlStyles.DoubleBuffer, doubleBuffer);}
		}

		/// <summary>
		/// Margins is a reference type, so changing Left or another side on the returned object
		/// changes this control's margins directly without running Draw. Assigning a whole new
		/// Margins here triggers the redraw.
		/// </summary>
		public Margins View_AutoScaleMargin
		{
			get {return autoScaleMargin;} 
			set {autoScaleMargin = value; if (checkLoad) Draw();}
		}
		#endregion

		//==========================================================================
		//================================ 내부 함수들 =============================
		//==========================================================================

		private void SetPaperRectSizeAndLocation()
		{
			// Auto modes: the paper is the control size minus the margins. For example, a 200x100
			// control with margins of 10 on each side gives a paper at (10,10) sized 180x80.
			if (scaleMode != ScaleType.ManualScale)
			{
				int tempWidth = Size.Width - autoScaleMargin.Left - autoScaleMargin.Right;
				int tempHeight = Size.Height - autoScaleMargin.Top - autoScaleMargin.Bottom;
				
				int tempY = autoScaleMargin.Top;
				int tempX = autoScaleMargin.Left;
				// If the left and right margins add up to more than the width, the paper collapses
				// to zero width at the horizontal centre. For a 200-pixel width with 150+150
				// margins that means X=100, width 0; height is handled the same way below.
				if (tempWidth < 0) 
				{
					tempWidth =0;
					tempX = Size.Width /2;
				}
				if (tempHeight < 0)
				{
					tempHeight = 0;
					tempY = Size.Height / 2;
				}
				paperRect.Location = new System.Drawing.Point(tempX,tempY);
				paperRect.Size = new System.Drawing.Size(tempWidth,tempHeight);
			}
		    else
			{
				// ManualScale: the paper takes the chart's own pixel size, and only its position
				// is computed from here on.
				paperRect.Size = drawChart.GetSize();

				// When the paper fits vertically it is centred. For a client height of 300 and a
				// paper of 200, Y=(300-200)/2=50, and paperPosition keeps that value.
				if (ClientSize.Height >= paperRect.Height)
				{
					paperRect.Y = (ClientSize.Height - paperRect.Height) /2;
					paperPosition.Y = paperRect.Top;
				}
				else
				{
					// With AutoScroll, the paper follows the scroll offset, which is zero or
					// negative.
					if (this.AutoScroll)
					{
						paperRect.Y = AutoScrollPosition.Y;
					}
					else
					{
						// Without AutoScroll the stored offset is clamped. A positive offset snaps
						// to 0, so the top edge is never pushed inside. If the paper's bottom
						// would sit above the control bottom, it is pinned there. For a height of
						// 100, a paper of 150 and a position of -80, 100+80 > 150 gives
						// Y=100-150=-50. Any other offset is kept as it is.
						if (paperPosition.Y > 0)
						{
							paperRect.Y = paperPosition.Y = 0;
						}
						else if (Size.Height - paperPosition.Y > paperRect.Height)
						{
							paperRect.Y = paperPosition.Y = Size.Height - paperRect.Height;
						}
						else paperRect.Y = paperPosition.Y;
					}
				}
				
				// The horizontal placement repeats the vertical rules: centre when the paper fits,
				// otherwise follow AutoScroll or clamp paperPosition.X against Size.Width.
				if (ClientSize.Width >= paperRect.Width)
				{
					paperRect.X = (ClientSize.Width - paperRect.Width) /2;
					paperPosition.X = paperRect.Left;
				}
				else
				{
					if (this.AutoScroll)
					{
						paperRect.X = AutoScrollPosition.X;
					}
					else
					{
						if (paperPosition.X > 0)
						{
							paperRect.X = paperPosition.X = 0;
						}
						else if (Size.Width - paperPosition.X > paperRect.Width)
						{
							paperRect.X = paperPosition.X = Size.Width - paperRect.Width;
						}
						else paperRect.X = paperPosition.X;
					}
				}
				// Setting the minimum scroll area to the paper size makes the scrollbars appear
				// exactly when the paper is larger than the client area.
				if (this.AutoScroll)
				{
				  AutoScrollMinSize = paperRect.Size;
				}
			}
		}


		private void SetDrawRectSizeAndLocation()
		{
			// Auto modes: the space offered to the chart is the paper minus the margins the chart
			// reports in pixels. SizeChange applies it, and drawRect takes whatever size the chart
			// then reports.
			if (scaleMode != ScaleType.ManualScale)
			{
				Margins tempMargin = drawChart.GetMarginsPixel();
				System.Drawing.Size tempSize = new System.Drawing.Size(paperRect.Width - (tempMargin.Left + tempMargin.Right), paperRect.Height - (tempMargin.Top + tempMargin.Bottom));
				
				drawChart.SizeChange(tempSize);
				drawRect.Size = drawChart.GetSize();
				
				// A second pass runs when the mode is AutoScale_Aniso and the reported size
				// differs from the full paper size, or when the chart's margins changed as a
				// result of the first SizeChange. It resizes once more with the new margins; there
				// is no further retry.
				if ((scaleMode == ScaleType.AutoScale_Aniso && paperRect.Size != drawRect.Size) || tempMargin != drawChart.GetMarginsPixel())
				{
					tempMargin = drawChart.GetMarginsPixel();
					tempSize = new System.Drawing.Size(paperRect.Width - (tempMargin.Left + tempMargin.Right), paperRect.Height - (tempMargin.Top + tempMargin.Bottom));
				
					drawChart.SizeChange(tempSize);
					drawRect.Size = drawChart.GetSize();
				}
				
				// Centring inside the paper. For a paper 80 high at top 10 and a chart 60 high,
				// Y=(80-60)/2+10=20. autoScaleMargin.Top equals paperRect.Top whenever the paper
				// height has not been clamped to zero. A chart as tall as or taller than the paper
				// is aligned to the paper top.
				if (paperRect.Height > drawRect.Height) drawRect.Y = (paperRect.Height - drawRect.Height) / 2 + autoScaleMargin.Top;
				else drawRect.Y = paperRect.Top;

				// Horizontal centring works the same way, offset by autoScaleMargin.Left; a chart
				// at least as wide as the paper starts at the paper's left edge.
				if (paperRect.Width > drawRect.Width) drawRect.X = (paperRect.Width - drawRect.Width) / 2 + autoScaleMargin.Left;
				else drawRect.X = paperRect.Left;
			}
			else
			{
				// ManualScale: the chart already gave its size to the paper, so the drawing area
				// coincides with the paper.
				drawRect.Location = paperRect.Location;
				drawRect.Size = paperRect.Size;
			}
		}

		//Paper그림
		private void PaperShadowDraw(System.Drawing.Graphics g)
		{
			// A new Region is unbounded, so excluding paperRect leaves everything outside the
			// paper. The fill only runs when the paper can leave a visible gap: ManualScale, or
			// any positive auto-scale margin.
			if (scaleMode == ScaleType.ManualScale || autoScaleMargin.Left > 0 || autoScaleMargin.Right > 0 || autoScaleMargin.Top > 0  || autoScaleMargin.Bottom > 0)
			{
				Region reg = new Region();
				reg.Exclude(paperRect);
				SolidBrush brush = new SolidBrush(paperOutColor);
				g.FillRegion(brush, reg);
				// The brush and region are created on each paint and released here; the stock Pens
				// and Brushes used below are shared and are not disposed.
				brush.Dispose();
				reg.Dispose();
			}
			
			if (paperStyle == DrawPaperStyle.FixedSingle) g.DrawRectangle(System.Drawing.Pens.Black, paperRect);
			if (paperShadow)
			{
				// Two strips fake a shadow offset by 5 pixels. For a paper at (10,10) sized
				// 180x80, the bottom strip covers x 15..195 and y 90..95, and the right strip
				// covers x 190..195 and y 15..95.
				g.FillRectangle(System.Drawing.Brushes.Black, paperRect.Left + 5, paperRect.Bottom, paperRect.Width, 5);
				g.FillRectangle(System.Drawing.Brushes.Black, paperRect.Right, paperRect.Top + 5, 5, paperRect.Height);
			}
		}

		private void DrawRectDrawing(System.Drawing.Graphics g)
		{
			// Nothing is drawn without a chart or while either chart scale is zero or negative,
			// which can happen when the paper has collapsed to zero size.
			if (drawChart == null || drawChart.GetScaleX() <= 0   || drawChart.GetScaleY() <= 0 ) return;
			// Moves the origin so the chart draws in its own coordinates starting at drawRect's
			// top-left, then moves it back so the Graphics is left as it was received.
			g.TranslateTransform(drawRect.Left, drawRect.Top);
			drawChart.Draw(g);
			g.TranslateTransform(-drawRect.Left, -drawRect.Top);
		}

		/// <summary>
		/// Each resize recomputes the paper and chart size and repaints, even before load, because
		/// Draw is not gated on checkLoad.
		/// </summary>
		private void ChartDrawControl_Resize(object sender, System.EventArgs e)
		{
			Draw();
		}

		private void ChartDrawControl_Paint(object sender, PaintEventArgs e)
		{
			// Any exception from the border, shadow or chart drawing is swallowed, so a failing
			// chart leaves whatever was painted up to that point instead of stopping the form.
			try
			{
				PaperShadowDraw(e.Graphics);
				DrawRectDrawing(e.Graphics);
			}
			catch{}
		}

		/// <summary>
		/// Load runs once, before the control is first shown. It turns on automatic relayout for
		/// both the control and the chart, resets the chart, and performs the first full layout.
		/// Settings made before this point all take effect here.
		/// </summary>
		private void ChartDrawControl_Load(object sender, EventArgs e)
		{
			try
			{
				checkLoad = true;
				drawChart.CheckRenew = true;
				drawChart.ReSetting();

				SetPaperRectSizeAndLocation();
				SetDrawRectSizeAndLocation();
				// Draw recomputes the layout again and queues the first paint; any exception
				// during this start-up sequence is swallowed, leaving checkLoad true.
				Draw();
			}
			catch{}
		}
		}
}
