/*
 * Holds a chart's settings (options, plot area, four axes, data series and assist data) together
 * with the drawing groups built from them, and registers those groups on a Plane in a fixed order.
 * ReSetting runs the full pipeline: axis visibility check, the Calc_* computations, every
 * SetEntity* build, then clearing and re-registering all groups. checkRenew decides whether
 * setters and the Add/Remove/Clear methods rebuild at once or only store their changes until
 * ReSetting is called. ScaleChange and the two SizeChange overloads rescale axes and rebuild only
 * the groups whose inputs moved. The metafile exporters draw a Clone rather than this instance.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData;

namespace NORBEVIA.CDS.PlaneDraw
{
	/// <summary>
	/// 차트 모듈
	/// </summary>
	public partial class Chart
    {
        #region 차트모듈을 이루는 기본요소 정의
		
		/* 
		 *	● 차트를 이루는 기본객체
		 */
		/* 차트를 그리는 판 */
		private Plane		drawPlane;
		/* 차트 영역 - 직사각형 */
		private GroupDraw	entityPlotArea;
		/* 차트 채움 데이터 - 직사각형 *N */
		private ArrayList	entityFillSeries;
		/* 바둑판 격자 - 격자선 */
		private GroupDraw	entityGrid;
		/* 차트에 데이터 표기 - 체절선, 막대그래프... */
		private ArrayList	entitySeries;
		/* 차트에 보조 표기 데이터 - 문자열 *N */
		private ArrayList	entityAssist;
		/* 범례 - 도면과 별도의 축 적용칸 */
		private NoScaleGroupDraw entityLegend;
		/* X축 주 */
		private GroupDraw	entityXAxisPrimary;
		/* Y축 주 */ 
		private GroupDraw	entityYAxisPrimary;
		/* X축 보조 */
		private GroupDraw	entityXAxisSecondary;
		/* Y축 보조 */ 
		private GroupDraw	entityYAxisSecondary;
		
		/* 
		 * 	● 차트를 구성하는 세부속성
		 */
		/* 차트옵션 */
		private ChartOption option;
		/* 차트영역옵션 */
		private FormatPlotArea plotArea;
		/* X축 - 주 */ 
		private FormatAxis xAxisPrimary;
		/* Y축 - 주 */ 
		private FormatAxis yAxisPrimary;
		/* X축 - 보조 */
		private FormatAxis xAxisSecondary;
		/* Y축 - 보조 */ 
		private FormatAxis yAxisSecondary;
		/* 데이터 차트 옵션 - 체절선, 막대그래프... - N */ 
		private ArrayList	series;
		/* 보조 차트 옵션 - 보조 문자열표기... -*N */
		private ArrayList	assist;
		
		/* 
		 * 종이 여백
		 */
		private Margins paperMagin;

		/// <summary>
		/// When true, setters and collection methods recompute and rebuild immediately; the
		/// constructor leaves it false.
		/// </summary>
		private bool checkRenew;

		#region 프로퍼티
		
		/// <summary>
		/// 차트 다시계산 확인변수
		/// </summary>
		public bool CheckRenew
		{
			// Setting it to true does not rebuild anything by itself; ReSetting must be called to
			// bring groups up to date after deferred changes.
			set{ checkRenew = value; }
			get{ return checkRenew; }
		}

		/* 종이여백 */
		public Margins PaperMagin
		{
			// Stores a new Margins built from the given values, so later edits to the caller's
			// object do not reach the chart. With checkRenew set, only the plane margins are
			// recomputed; no group is rebuilt here.
			set
			{ 
				paperMagin = new Margins( value.Left, value.Right, value.Top, value.Bottom );

				if(checkRenew)
				{
					Calc_PlaneMargins();
				}
			}
			// Returns a fresh copy, so changing the returned object does not alter the stored
			// margins.
			get{ return new Margins( paperMagin.Left, paperMagin.Right, paperMagin.Top, paperMagin.Bottom ); }
		}

		/* 차트영역 옵션 */
		public Color PlotArea_AreaColor
		{
			// Fill color of the plot area; with checkRenew it only rebuilds the plot area group.
			set
			{ 
				this.plotArea.areaColor = value;

				if(checkRenew)
				{
					SetEntityPlotArea();
				}
			}
			get{ return this.plotArea.areaColor; }
		}

		/* 차트영역 테두리 옵션 */
		public PatternViewType PlotArea_BorderViewType
		{
			// Border view type of the plot area. Only Automatic runs Calc_PlotArea before the plot
			// area group is rebuilt.
			set
			{ 
				this.plotArea.border.ViewType = value;

				if(checkRenew)
				{
					if( this.plotArea.border.ViewType==PatternViewType.Automatic ) Calc_PlotArea();
					
					SetEntityPlotArea();
				}
			}
			get{ return this.plotArea.border.ViewType; }
		}
		
		/// <summary>
		/// Border style of the plot area, stored directly on plotArea.border.
		/// </summary>
		public BaseData.LType PlotArea_BorderStyle
		{
			set
			{ 
				this.plotArea.border.Style = value;

				if(checkRenew){	SetEntityPlotArea(); }
			}
			get{ return this.plotArea.border.Style; }
		}
		/// <summary>
		/// Border color of the plot area, stored directly on plotArea.border.
		/// </summary>
		public Color PlotArea_BorderColor
		{
			set
			{ 
				this.plotArea.border.Color = value;

				if(checkRenew){	SetEntityPlotArea(); }
			}
			get{ return this.plotArea.border.Color; }
		}
		/// <summary>
		/// Border width of the plot area, stored without a range check.
		/// </summary>
		public float PlotArea_BorderWidth
		{
			set
			{ 
				this.plotArea.border.Width = value;

				if(checkRenew){	SetEntityPlotArea(); }
			}
			get{ return this.plotArea.border.Width; }
		}

		/* 차트격자-X축주 옵션 */
		public PatternViewType Grid_XMajorViewType
		{
			// View type of the X major grid lines. It is set only on XMajor, not on
			// XMajorSecondary; Automatic recomputes grid lines before the grid is rebuilt.
			set
			{ 
				PatternLine newPattern = option.gridLine.XMajor;
				newPattern.ViewType = value;
				option.gridLine.XMajor = newPattern;

				if(checkRenew)
				{
					if( newPattern.ViewType==PatternViewType.Automatic ) Calc_GridLine();

					SetEntityGrid();
				}
			}
			get{ return option.gridLine.XMajor.ViewType; }
		}

		/// <summary>
		/// Style of the X major grid lines. It is written to both XMajor and XMajorSecondary, each
		/// through a copy that is stored back, while the getter reads XMajor only.
		/// </summary>
		public BaseData.LType Grid_XMajorStyle
		{
			set
			{ 
				PatternLine newPattern = option.gridLine.XMajor;

				newPattern.Style = value;
				option.gridLine.XMajor = newPattern;

				newPattern = option.gridLine.XMajorSecondary;
                newPattern.Style = value;
				option.gridLine.XMajorSecondary = newPattern;

				if(checkRenew){	SetEntityGrid(); }
			}
			get{ return option.gridLine.XMajor.Style; }
		}
		/// <summary>
		/// Color of the X major grid lines, applied to both the primary and secondary X major
		/// patterns.
		/// </summary>
		public Color Grid_XMajorColor
		{
			set
			{ 
				PatternLine newPattern = option.gridLine.XMajor;

				newPattern.Color = value;
				option.gridLine.XMajor = newPattern;

				newPattern = option.gridLine.XMajorSecondary;
				newPattern.Color = value;
				option.gridLine.XMajorSecondary = newPattern;
                
				if(checkRenew){	SetEntityGrid(); }
			}
			get{ return option.gridLine.XMajor.Color; }
		}
		/// <summary>
		/// Width of the X major grid lines, applied to both the primary and secondary X major
		/// patterns.
		/// </summary>
		public float Grid_XMajorWidth
		{
			set
			{ 
				PatternLine newPattern = option.gridLine.XMajor;

				newPattern.Width = value;
				option.gridLine.XMajor = newPattern;

				newPattern = option.gridLine.XMajorSecondary;
				newPattern.Width = value;
				option.gridLine.XMajorSecondary = newPattern;

				if(checkRenew){	SetEntityGrid(); }
			}
			get{ return option.gridLine.XMajor.Width; }
		}

		/* 차트격자-Y축주 옵션 */
		public PatternViewType Grid_YMajorViewType
		{
			// View type of the Y major grid lines, set on YMajor only; Automatic recomputes grid
			// lines first.
			set
			{ 
				PatternLine newPattern = option.gridLine.YMajor;
				newPattern.ViewType = value;
				option.gridLine.YMajor = newPattern;

				if(checkRenew)
				{
					if( newPattern.ViewType==PatternViewType.Automatic ) Calc_GridLine();

					SetEntityGrid();
				}
			}
			get{ return option.gridLine.YMajor.ViewType; }
		}
		
		/// <summary>
		/// Style of the Y major grid lines, written to both YMajor and YMajorSecondary.
		/// </summary>
		public BaseData.LType Grid_YMajorStyle
		{
			set
			{ 
				PatternLine newPattern = option.gridLine.YMajor;

				newPattern.Style = value;
				option.gridLine.YMajor = newPattern;

				newPattern = option.gridLine.YMajorSecondary;
                newPattern.Style = value;
				option.gridLine.YMajorSecondary = newPattern;

				if(checkRenew){	SetEntityGrid(); }
			}
			get{ return option.gridLine.YMajor.Style; }
		}
		/// <summary>
		/// Color of the Y major grid lines, written to both YMajor and YMajorSecondary; the getter
		/// reads YMajor.
		/// </summary>
		public Color Grid_YMajorColor
		{
			set
			{ 
				PatternLine newPattern = option.gridLine.YMajor;

				newPattern.Color = value;
				option.gridLine.YMajor = newPattern;

				newPattern = option.gridLine.YMajorSecondary;
				newPattern.Color = value;
				option.gridLine.YMajorSecondary = newPattern;
                
				if(checkRenew){	SetEntityGrid(); }
			}
			get{ return option.gridLine.YMajor.Color; }
		}
		#endregion
		#endregion
		#region 생성자, 소멸자
		/// <summary>
		/// 차트 초기화
		/// </summary>
		public Chart()
		{
			// Builds empty settings, collections and drawing groups, default paper margins of 10
			// on every side, and a Plane with zero space and margins oriented right and up.
			plotArea = new FormatPlotArea();
			option = new ChartOption();

			series = new ArrayList();
			assist = new ArrayList();

			xAxisPrimary = new FormatAxis();
			yAxisPrimary = new FormatAxis();
			xAxisSecondary = new FormatAxis();
			yAxisSecondary = new FormatAxis();

			entityPlotArea = new GroupDraw();
			entityFillSeries = new ArrayList();
			entityGrid = new GroupDraw();
			entitySeries = new ArrayList();
			entityAssist = new ArrayList();
			entityXAxisPrimary = new GroupDraw();
			entityXAxisSecondary = new GroupDraw();
			entityYAxisPrimary = new GroupDraw();
			entityYAxisSecondary = new GroupDraw();
			entityLegend = new NoScaleGroupDraw();
			
			paperMagin = new Margins(10, 10, 10, 10);

			//space를 정의하기 위해 rectangle2D 이니셜라이즈 설정....
			Rect2D space = new Rect2D( 0, 0, 0, 0 );
			Margin spaceMargins = new Margin(0, 0, 0, 0);

			drawPlane = new Plane( ViewSpaceMode.BaseSpace, SelectedType.None,
									space, space, spaceMargins,
									XDirection.Right, YDirection.Up, 1, false, false );

			// checkRenew stays false, and ReSetting then performs one full build from the default
			// settings.
			checkRenew = false;
			ReSetting();
		}
		
		/// <summary>
		/// 차트 복사문
		/// </summary>
		public Chart( Chart data )
		{
			// Copies settings and groups from data. Series and assist entries are copied only when
			// their runtime type is exactly DataSeries or ChartAssistData, so entries of any other
			// type, subclasses included, are left out of the copy.
			plotArea = data.plotArea.Clone();
			option = data.option.Clone();

			series = new ArrayList();
			if( (data.series!=null)&&(data.series.Count>0) )
			{
				for( int i=0; i<data.series.Count; i++ )
				{
					if( data.series[i].GetType()==typeof(DataSeries) ) series.Add( ((DataSeries)data.series[i]).Clone() );
				}
			}
			assist = new ArrayList();
			if( (data.assist!=null)&&(data.assist.Count>0) )
			{
				for( int i=0; i<data.assist.Count; i++ )
				{
					if( data.assist[i].GetType()==typeof(ChartAssistData) ) assist.Add( ((ChartAssistData)data.assist[i]).Clone() );
				}
			}
			
			xAxisPrimary = data.xAxisPrimary.Clone();
			yAxisPrimary = data.yAxisPrimary.Clone();
			xAxisSecondary = data.xAxisSecondary.Clone();
			yAxisSecondary = data.yAxisSecondary.Clone();

			entityPlotArea = (GroupDraw)data.entityPlotArea.Clone();
			// When the source fill list is null or empty, entityFillSeries is not assigned in the
			// copy and stays null; the registration loops below check for null before using it.
			if( (data.entityFillSeries!=null)&&(data.entityFillSeries.Count>0) )
			{
				entityFillSeries = new ArrayList();
				for( int i=0; i<data.entityFillSeries.Count; i++ )
				{
					if( data.entityFillSeries[i].GetType()==typeof(GroupDraw) ) 
						entityFillSeries.Add( ((GroupDraw)data.entityFillSeries[i]).Clone() );
				}
			}
			entityGrid = (GroupDraw)data.entityGrid.Clone();
			entitySeries = new ArrayList();
			if( (data.entitySeries!=null)&&(data.entitySeries.Count>0) )
			{
				entitySeries = new ArrayList();
				for( int i=0; i<data.entitySeries.Count; i++ )
				{
					if( data.entitySeries[i].GetType()==typeof(GroupDraw) ) 
						entitySeries.Add( ((GroupDraw)data.entitySeries[i]).Clone() );
				}
			}
			entityAssist = new ArrayList();
			if( (data.entityAssist!=null)&&(data.entityAssist.Count>0) )
			{
				entityAssist = new ArrayList();
				for( int i=0; i<data.entityAssist.Count; i++ )
				{
					if( data.entityAssist[i].GetType()==typeof(GroupDraw) ) 
						entityAssist.Add( ((GroupDraw)data.entityAssist[i]).Clone() );
				}
			}
			entityXAxisPrimary = (GroupDraw)data.entityXAxisPrimary.Clone();
			entityXAxisSecondary = (GroupDraw)data.entityXAxisSecondary.Clone();
			entityYAxisPrimary = (GroupDraw)data.entityYAxisPrimary.Clone();
			entityYAxisSecondary = (GroupDraw)data.entityYAxisSecondary.Clone();
			entityLegend = (NoScaleGroupDraw)data.entityLegend.Clone();

			paperMagin = new Margins( data.paperMagin.Left, data.paperMagin.Right, data.paperMagin.Top, data.paperMagin.Bottom);
			// The new Plane takes the source's space, and the cloned groups are registered in the
			// same order ReSetting uses. checkRenew is not copied and starts false in the copy.
			drawPlane = new Plane();

			drawPlane.SetSpace( data.drawPlane.GetSpace() );
			drawPlane.AddDrawingItem( entityPlotArea );
			if( (entityFillSeries!=null)&&(entityFillSeries.Count>0) )
			{
				for( int i=0; i<entityFillSeries.Count; i++ ) drawPlane.AddDrawingItem( entityFillSeries[i] );
			}
			drawPlane.AddDrawingItem( entityGrid );
			drawPlane.AddDrawingItem( entityXAxisSecondary );
			drawPlane.AddDrawingItem( entityYAxisSecondary );
			drawPlane.AddDrawingItem( entityXAxisPrimary );
			drawPlane.AddDrawingItem( entityYAxisPrimary );
			if( (entityAssist!=null)&&(entityAssist.Count>0) )
			{
				for( int i=0; i<entityAssist.Count; i++ ) drawPlane.AddDrawingItem( entityAssist[i] );
			}
			if( (entitySeries!=null)&&(entitySeries.Count>0) )
			{
				for( int i=0; i<entitySeries.Count; i++ ) drawPlane.AddDrawingItem( entitySeries[i] );
			}
			drawPlane.AddDrawingItem( entityLegend );
		}
		
		/// <summary>
		/// 차트 복사
		/// </summary>
		/// <returns></returns> 
		public Chart Clone()
		{
			return new Chart(this);
		}
		#endregion
		
		#region 메쏘드
		//-------------------------------------------------------------------------------------------
		// 차트를 실행시키기위한 연산모음
		//
		/// <summary>
		/// 차트 데이터 엔터티화
		/// </summary>
		public void ReSetting()
		{
			// Order matters: visibility check, direction and axis properties, then margins before
			// axis, plot area, grid, legend line and series computations, then every group build,
			// then registration. An exception in any step skips the remaining steps and is not
			// rethrown.
			try
			{
				// Check for UI Show
                this.Check_AxisShow();

				// Auto일때...
				this.Calc_PlaneDirection();
				this.Calc_AxisProperty();

				// 연산 시작
				this.Calc_PlaneMargins();
				this.Calc_Axis();
				this.Calc_PlotArea();
				this.Calc_GridLine();
				this.Calc_LegendLine();
				this.Calc_Series();
				
				//---------------------------------------
				// 소자별 엔터티화
				this.SetEntityPlotArea();
				this.SetEntityGrid();
				this.SetEntityXAxisPrimary();
				this.SetEntityXAxisSecondary();
				this.SetEntityYAxisPrimary();
				this.SetEntityYAxisSecondary();
				this.SetEntityAssist();
				this.SetEntitySeries();
				this.SetEntityLegend();
				
				//---------------------------------------
				// 소자별 연결
				drawPlane.ClearDrawingItem();

				// Groups are registered in this order: plot area, fill series, grid, secondary
				// axes, primary axes, assist, series, and legend last. The copy constructor
				// repeats the same order.
				drawPlane.AddDrawingItem( entityPlotArea );
				if( (entityFillSeries!=null)&&(entityFillSeries.Count>0) )
				{
					for( int i=0; i<entityFillSeries.Count; i++ ) drawPlane.AddDrawingItem( entityFillSeries[i] );
				}
				drawPlane.AddDrawingItem( entityGrid );
				drawPlane.AddDrawingItem( entityXAxisSecondary );
				drawPlane.AddDrawingItem( entityYAxisSecondary );
				drawPlane.AddDrawingItem( entityXAxisPrimary );
				drawPlane.AddDrawingItem( entityYAxisPrimary );
				if( (entityAssist!=null)&&(entityAssist.Count>0) )
				{
					for( int i=0; i<entityAssist.Count; i++ ) drawPlane.AddDrawingItem( entityAssist[i] );
				}
				if( (entitySeries!=null)&&(entitySeries.Count>0) )
				{
					for( int i=0; i<entitySeries.Count; i++ ) drawPlane.AddDrawingItem( entitySeries[i] );
				}
				drawPlane.AddDrawingItem( entityLegend );
			}
			catch 
			{                                                                                                   
                
			}
		}

		/// <summary>
		/// 차트 주축 스케일 조절
		/// </summary>
		/// <param name="scaleX"></param>
		/// <param name="scaleY"></param>
		public void ScaleChange(double scaleX, double scaleY)
		{
			// Returns at once when both scales equal the current ones. Otherwise it applies the
			// new scales, recomputes margins only when a primary axis has NextToAxis labels, and
			// re-derives axis scales only for the dimension whose scale changed. The secondary
			// axis follows the primary bounds on that dimension.
			if(drawPlane.ScaleX == scaleX && drawPlane.ScaleY == scaleY) return;

			double oldScaleX = drawPlane.ScaleX;
			double oldScaleY = drawPlane.ScaleY;
			Margins oldmargins = drawPlane.MarginsPixel;
			
			// 스케일 적용....
			drawPlane.ScaleX = scaleX;
			drawPlane.ScaleY = scaleY;
			if( xAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis ||
				yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis )	Calc_PlaneMargins();

			// Bounds of all four axes are saved before rescaling, so the comparisons below can
			// tell which groups need rebuilding.
			double x1Max, x1Min, x2Max, x2Min, y1Max, y1Min, y2Max, y2Min;
			x1Max = xAxisPrimary.scale.Maximum;
			x1Min = xAxisPrimary.scale.Minimum;
			x2Max = xAxisSecondary.scale.Maximum;
			x2Min = xAxisSecondary.scale.Minimum;
			y1Max = yAxisPrimary.scale.Maximum;
			y1Min = yAxisPrimary.scale.Minimum;
			y2Max = yAxisSecondary.scale.Maximum;
			y2Min = yAxisSecondary.scale.Minimum;

			if(oldScaleX != scaleX) 
			{
				xAxisPrimary.SetScale( drawPlane.ScaleX );
				xAxisSecondary.SetScale( drawPlane.ScaleX, 
					xAxisPrimary.scale.Maximum, xAxisPrimary.scale.Minimum);
			}

			if(oldScaleY != scaleY)
			{
				yAxisPrimary.SetScale( drawPlane.ScaleY );
				yAxisSecondary.SetScale( drawPlane.ScaleY,
					yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);
			}

			// 간격을 적용 xxAxis 변수따라서 재작성 판별.....
			if(oldmargins != drawPlane.MarginsPixel 
				|| xAxisPrimary.scale.Maximum != x1Max
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityPlotArea();

			// Plot area rebuilds on a margin or primary-bound change, the legend on a
			// primary-bound change, assist and series on a change in any of the eight bounds; grid
			// and all four axis groups are rebuilt every time.
			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityLegend();

			SetEntityGrid();
			SetEntityXAxisPrimary();
			SetEntityYAxisPrimary();
			SetEntityXAxisSecondary();
			SetEntityYAxisSecondary();

			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min
				|| xAxisSecondary.scale.Maximum != x2Max
				|| xAxisSecondary.scale.Minimum != x2Min
				|| yAxisSecondary.scale.Maximum != y2Max
				|| yAxisSecondary.scale.Minimum != y2Min  )
			{
				RetouchEntityAssist( false );
				RetouchEntitySeries( true );
			}
		}

		/// <summary>
		/// 차트 표기 사이즈 변경 
		/// - 보조만 조절
		/// </summary>
		/// <param name="size"></param>
		public void SizeChange(Size size)
		{
			// size is the content size without pixel margins, so the current plane size is reduced
			// by margins before comparing. For example, a plane of 800x600 with margins 50 left,
			// 30 right, 20 top and 40 bottom gives 720x540, and passing 720x540 returns without
			// any change.
			Margins margins = drawPlane.GetSpace().marginsPixel;
			Size oldsize = drawPlane.GetSize();
			oldsize.Width = oldsize.Width - margins.Left - margins.Right;
			oldsize.Height = oldsize.Height - margins.Top - margins.Bottom;

			if(size == oldsize) return;
			// A zero or negative width or height sets the plane Scale to 0.0 and stops before any
			// axis is touched.
			if(size.Width <= 0 || size.Height <= 0) 
			{
				drawPlane.Scale = 0.0;
				return;
			}

			Margins oldmargins = drawPlane.MarginsPixel;
			double x1Max, x1Min, x2Max, x2Min, y1Max, y1Min, y2Max, y2Min;
			x1Max = xAxisPrimary.scale.Maximum;
			x1Min = xAxisPrimary.scale.Minimum;
			x2Max = xAxisSecondary.scale.Maximum;
			x2Min = xAxisSecondary.scale.Minimum;
			y1Max = yAxisPrimary.scale.Maximum;
			y1Min = yAxisPrimary.scale.Minimum;
			y2Max = yAxisSecondary.scale.Maximum;
			y2Min = yAxisSecondary.scale.Minimum;

			if(size.Width != oldsize.Width )
			{
				// SetSize returns the new scale that becomes ScaleX. With a shown secondary X axis
				// that has a private range and a nonzero ratio, the primary gets
				// width/(1+|ratio|), truncated to int; for example, 700 with ratio 0.5 gives 466.
				// Otherwise it gets the full width.
				if( xAxisSecondary.isShow && 
					xAxisSecondary.isSecondaryPrivateRange && 
					xAxisSecondary.secondaryPrivateSize != 0.0 
					)drawPlane.ScaleX = xAxisPrimary.SetSize( (int)(size.Width/(1+Math.Abs(xAxisSecondary.secondaryPrivateSize))) );
				else drawPlane.ScaleX = xAxisPrimary.SetSize( size.Width );
				xAxisSecondary.SetScale( drawPlane.ScaleX, xAxisPrimary.scale.Maximum, xAxisPrimary.scale.Minimum );
			}

			if( size.Height != oldsize.Height )
			{
				if( yAxisSecondary.isShow && 
					yAxisSecondary.isSecondaryPrivateRange && 
					yAxisSecondary.secondaryPrivateSize != 0.0 
					) drawPlane.ScaleY = yAxisPrimary.SetSize( (int)(size.Height/(1+Math.Abs(yAxisSecondary.secondaryPrivateSize))) );
				else drawPlane.ScaleY = yAxisPrimary.SetSize( size.Height );
                yAxisSecondary.SetScale( drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum );
			}

			// Margins are recomputed after the scales and only for NextToAxis labels; the rebuild
			// decisions below follow the same rules as ScaleChange.
			if( xAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis ||
				yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)		
			{
				Calc_PlaneMargins();
			}

			// 간격을 적용 xxAxis 변수따라서 재작성 판별.....
			if(oldmargins != drawPlane.MarginsPixel 
				|| xAxisPrimary.scale.Maximum != x1Max
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityPlotArea();

			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityLegend();

			SetEntityGrid();
			SetEntityXAxisPrimary();
			SetEntityXAxisSecondary();
			SetEntityYAxisPrimary();
			SetEntityYAxisSecondary();

			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min
				|| xAxisSecondary.scale.Maximum != x2Max
				|| xAxisSecondary.scale.Minimum != x2Min
				|| yAxisSecondary.scale.Maximum != y2Max
				|| yAxisSecondary.scale.Minimum != y2Min  )
			{
				RetouchEntityAssist( false );
				RetouchEntitySeries( true );
			}
		}

		/// <summary>
		/// 차트 표기 사이즈 변경 
		/// - 스케일에 적용
		/// </summary>
		/// <param name="size"></param>
		/// <param name="type">축스케일 조절타입</param>
		public void SizeChange(Size size, ScaleType type)
		{
			// Unlike the other overload, this one compares against the full plane size including
			// margins. ManualScale leaves the chart unchanged.
			if(size == drawPlane.GetSize()) return;
			if(type == ScaleType.ManualScale) return;

			if(size.Width <= 0 || size.Height <= 0) 
			{
				drawPlane.Scale = 0.0;
				return;
			}

			bool checkXSecondary = 
				( xAxisSecondary.isShow && xAxisSecondary.isSecondaryPrivateRange && xAxisSecondary.secondaryPrivateSize != 0.0 );
			bool checkYSecondary = 
				( yAxisSecondary.isShow && yAxisSecondary.isSecondaryPrivateRange && yAxisSecondary.secondaryPrivateSize != 0.0 );
			
			Margins oldmargins = drawPlane.MarginsPixel;
			double x1Max, x1Min, x2Max, x2Min, y1Max, y1Min, y2Max, y2Min;
			x1Max = xAxisPrimary.scale.Maximum;
			x1Min = xAxisPrimary.scale.Minimum;
			x2Max = xAxisSecondary.scale.Maximum;
			x2Min = xAxisSecondary.scale.Minimum;
			y1Max = yAxisPrimary.scale.Maximum;
			y1Min = yAxisPrimary.scale.Minimum;
			y2Max = yAxisSecondary.scale.Maximum;
			y2Min = yAxisSecondary.scale.Minimum;

			Size oldsize = drawPlane.GetSize();
			// Iso keeps one uniform Scale. It returns early when one side is unchanged and the
			// other grows or stays, e.g. 400x300 to 400x350. Otherwise the side with the larger
			// old/new ratio drives Scale: 400x300 to 200x250 gives 2.0 against 1.2, so width
			// drives it, and the primary Y axis then takes that same Scale.
			if( type==ScaleType.AutoScale_Iso)
			{
				if( size.Width==oldsize.Width && size.Height>=oldsize.Height ) return;
				if( size.Width>=oldsize.Width && size.Height==oldsize.Height ) return;

				if( (double)oldsize.Width/(double)size.Width > (double)oldsize.Height/(double)size.Height )
				{
					if( checkXSecondary ) drawPlane.Scale = xAxisPrimary.SetSize( 
						(int)(size.Width/(1+Math.Abs(xAxisSecondary.secondaryPrivateSize))) );
					else drawPlane.Scale = xAxisPrimary.SetSize( size.Width );
					yAxisPrimary.SetScale( drawPlane.Scale );
				}
				else
				{
					if( checkYSecondary ) drawPlane.Scale = yAxisPrimary.SetSize( 
						(int)(size.Height/(1+Math.Abs(yAxisSecondary.secondaryPrivateSize))) );
					else drawPlane.Scale = yAxisPrimary.SetSize( size.Height );
					xAxisPrimary.SetScale( drawPlane.Scale );
				}
				
				xAxisSecondary.SetScale( drawPlane.ScaleX, xAxisPrimary.scale.Maximum, xAxisPrimary.scale.Minimum);
				yAxisSecondary.SetScale( drawPlane.ScaleY, yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum);
			}
			else
			{
				// Non-iso mode sets ScaleX and ScaleY independently, and only for the side whose
				// size changed.
				if(size.Width != oldsize.Width )
				{
					if( checkXSecondary ) drawPlane.ScaleX = xAxisPrimary.SetSize( 
						(int)(size.Width/(1+Math.Abs(xAxisSecondary.secondaryPrivateSize))) );
					else drawPlane.ScaleX = xAxisPrimary.SetSize( size.Width );
					xAxisSecondary.SetScale( drawPlane.ScaleX, 
						xAxisPrimary.scale.Maximum, xAxisPrimary.scale.Minimum );
				}

				if( size.Height != oldsize.Height )
				{
					if( checkYSecondary ) drawPlane.ScaleY = yAxisPrimary.SetSize( 
						(int)(size.Height/(1+Math.Abs(yAxisSecondary.secondaryPrivateSize))) );
					else drawPlane.ScaleY = yAxisPrimary.SetSize( size.Height );
					yAxisSecondary.SetScale( drawPlane.ScaleY, 
						yAxisPrimary.scale.Maximum, yAxisPrimary.scale.Minimum );
				}
			}

			if( xAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis ||
				yAxisPrimary.pattens.TickMarkLabels==TickMarkLabelType.NextToAxis)		
			{
				Calc_PlaneMargins();
			}

			// 간격을 적용 xxAxis 변수따라서 재작성 판별.....
			if(oldmargins != drawPlane.MarginsPixel 
				|| xAxisPrimary.scale.Maximum != x1Max
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityPlotArea();

			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min) SetEntityLegend();
				
			SetEntityGrid();
			SetEntityXAxisPrimary();
			SetEntityXAxisSecondary();
			SetEntityYAxisPrimary();
			SetEntityYAxisSecondary();

			if( xAxisPrimary.scale.Maximum != x1Max 
				|| xAxisPrimary.scale.Minimum != x1Min
				|| yAxisPrimary.scale.Maximum != y1Max
				|| yAxisPrimary.scale.Minimum != y1Min
				|| xAxisSecondary.scale.Maximum != x2Max
				|| xAxisSecondary.scale.Minimum != x2Min
				|| yAxisSecondary.scale.Maximum != y2Max
				|| yAxisSecondary.scale.Minimum != y2Min  )
			{
				RetouchEntityAssist( false );
				RetouchEntitySeries( true );
			}
		}

		/// <summary>
		/// 차트를 Graphics에 표시하는 함수
		/// </summary>
		/// <param name="g"></param>
		public void Draw( Graphics g )
		{
			// Hands drawing to the plane, which draws the registered groups.
			drawPlane.Draw(g);
		}

		/// <summary>
		/// 차트 이미지 파일 출력(enhanced)
		/// </summary>
		/// <param name="filename"></param>
		public void ConvertToEnhancedMetaFile(string filename, double scaleX, double scaleY)
		{
			// Works on a clone: ReSetting runs when the clone's checkRenew is false, which is
			// every time since the copy constructor leaves it false. The requested scales are then
			// applied, and the clone's full size at the origin becomes the metafile frame; a zero
			// or negative size writes nothing.
			Chart chart = this.Clone();
			
			if(!chart.checkRenew) chart.ReSetting();
			chart.ScaleChange(scaleX, scaleY);

			Size size = chart.GetSize();
			Rectangle rect = new Rectangle(new Point(0,0), size);

			if(size.Width > 0 && size.Height > 0)
			{
				// A temporary Panel supplies a screen device context as the metafile reference.
				// The hdc is released and that Graphics disposed before drawing into the metafile
				// through Graphics.FromImage.
				System.Windows.Forms.Panel tempPanel = new System.Windows.Forms.Panel();
				Graphics tempGraphic = tempPanel.CreateGraphics();
				Metafile mf = null;
				try
				{
					IntPtr hdc = tempGraphic.GetHdc();
					mf = new Metafile(filename, hdc,
						rect, MetafileFrameUnit.Pixel);
					tempGraphic.ReleaseHdc(hdc);
					tempGraphic.Dispose();					
					tempGraphic = Graphics.FromImage(mf);

					chart.Draw(tempGraphic);
				}
				finally
				{
					tempGraphic.Dispose();
					tempPanel.Dispose();
					// The finally block disposes the drawing Graphics, the panel and the Metafile,
					// which releases the file even when drawing throws.
					if(mf != null) mf.Dispose();
				}
			}
		}

		/// <summary>
		/// 차트 이미지 파일 출력(enhanced)
		/// </summary>
		/// <param name="filename"></param>
		public void ConvertToEnhancedMetaFile(string filename)
		{
			// Exports at the live chart's current ScaleX and ScaleY.
			this.ConvertToEnhancedMetaFile( filename, drawPlane.ScaleX, drawPlane.ScaleY );
		}

		/// <summary>
		/// 차트 이미지 파일 출력(enhanced)
		/// 크기조정하여 내보냄....
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		public void ConvertToEnhancedMetaFile(string filename, int width, int height)
		{
			// Fits the clone into width x height pixels overall. Pixel margins are subtracted to
			// get the content size for SizeChange; for example, a target of 800x600 with margins
			// of 40+20 and 10+30 gives 740x560.
			Chart chart = this.Clone();
			
			if(!chart.checkRenew) chart.ReSetting();

			SizeF sizeNonScale = chart.GetSizeNonScale();
			int newWidth, newHeight;
			Margins marginsPixel = chart.GetMarginsPixel();
			int marginsWidth = (marginsPixel.Left + marginsPixel.Right); 
			int marginsHeight = (marginsPixel.Top + marginsPixel.Bottom); 
			// Returns without writing when the unscaled size is zero or negative, or when margins
			// use up the whole target width or height.
			if( sizeNonScale.Width<=0.0f || (width-marginsWidth)<=0 ) return;
			newWidth = width-marginsWidth;
			if( sizeNonScale.Height<=0.0f || (height-marginsHeight)<=0 ) return;
			newHeight = height-marginsHeight;

			chart.SizeChange( new Size(newWidth, newHeight) );
			Rectangle rect = new Rectangle(new Point(0,0), chart.GetSize());
			Size bandSize = new Size(width, height);
			// SizeChange can alter margins, so the resulting size is checked against the target
			// and refitted with the new margins up to three more times, stopping as soon as they
			// match.
			for( int i=0; i<3; i++)
			{
				if(bandSize != rect.Size)
				{
					sizeNonScale = chart.GetSizeNonScale();
					marginsPixel = chart.GetMarginsPixel();
					marginsWidth = (marginsPixel.Left + marginsPixel.Right); 
					marginsHeight = (marginsPixel.Top + marginsPixel.Bottom); 
					if( sizeNonScale.Width<=0.0f || (width-marginsWidth)<=0 ) return;
					newWidth = width-marginsWidth;
					if( sizeNonScale.Height<=0.0f || (height-marginsHeight)<=0 ) return;
					newHeight = height-marginsHeight;

					chart.SizeChange( new Size(newWidth, newHeight) );
					rect.Size = chart.GetSize();
				}
				else
				{
					break;
				}
			}

			if(rect.Width > 0 && rect.Height > 0)
			{
				System.Windows.Forms.Panel tempPanel = new System.Windows.Forms.Panel();
				Graphics tempGraphic = tempPanel.CreateGraphics();
				Metafile mf = null;
				try
				{
					IntPtr hdc = tempGraphic.GetHdc();
					mf = new Metafile(filename, 
						hdc, rect, 
						MetafileFrameUnit.Pixel);
					tempGraphic.ReleaseHdc(hdc);
					tempGraphic.Dispose();					
					tempGraphic = Graphics.FromImage(mf);

					chart.Draw(tempGraphic);
				}
				finally
				{
					tempGraphic.Dispose();
					tempPanel.Dispose();
					if(mf != null) mf.Dispose();
				}
			}
		}
		
		//-------------------------------------------------------------------------------------------
		// 	차트 요소 추가
		//
		/// <summary>
		/// 차트 본체 추가
		/// </summary>
		/// <param name="data"></param>
		public void Add(ChartData.DataSeries data)
		{
			// Appends without a null or duplicate check; with checkRenew a full ReSetting follows.
			series.Add( data );
			if(checkRenew)
			{
				this.ReSetting();
			}
		}
		
		/// <summary>
		/// 차트 본체 제거
		/// </summary>
		/// <param name="data"></param>
		public void Remove(ChartData.DataSeries data)
		{
			// An absent item returns without rebuilding; otherwise ArrayList.Remove drops the
			// first matching occurrence only.
			if( !series.Contains( data ) ) return;
			series.Remove( data );
			if(checkRenew)
			{
				this.ReSetting();
			}
		}

		/// <summary>
		/// 차트 본체 제거 - 이름으로 제거.
		/// </summary>
		/// <param name="name"></param>
		public void Remove(string name)
		{
			// Casts each entry to DataSeries and removes the first whose name matches with ==;
			// when no name matches, nothing is removed and no rebuild runs.
			if(series == null || series.Count <= 0) return;
			ChartData.DataSeries s;
			int location = -1;
			for(int i=0;i<series.Count;i++)
			{
				s = (ChartData.DataSeries)series[i];
				if(name == s.name)
				{
					location = i;
					break;
				}
			}
			if( location >= 0 )
			{
				series.RemoveAt( location );
				if(checkRenew)
				{
					this.ReSetting();
				}
			}
		}

		/// <summary>
		/// 차트 본체 리셋
		/// </summary>
		public void Clear()
		{
			// Empties the series list; assist data is kept.
			series.Clear();
			if(checkRenew)
			{
				this.ReSetting();
			}
		}
		
		/// <summary>
		/// 차트 보조자료 추가
		/// </summary>
		/// <param name="data"></param>
		public void AddAssist(ChartData.ChartAssistData data)
		{
			// Appends assist data without checks; with checkRenew a full ReSetting follows.
			assist.Add( data );
			if(checkRenew)
			{
				this.ReSetting();
			}
		}
		
		/// <summary>
		/// 차트 보조자료 제거
		/// </summary>
		/// <param name="data"></param>
		public void RemoveAssist(ChartData.ChartAssistData data)
		{
			// Absent assist data returns without rebuilding; otherwise the first occurrence is
			// removed.
			if( !assist.Contains( data ) )return;
			assist.Remove( data );
			if(checkRenew)
			{
				this.ReSetting();
			}
		}
		
		/// <summary>
		/// 차트 보조자료 리셋
		/// </summary>
		public void ClearAssist()
		{
			// Empties the assist list; data series are kept.
			assist.Clear();
			if(checkRenew)
			{
				this.ReSetting();
			}
		}

		/// <summary>
		/// Full plane size including margins, which SizeChange(Size, ScaleType) compares against.
		/// </summary>
		public System.Drawing.Size GetSize()
		{
			return drawPlane.GetSize();
		}

		/// <summary>
		/// Plane size before scaling; the sized metafile export reads it to reject zero sizes.
		/// </summary>
		public System.Drawing.SizeF GetSizeNonScale()
		{
			return drawPlane.GetSizeNonScale();
		}

		/// <summary>
		/// Margins as held in the plane space, as opposed to the pixel margins below.
		/// </summary>
		public Margin GetMargins()
		{
			return drawPlane.GetSpace().margins;
		}

		/// <summary>
		/// Pixel margins of the plane space, which the sized export subtracts from its target size.
		/// </summary>
		public Margins GetMarginsPixel()
		{
			return drawPlane.GetSpace().marginsPixel;
		}

		public double GetScaleX()
		{
			return this.drawPlane.ScaleX;
		}

		public double GetScaleY()
		{
			return this.drawPlane.ScaleY;
		}
		#endregion
	}
}
