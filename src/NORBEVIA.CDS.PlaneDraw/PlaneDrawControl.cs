/*
 * A WinForms user control that shows a Plane and turns mouse and key input into point selection,
 * box selection, dragging to move or copy, middle-button panning and wheel zoom. Every paint first
 * recomputes paperRect (the paper area) from the scale mode and the scroll state, then drawRect
 * (where the plane is drawn). It then paints the paper surround and shadow, the plane and any
 * overlay. MouseDown picks a drawMode, MouseMove acts on it, and a left or middle MouseUp finishes
 * the work and resets it to Normal. Each finished action is recorded in beforeWork for callers to
 * read. RaiseAnyEvent fires after each paint.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace NORBEVIA.CDS.PlaneDraw
{
	public class PlaneDrawControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set on MouseDown, read by MouseMove, MouseUp and DrawRectDrawing, and reset to Normal
		/// when the left or middle button is released.
		/// </summary>
		private DrawingMode drawMode;					// 描画状態
		/// <summary>
		/// The last finished user action, exposed through GetBeforeWork so listeners of
		/// RaiseAnyEvent can tell what happened.
		/// </summary>
		private WorkType		beforeWork;				// 前の処理
		
		private Plane				drawPlane;				// 描画用Plane
		/// <summary>
		/// Holds dashed clones of the selected items while they are dragged. It is built by
		/// TrackPlaneCreate and emptied on left MouseUp.
		/// </summary>
		private Plane				trackPlane;				// ドラッグ時用Plane
		/// <summary>
		/// The prePos fields are in control client pixels, while the orgPos fields are relative to
		/// drawRect's top-left (see GetDrawRectPoint).
		/// </summary>
		private Point				prePosStart;			// １つ前のマウス座標（始点）
		private Point				prePosEnd;				
		private Point				orgPosStart;			// マウス座標（始点）
		private Point				orgPosEnd;
		/// <summary>
		/// Paper origin remembered for manual scale without AutoScroll; SetPaperRectSizeAndLocation
		/// clamps it so the paper never leaves an uncovered gap.
		/// </summary>
		private Point				paperPosition;
		/// <summary>
		/// Scroll state captured at pan start: the AutoScrollPosition (non-positive values) with
		/// AutoScroll, otherwise paperRect's top-left.
		/// </summary>
		private Point				preScrollPosition;
		private bool				keyDown_Shift;		// shiftキー押下状態
		private bool				keyDown_Ctrl;			// Ctrlキー押下状態
		/// <summary>
		/// Cleared while the middle button is held so that wheel zoom cannot change the scale
		/// during a pan.
		/// </summary>
		private bool				wheelZoom;				// ホイール拡大縮小フラグ
		// メイン描画表示用定義
		private Rectangle		paperRect;				// 用紙枠の表示位置、サイズ
		/// <summary>
		/// Graphics is translated to this rectangle's top-left before the plane is drawn, so all
		/// plane-side pixel coordinates are relative to it.
		/// </summary>
		private Rectangle		drawRect;					// 図形枠の表示位置、サイズ
		private Margins			autoScaleMargin;	// 自動スケール時の用紙周囲マージン

		private DrawPaperStyle		paperStyle;			// 用紙の枠-------
		private Color							paperOutColor;		// 用紙枠外の色
		private bool							paperShadow;			// 用紙に影をつける？
		private bool							doubleBuffer;		// ダブルバッファリング？

		private ScaleType					scaleMode;				// 縮尺処理モード

		private bool							keyUseEsc;				// Esc キー使用？
		private bool							keyUseDel;				// Del キー使用？
		private bool							keyUseShift;			// Shift キー使用？
		private bool							keyUseCtrl;				// Ctrl キー使用？
		
		private bool							modeUseWheelZoom;	// マウスホイールによる図面の拡大縮小使用？
		private bool							modeUsePan;				// パン使用？
		private bool							modeUseSelect;		// 図形選択使用？
		private bool							modeUseDragSelect;// 図面選択（ドラッグ）使用？
		private bool							modeUseMove;			// 図形移動使用？
		private bool							modeUseDrawing;		// 描画使用？

		private Color							selectRectColor;	// 図面選択枠の色
		private Color							trackPlaneColor;	// 移動時の図形描画枠の色

		#region DefaultValueCreate
		/// <summary>
		/// Default setup: manual scale, double buffering on, all keys and interaction modes enabled
		/// except drawing. Both planes start empty with zero size, scale 1.0, X to the right and Y
		/// downward.
		/// </summary>
		public PlaneDrawControl()
		{
			InitializeComponent();
			// プロパティの設定を初期化
			this.drawMode					= DrawingMode.Normal;
			this.beforeWork				= WorkType.Normal;
			this.scaleMode				= ScaleType.ManualScale;

			this.doubleBuffer			= true;
			this.wheelZoom				= true;
			this.keyUseDel				= true;
			this.keyUseEsc				= true;
			this.keyUseShift			= true;
			this.keyUseCtrl				= true;
			this.modeUseWheelZoom	= true;
			this.modeUseDragSelect= true;
			this.modeUseSelect		= true;
			this.modeUseMove			= true;
			this.modeUsePan				= true;
			this.modeUseDrawing		= false;

			// AllPaintingInWmPaint and DoubleBuffer are switched together; the DoubleBuffer
			// property setter keeps them in step the same way.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, this.doubleBuffer );
			this.SetStyle( ControlStyles.DoubleBuffer,  this.doubleBuffer );
			this.paperStyle				= DrawPaperStyle.None;
			this.paperOutColor		= SystemColors.ControlDark;
			this.BackColor				= Color.White;

			this.paperPosition		= new Point(0,0);
			this.paperRect				= new Rectangle(0, 0, 0, 0);
			this.drawRect					= new Rectangle(0, 0, 0, 0);
			this.autoScaleMargin	= new Margins(0, 0, 0, 0);
			this.keyDown_Shift		= false;
			this.keyDown_Ctrl			= false;

			BaseData.Rect2D  planeRect   = new BaseData.Rect2D(0.0,0.0,0.0,0.0);
			BaseData.Margin  planeMargin = new BaseData.Margin(0.0,0.0,0.0,0.0);
			this.drawPlane  = new Plane(BaseData.ViewSpaceMode.BaseSpace,BaseData.SelectedType.ColorChangeAndBoundLine,
				planeRect,planeRect,planeMargin,BaseData.XDirection.Right,BaseData.YDirection.Down,1.0,false);
			this.trackPlane = new Plane(BaseData.ViewSpaceMode.BaseSpace,BaseData.SelectedType.ColorChangeAndBoundLine,
				planeRect,planeRect,planeMargin,BaseData.XDirection.Right,BaseData.YDirection.Down,1.0,true );

			this.selectRectColor	= Color.Black;
			this.trackPlaneColor	= Color.Black;
		}
		#endregion DefaultValueCreate

		#region  コンポーネント デザイナで生成されたコード 
		// <summary>
		// 必要なデザイナ サポート メソッドです。このメソッドの内容を
		// コード エディタで変更しないでください。
		// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "PlaneDrawControl";
			this.Size = new System.Drawing.Size(120, 120);
			this.Resize += new System.EventHandler(this.PlaneDrawControl_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PlaneDrawControl_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PlaneDrawControl_Paint);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PlaneDrawControl_KeyUp);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlaneDrawControl_KeyDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PlaneDrawControl_MouseMove);
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.PlaneDrawControl_MouseWheel);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlaneDrawControl_MouseDown);

		}
		#endregion

		#region dispose 
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion dispose

		#region プロパティ

		#region  設定系

		public ScaleType ScaleMode 
		{
			get { return this.scaleMode;}
			set 
			{
				if(this.scaleMode == value)return;	// 同じなら処理しない
				// Only when leaving anisotropic auto scale does the current scale get reassigned
				// to the plane and a repaint get queued. Other changes just store the mode, which
				// takes effect at the next layout pass in Paint.
				if(scaleMode==ScaleType.AutoScale_Aniso)
				{
					scaleMode = value;
					drawPlane.Scale = drawPlane.Scale;//boundsの再計算及びスケールの再計算
					Draw();
				}
				else
				{
					scaleMode = value;
				}
			}
		}		

		public bool PaperShadow 
		{
			get {return this.paperShadow;}
			set {this.paperShadow = value;}
		}
		public DrawPaperStyle PaperBorderStyle 
		{
			get {return this.paperStyle;}
			set {this.paperStyle = value;}
		}

		public Color PaperOutColor 
		{
			get {return this.paperOutColor;}
			set {this.paperOutColor = value;}
		}		
		public Color SelectRectColor 
		{
			get {return this.selectRectColor;}
			set {this.selectRectColor = value;}
		}		
		public Color TrackPlaneColor 
		{
			get {return this.trackPlaneColor;}
			set {this.trackPlaneColor = value;}
		}		

		public bool DoubleBuffer 
		{
			get {return this.doubleBuffer;}
			set 
			{
				this.doubleBuffer = value;
				this.SetStyle( ControlStyles.AllPaintingInWmPaint, this.doubleBuffer );
				this.SetStyle( ControlStyles.DoubleBuffer,  this.doubleBuffer );
			}
		}

		public System.Drawing.Printing.Margins AutoScaleMargin 
		{
			get {return this.autoScaleMargin;}
			set {this.autoScaleMargin = value;}
		}		

		public bool KeyUse_Esc 
		{
			get {return this.keyUseEsc;}
			set {this.keyUseEsc = value;}
		}
		public bool KeyUse_Del 
		{
			get {return this.keyUseDel;}
			set {this.keyUseDel = value;}
		}
		public bool KeyUse_Shift 
		{
			get {return this.keyUseShift;}
			set {this.keyUseShift = value;}
		}
		public bool KeyUse_Ctrl 
		{
			get {return this.keyUseCtrl;}
			set {this.keyUseCtrl = value;}
		}

		public bool ModeUse_WheelZoom 
		{
			get {return this.modeUseWheelZoom;}
			set {this.modeUseWheelZoom = value;}
		}
		public bool ModeUse_Pan 
		{
			get {return this.modeUsePan;}
			set {this.modeUsePan = value;}
		}
		public bool ModeUse_Select 
		{
			get {return this.modeUseSelect;}
			set {this.modeUseSelect = value;}
		}
		public bool ModeUse_DragSelect 
		{
			get {return this.modeUseDragSelect;}
			set {this.modeUseDragSelect = value;}
		}
		public bool ModeUse_Move 
		{
			get {return this.modeUseMove;}
			set {this.modeUseMove = value;}
		}
		public bool ModeUse_Drawing 
		{
			get {return this.modeUseDrawing;}
			set {this.modeUseDrawing = value;}
		}
		#endregion プロパティ　設定系

		#region 取得系
		public double GetScale()
		{
			return drawPlane.Scale;
		}
		public double GetScaleX()
		{
			return drawPlane.ScaleX;
		}
		public double GetScaleY()
		{
			return drawPlane.ScaleY;
		}
		public BaseData.XDirection GetXDirection()
		{
			return drawPlane.XDirection;
		}
		public BaseData.YDirection GetYDirection()
		{
			return drawPlane.YDirection;
		}
		public WorkType GetBeforeWork()
		{
			return this.beforeWork;
		}
		public BaseData.Vector2D GetMoveFector()
		{
			return GetDrawVector2D(this.orgPosStart,this.orgPosEnd);		// 移動ベクトルを求める
		}
		public ArrayList GetSelectedLIst()
		{
			// Returns null, not an empty list, when nothing is selected. Otherwise it returns a
			// new list holding the same item references as the plane's selection.
			if(this.drawPlane.SelectedList == null || this.drawPlane.SelectedList.Count < 1)return null;
			ArrayList  selectedList = new ArrayList();
			for(int cnt = 0;cnt < drawPlane.SelectedList.Count; cnt++)selectedList.Add(drawPlane.SelectedList[cnt]);
			return selectedList;
		}		
		#endregion プロパティ　取得系
		#endregion

		#region 外部向けメソッド
		/// <summary>
		/// 描画点の図形データを返します。
		/// </summary>
		/// <param name="point">描画点</param>
		/// <returns>該当点の図形データ</returns>
		public Object Find(Point point)
		{
			// The control point is shifted into drawRect-relative pixels before the plane's hit
			// test.
			return this.drawPlane.Find(GetDrawRectPoint(point.X,point.Y));
		}
		/// <summary>
		/// 描画点の図形データを返します（複数個）
		/// </summary>
		/// <param name="point">描画点</param>
		///	<returns>該当点の図形データのArrayList</returns>
		public Object FindAll(Point point)
		{
			return this.drawPlane.FindAll(GetDrawRectPoint(point.X,point.Y));
		}

		/// <summary>
		/// プレーンデータをセット
		/// </summary>
		/// <param name="plane">Plane</param>
		public void SetPlane(Plane plane)
		{
			// Swapping the plane recomputes both layout rectangles at once and queues a repaint.
			// trackPlane is left as it is.
			this.drawPlane = plane;
			SetPaperRectSizeAndLocation();			
			SetDrawRectSizeAndLocation();
			Draw();
		}

		/// <summary>
		/// 再描画
		/// </summary>
		public void Draw()
		{
			this.Invalidate();
		}
		/// <summary>
		/// Briefly switches to isotropic auto scale so the layout pass writes a fitting scale into
		/// the plane, then restores the mode; the plane keeps that scale. For example, paper
		/// 800x600 with no margins and an unscaled plane 400x100 gives scaleX 2 and scaleY 6, so
		/// the scale becomes 2. No repaint is queued here.
		/// </summary>
		public void SetFit()
		{
			ScaleType saveScale = this.scaleMode;		// 現状の保存
			scaleMode = ScaleType.AutoScale_Iso;		// 自動縮尺に変更
			this.SetPaperRectSizeAndLocation();			// 用紙枠の設定
			this.SetDrawRectSizeAndLocation();			// 描画図面の枠サイズの設定
			scaleMode = saveScale;									// 縮尺を元に戻す
		}
		#endregion 外部向けメソッド

		#region 内部向けメソッド
		/// <summary>
		/// Repositions the paper so that planePoint, captured before a scale change, sits under
		/// controlPoint again. Only manual scale is handled.
		/// </summary>
		private void PaperLocationSetting(BaseData.Point2D planePoint, Point controlPoint)
		{
			if(scaleMode != ScaleType.ManualScale)return;
			// The plane point now under the cursor. The difference from planePoint, times the
			// scale, is the pixel shift needed. For example, with X to the right, ScaleX 2,
			// planePoint.x 100 and setPoint.x 90, the paper moves 20 pixels left.
			BaseData.Point2D  setPoint = GetDrawPoint2D(controlPoint.X,controlPoint.Y);

			int x;
			if(this.drawPlane.XDirection == BaseData.XDirection.Right)x = this.paperRect.X - (int)Math.Round((planePoint.x - setPoint.x)*this.drawPlane.ScaleX,0);
			else 	x = this.paperRect.X + (int)Math.Round((planePoint.x - setPoint.x)*this.drawPlane.ScaleX,0);
			
			int y;
			if(this.drawPlane.YDirection == BaseData.YDirection.Up)y = this.paperRect.Y + (int)Math.Round((planePoint.y - setPoint.y)*this.drawPlane.ScaleY,0);
			else y = this.paperRect.Y - (int)Math.Round((planePoint.y - setPoint.y)*this.drawPlane.ScaleY,0);

			// The AutoScrollPosition setter takes positive offsets, hence the negation. Without
			// scrolling, the new origin is stored and clamped at the next layout pass.
			if(this.AutoScroll)
			{
				this.AutoScrollMinSize= drawPlane.GetSize();
				this.AutoScrollPosition = new Point(-x,-y);
			}
			else
			{
				paperPosition = new Point(x,y);
			}
		}
		/// <summary>
		/// Clones every selected item into trackPlane using drawPlane's coordinate space, so the
		/// clones line up with the originals. drawPlane.SelectedList must not be null here.
		/// </summary>
		private void TrackPlaneCreate()
		{
			#region Plane作成

			// 座標系		を同じにする
			DrawSpace  spaceSet = this.drawPlane.GetSpace();
			spaceSet.lineScaleApply  = false;					// 2004/11/07
			spaceSet.workSpaceMinimum= spaceSet.workSpace;		// 2004/11/07
			this.trackPlane.SetSpace(spaceSet);

			// 図形を描画データリストに追加
			for(int cnt = 0;cnt < drawPlane.SelectedList.Count; cnt++)
			{
				// クローンを作ると DrawingItemList に入る
				this.trackPlane.AddDrawingItem( ((BaseDraw)drawPlane.SelectedList[cnt]).Clone() );
			}
			// Clearing the clones' selection keeps the ghosts from being drawn in the selected
			// style.
			trackPlane.SelectedListClear();

			// プロパティの設定
			trackPlane.LineAll();
			trackPlane.NoFillAll();
			trackPlane.NoTextAll();

			BaseDraw format = new BaseDraw(trackPlaneColor,Color.White,trackPlaneColor,BaseData.LType.Dashed,1.0f);
			BaseArrowFormat arrowformat = new BaseArrowFormat(0.0f,0.0f,ArrowStyle.NoArrow);
			this.trackPlane.SetDrawingFormatAll(format);
			this.trackPlane.SetArrowFormatAll  (arrowformat);
			trackPlane.ReSetting();
			#endregion Plane作成
		}

		private void TrackPlaneClear()
		{
			this.trackPlane.ClearDrawingItem();
		}

		/// <summary>
		/// The vector is in drawRect pixels, measured from the drag start; its z component is
		/// dropped.
		/// </summary>
		private void TrackPlaneMove(BaseData.Vector vector)
		{
			this.trackPlane.MoveVector = new BaseData.Vector2D(vector.x,vector.y);
			this.trackPlane.ReSetting();
		}

		/// <summary>
		/// 拡張メタファイル形式でエクスポートする
		/// </summary>
		/// <param name="filename">filename</param>
		public void ConvertToEnhancedMetaFile(string filename)
		{
			this.drawPlane.ConvertToEnhancedMetaFile(filename);
		}
		#endregion 内部向けメソッド

		#region 描画コントロールのイベント
		/// <summary>
		/// コントロール用紙サイズが変更された時におこる処理
		/// </summary>
		private void PlaneDrawControl_Resize(object sender, System.EventArgs e)
		{
			SetPaperRectSizeAndLocation();			
			SetDrawRectSizeAndLocation();
			// With a zero or negative size, listeners are notified directly instead of a repaint
			// being queued, since Paint is where they are normally notified.
			if (this.Size.Width <= 0 || this.Size.Height <= 0)
			{
				this.NotifyRaiseAnyEvent(null);
			}
			else Draw();
		}

		/// <summary>
		/// 画面描画は,この関数が実行される
		/// </summary>
		private void PlaneDrawControl_Paint(object sender, PaintEventArgs e)
		{
			// 手動縮尺の時は枠サイズ設定の前に、極端な大きさか求める
			if(this.scaleMode == ScaleType.ManualScale)
			{
				double drawSizeW,drawSizeH;
				drawSizeW = drawSizeH = 0.0;
				drawPlane.GetSize(ref drawSizeW,ref drawSizeH);
				// GetSize reports the plane's pixel size in doubles. A value above 2e9 is close to
				// Int32.MaxValue (2,147,483,647) and can't be held in the int-based rectangles, so
				// the plane is refitted first.
				double maxSize = Math.Max(Math.Abs(drawSizeW),Math.Abs(drawSizeH));
				//このままでも一時的には使用できるが、いくつかの処理
				//  PaperLocationSetting を実行する時に、例外エラーになるので
				//  図面枠は正しいサイズで計算しなおす
				if(maxSize > 2e9)
				{	// 解決には、Planeの変更が必要
					SetFit();
				}
			}
		
			// Layout is recomputed on every paint so the rectangles match the current size, scale
			// and scroll position. The surround and shadow are painted before the plane so the
			// plane draws on top.
			SetPaperRectSizeAndLocation();			// 用紙枠の設定
			SetDrawRectSizeAndLocation();			// 描画図面の枠サイズの設定

			// 用紙の影の位置を決める 2004.7.20
			PaperShadowDraw(e.Graphics);
			// 図面描画
			DrawRectDrawing(e.Graphics);

			NotifyRaiseAnyEvent(null);
		}
		#endregion

		#region コントロールに対する操作
		/// <summary>
		/// コントロール上でのマウスボタンが押されたときの処理
		/// </summary>
		private void PlaneDrawControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			BaseData.SelectCondition selectCondition =BaseData.SelectCondition.NoSelect;		// 選択状態
			// WinForms delivers the first click of a double click with Clicks == 1 first, so
			// orgPosEnd already holds that click's point when SelectRemove runs on it here.
			if(e.Clicks == 2)
			{	// 2点入力はなし
				if(this.modeUseSelect == true)
				{	// 全線解除
					if( e.Button.Equals(System.Windows.Forms.MouseButtons.Left))
					{
						drawPlane.SelectRemove(this.orgPosEnd);
						if(keyDown_Shift)
							selectCondition = drawPlane.DoubleClickSelectAdd(GetDrawRectPoint(e.X,e.Y));
						else
							selectCondition = drawPlane.DoubleClickSelect(GetDrawRectPoint(e.X,e.Y));

						switch(selectCondition){
							case BaseData.SelectCondition.Select:
								if(this.modeUseMove)drawMode = DrawingMode.Move;
								break;
							case BaseData.SelectCondition.ReSelect:
								drawMode = DrawingMode.ReSelecting;
								break;
						}
						Draw();
					}
				}
			}
			else
			{
				// Panning starts only in manual scale with panning enabled, and only when the
				// content is larger than the view: scrollbars shown, or the paper larger than the
				// control.
				if( e.Button.Equals(System.Windows.Forms.MouseButtons.Middle) )
				{	// 中ボタンによるＰａｎ
					this.wheelZoom = false;		// ホイールによる拡大縮小を禁止
					if(this.scaleMode == ScaleType.ManualScale)
					{
						if(this.modeUsePan == true)
						{
							if(this.AutoScroll)
							{
								if(this.VScroll || this.HScroll)
								{
									this.drawMode = DrawingMode.Pan;
									Cursor = new System.Windows.Forms.Cursor(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("NORBEVIA.CDS.PlaneDraw.CursorImage.HandGrab.Cur"));
									prePosStart = new Point(e.X,e.Y);
									preScrollPosition = new Point(this.AutoScrollPosition.X, this.AutoScrollPosition.Y);
								}
							}
							else
							{
								if(this.paperRect.Height > this.Height || this.paperRect.Width > this.Width)
								{	// 給紙枠が画面より広い場合のみ
									this.drawMode = DrawingMode.Pan;
									Cursor = new System.Windows.Forms.Cursor(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("NORBEVIA.CDS.PlaneDraw.CursorImage.HandGrab.Cur"));
									prePosStart = new Point(e.X,e.Y);
									preScrollPosition = new Point(this.paperRect.Left, this.paperRect.Top);
								}
							}
						}
					}
				}
				// The select calls work in drawRect-relative pixels. The start points are stored
				// in both coordinate forms, and the result picks the mode: NoSelect starts a box
				// select, Select starts a move (or Selected if moving is off), and ReSelect marks
				// a click on an already selected item. When modeUseSelect is off, drawMode is left
				// unchanged.
				if( e.Button.Equals(System.Windows.Forms.MouseButtons.Left) )
				{
					if(this.modeUseSelect == true)
					{
						if(keyDown_Shift)
							selectCondition = drawPlane.SelectAdd(GetDrawRectPoint(e.X,e.Y));
						else
							selectCondition = drawPlane.Select(GetDrawRectPoint(e.X,e.Y));
					
						Draw();
						prePosEnd   = prePosStart = new Point(e.X,e.Y);
						orgPosStart = GetDrawRectPoint(e.X,e.Y);
						orgPosEnd   = orgPosStart;
						switch(selectCondition){
							case BaseData.SelectCondition.NoSelect:
								if(this.modeUseDragSelect)drawMode = DrawingMode.Select;//打点
								break;
							case BaseData.SelectCondition.Select:
								if(this.modeUseMove)drawMode = DrawingMode.Move;
								else drawMode = DrawingMode.Selected;
								break;
							case BaseData.SelectCondition.ReSelect:
								drawMode = DrawingMode.ReSelecting;
								break;
						}
					}
				}
			}
		}
		/// <summary>
		/// コントロール上でのマウスボタンが離されたときの処理
		/// </summary>
		private void PlaneDrawControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// Releasing the middle button always ends the pan and re-enables wheel zoom.
			// beforeWork becomes Pan whenever panning is enabled, even if no pan started.
			if( e.Button.Equals(System.Windows.Forms.MouseButtons.Middle) )
			{
				this.wheelZoom = true;		// ホイールによる拡大縮小を許可
				drawMode = DrawingMode.Normal;		// 描画モード
				this.Cursor = System.Windows.Forms.Cursors.Default;
				if(this.modeUsePan==true)
				{
					Draw();
					this.beforeWork = WorkType.Pan;
				}
			}
			if( e.Button.Equals(System.Windows.Forms.MouseButtons.Left) )
			{
				switch(drawMode)
				{
					case DrawingMode.Select:
						// The box is normalized so dragging in any direction works. A zero-width
						// or zero-height box selects nothing and leaves beforeWork unchanged.
						Rectangle areaRect=new Rectangle(Math.Min(this.orgPosStart.X,this.orgPosEnd.X),Math.Min(this.orgPosStart.Y,this.orgPosEnd.Y),
							Math.Abs(this.orgPosStart.X-this.orgPosEnd.X),Math.Abs(this.orgPosStart.Y-this.orgPosEnd.Y));
						if(areaRect.Height > 0 && areaRect.Width > 0)
						{
							if(this.keyDown_Shift == true)
							{
								drawPlane.SelectAdd(areaRect);		// 囲み選択に追加
								this.beforeWork = WorkType.SelectAddRect;
							}
							else
							{
								drawPlane.Select(areaRect);		// 囲み選択
								this.beforeWork = WorkType.SelectRect;
							}
						}
						break;
					// MouseMove turns ReSelecting into Move on the first drag, so this case is
					// reached only by a click without dragging. With Shift held, the item at that
					// point is deselected.
					case DrawingMode.ReSelecting:
						if(this.keyDown_Shift == true)
						{
							this.drawPlane.SelectRemove(this.orgPosEnd);
							this.beforeWork = WorkType.SelectRemove;
						}
						else		// ドラッグせずに図面をクリックした場合は再選択
							this.beforeWork = WorkType.ReSelect;
						break;
					case DrawingMode.Move:
						// Converts the pixel drag into plane units. Identical start and end points
						// mean a plain click, and Ctrl picks copy over move.
						BaseData.Vector2D moveVector = GetDrawVector2D(this.orgPosStart,this.orgPosEnd);		// 移動ベクトルを求める
						if(this.orgPosStart == this.orgPosEnd)
						{
							this.beforeWork = WorkType.Select;		// ドラッグせずに図面をクリックした場合
						}
						else
						{
							if(this.keyDown_Ctrl == true)
							{
								this.drawPlane.Copy(moveVector);
								this.beforeWork = WorkType.Copy;
							}
							else
							{
								this.drawPlane.Move(moveVector);
								this.beforeWork = WorkType.Move;
							}
						}
						// The ghost clones are dropped on every Move exit so the next drag
						// rebuilds them from the current selection.
						this.TrackPlaneClear();
						break;
					case DrawingMode.Selected:
						this.beforeWork = WorkType.Select;		// 図面の上だが何も選択されていない場合
						break;
					default:
						this.beforeWork = WorkType.Normal;
						break;
				}
				Draw();
				drawMode = DrawingMode.Normal;		// 描画モード
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// コントロール上でのマウスが移動したときの処理
		/// </summary>
		private void PlaneDrawControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			switch(drawMode)
			{
				case DrawingMode.Pan:
					int dx = e.X - prePosStart.X;
					int dy = e.Y - prePosStart.Y;
					// preScrollPosition came from the AutoScrollPosition getter (non-positive), so
					// it is negated for the setter. For example, a start of (-100,-50) and a
					// 30-pixel drag to the right sets (70,50), which moves the content right by
					// 30.
					int scrollX = -this.preScrollPosition.X;
					int scrollY = -this.preScrollPosition.Y;

					if(this.AutoScroll)
					{
						this.AutoScrollPosition = new Point(scrollX - dx,scrollY - dy);
						this.NotifyRaiseAnyEvent(null);
					}
					else
					{
						// Without AutoScroll, the paper origin follows the mouse delta. The next
						// layout pass in Paint clamps it.
						this.paperPosition = new Point(this.preScrollPosition.X + e.X - prePosStart.X, this.preScrollPosition.Y + e.Y - prePosStart.Y);
						this.SetDrawRectSizeAndLocation();
						this.Draw();
					}
					break;
				case DrawingMode.Select:
					prePosEnd = new Point(e.X,e.Y);
					orgPosEnd = GetDrawRectPoint(e.X,e.Y);
					Draw();
					break;
				case DrawingMode.Move:
				// The first drag of a ReSelecting click switches to Move and builds the ghosts.
				// After that they are built only if trackPlane is empty.
				case DrawingMode.ReSelecting:
					if(this.modeUseMove == true)
					{
						if(this.keyDown_Ctrl == true)
						{
							Cursor = new System.Windows.Forms.Cursor(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("NORBEVIA.CDS.PlaneDraw.CursorImage.DragCopy.cur"));
						}
						if(drawMode == DrawingMode.ReSelecting)
						{
							drawMode = DrawingMode.Move;
							// 再描画するときは、クリアするのでCreateを呼ぶ
							TrackPlaneCreate();
						}
						else
						{
							if(trackPlane.EntitiesListCount==0)TrackPlaneCreate();
						}
						prePosEnd = new Point(e.X,e.Y);			// ここから下は、同じ処理をしている
						orgPosEnd = GetDrawRectPoint(e.X,e.Y);
						// The offset stays in drawRect pixels because trackPlane is drawn in the
						// same translated space.
						BaseData.Vector vec= new BaseData.Vector((double)(orgPosEnd.X - orgPosStart.X),(double)(orgPosEnd.Y - orgPosStart.Y),0.0);
						TrackPlaneMove(vec);
						Draw();
					}
					break;
				case DrawingMode.Normal:
					break;
			}
		}
		private void PlaneDrawControl_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(this.modeUseWheelZoom == true)
			{
				// The plane point under the cursor is taken before the scale changes, so
				// PaperLocationSetting can keep it under the cursor afterwards.
				BaseData.Point2D mousePlanePoint = GetDrawPoint2D(e.X,e.Y);		// マウスの指す位置を計算
				if(this.wheelZoom == false)return;
				if(this.scaleMode != ScaleType.ManualScale)return;

				double tempScale = drawPlane.Scale;
				Size drawSize = drawPlane.GetSize();
				// A wheel notch up multiplies the scale by 1.25, and a notch down by 0.8, so one
				// notch each way returns to the same scale (1.25 × 0.8 = 1). Zooming in stops once
				// the pixel size exceeds 200000, and zooming out stops once the content without
				// its pixel margins is under 20 pixels.
				if(e.Delta > 0)
				{
					if(Math.Max(drawSize.Height,drawSize.Width) > 200000)
					{
						this.PaperLocationSetting(mousePlanePoint,new Point(e.X,e.Y));
						return;
					}
					tempScale = drawPlane.Scale * 1.25;
				}
				else
				{
					// フィットできるサイズなら最小限のMargine
					int minMarginW = drawPlane.MarginsPixel.Left + drawPlane.MarginsPixel.Right;
					int minMarginH = drawPlane.MarginsPixel.Top + drawPlane.MarginsPixel.Bottom;
					if(Math.Max(drawSize.Height - minMarginH,drawSize.Width - minMarginW) < 20)
						return;
					tempScale = drawPlane.Scale * 0.8;
				}

				drawPlane.Scale = tempScale;
				this.PaperLocationSetting(mousePlanePoint,new Point(e.X,e.Y));		// これはサイズを小さくする場合にするとゴミが残る

				this.SetPaperRectSizeAndLocation();			// 用紙枠の設定
				this.SetDrawRectSizeAndLocation();			// 描画図面の枠サイズの設定
				Draw();
				this.beforeWork = WorkType.ScaleChange;
			}
		}
		/// <summary>
		/// キーが押されたとき
		/// </summary>
		private void PlaneDrawControl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.ShiftKey :	   // シフトキー
					// The flags are set only when the key is enabled, but KeyUp clears them
					// regardless.
					if(this.keyUseShift)this.keyDown_Shift = true;
					break;
				case System.Windows.Forms.Keys.ControlKey :	   // コントロールキー
					if(this.keyUseCtrl)this.keyDown_Ctrl = true;
					break;
				case System.Windows.Forms.Keys.Escape :	   // Escキー
					if(this.keyUseEsc)
					{
						drawPlane.SelectedListClear();
						Draw();
						this.beforeWork = WorkType.Esc;
					}
					break;
				case System.Windows.Forms.Keys.Delete :	   // Deleteキー
					if(this.keyUseDel)
					{
						drawPlane.Del();
						Draw();
						this.beforeWork = WorkType.Del;
					}
					break;
			}
		}
		/// <summary>
		/// キーを離したとき
		/// </summary>
		private void PlaneDrawControl_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case System.Windows.Forms.Keys.ShiftKey :	   // シフトキー
					this.keyDown_Shift = false;
					break;
				case System.Windows.Forms.Keys.ControlKey :	   // コントロールキー
					this.keyDown_Ctrl = false;
					break;
			}
			// Any key release restores the default cursor, which also removes the drag-copy cursor
			// set while Ctrl is held.
			this.Cursor = System.Windows.Forms.Cursors.Default;
		}

		#endregion コントロールに対する操作

		#region 描画用枠の設定等
		/// <summary>
		/// Auto scale: the paper fills the control minus autoScaleMargin. Manual scale: the paper
		/// takes the plane's pixel size, is centered when it fits, and otherwise follows the scroll
		/// position or the clamped paperPosition.
		/// </summary>
		private void SetPaperRectSizeAndLocation()
		{		
			if(this.scaleMode != ScaleType.ManualScale)
			{
				int w = this.Size.Width - this.autoScaleMargin.Left - this.autoScaleMargin.Right;
				int h = this.Size.Height - this.autoScaleMargin.Top - this.autoScaleMargin.Bottom;
				int top  = this.autoScaleMargin.Top;
				int left = this.autoScaleMargin.Left;
				// If the margins exceed the control, the paper collapses to zero size at the
				// center. For example, width 100 with margins 60 and 60 gives w = -20, so w
				// becomes 0 and left becomes 50.
				if(w < 0)	{	w = 0;	left = this.Size.Width / 2;	}	// コントロールの横サイズがマージン以下の時はマージンをm/2+tで
				if(h < 0)	{	h = 0;	top  = this.Size.Height / 2;}	// コントロールの縦サイズがマージン以下の時はマージンをm/2+tで
				this.paperRect.Location = new Point(left,top);
				this.paperRect.Size = new Size(w,h);
			}
			else
			{
				this.paperRect.Size = drawPlane.GetSize();
				if(this.ClientSize.Height >= paperRect.Height)
				{
					this.paperRect.Y = (this.ClientSize.Height - paperRect.Height)/2;
					this.paperPosition.Y = this.paperRect.Top;
				}
				else
				{
					if(this.AutoScroll)
					{
						this.paperRect.Y = this.AutoScrollPosition.Y;
					}
					else
					{
						// The paper is kept from leaving a gap at either edge. For example, with
						// control width 500, paper width 800 and paperPosition.X -400, 500 + 400 =
						// 900 > 800, so X is set to 500 - 800 = -300.
						if(this.paperPosition.Y>0)		this.paperRect.Y = this.paperPosition.Y = 0;
						else if(this.Size.Height-this.paperPosition.Y > paperRect.Height)
										this.paperRect.Y = this.paperPosition.Y = this.Size.Height - paperRect.Height;
						else 			this.paperRect.Y = this.paperPosition.Y;			
					}
				}
				if(this.ClientSize.Width >= paperRect.Width)
				{
					this.paperRect.X = (this.ClientSize.Width - paperRect.Width)/2;
					this.paperPosition.X = this.paperRect.Left;
				}
				else
				{
					if(this.AutoScroll)
					{
						this.paperRect.X = this.AutoScrollPosition.X;
					}
					else
					{
						if(this.paperPosition.X>0)		this.paperRect.X = this.paperPosition.X = 0;
						else if(this.Size.Width-this.paperPosition.X > paperRect.Width)
										this.paperRect.X = this.paperPosition.X = this.Size.Width - paperRect.Width;
						else				
							this.paperRect.X = this.paperPosition.X;
					}
				}
				if(this.AutoScroll)
				{
					this.AutoScrollMinSize = this.paperRect.Size;
				}
			}
		}
		/// <summary>
		/// In auto scale, each axis scale is the paper's pixels minus the plane's pixel margins,
		/// divided by the unscaled size. The scale is 0 when there is nothing to fit, and
		/// DrawRectDrawing then skips drawing. For example, paper 800x600 with 40-pixel margin
		/// totals and a 380x140 plane gives 2 and 4, so isotropic mode uses 2.
		/// </summary>
		private void SetDrawRectSizeAndLocation()
		{
			if(this.scaleMode != ScaleType.ManualScale)
			{
				SizeF setSize   = drawPlane.GetSizeNonScale();
				double scaleX,scaleY;
				double minMarginW = drawPlane.MarginsPixel.Left + drawPlane.MarginsPixel.Right;
				double minMarginH = drawPlane.MarginsPixel.Top + drawPlane.MarginsPixel.Bottom;
				if(setSize.Width <= 0 || this.paperRect.Width - minMarginW <= 0)scaleX = 0;
				else scaleX = (this.paperRect.Width - minMarginW) / setSize.Width;
				if(setSize.Height <= 0 || this.paperRect.Height - minMarginH <= 0)scaleY = 0;
				else scaleY = (this.paperRect.Height - minMarginH) / setSize.Height;
				if(this.scaleMode == ScaleType.AutoScale_Iso)
					this.drawPlane.Scale = Math.Min(scaleX,scaleY);
				else
				{
					this.drawPlane.ScaleX = scaleX;
					this.drawPlane.ScaleY = scaleY;
				}

				drawRect.Size = drawPlane.GetSize();
				if(this.paperRect.Height > drawRect.Height)	// 用紙の枠が図形枠よりも大きい場合
					drawRect.Y = (this.paperRect.Height - drawRect.Height)/2 + this.autoScaleMargin.Top;
				else
					drawRect.Y = this.paperRect.Top;
				if(this.paperRect.Width > drawRect.Width)	// 用紙の枠が図形枠よりも大きい場合
					drawRect.X = (this.paperRect.Width - drawRect.Width) /2 + this.autoScaleMargin.Left;
				else
					drawRect.X = this.paperRect.Left;
			}
			else
			{
				// In manual scale the plane fills the paper exactly, because the paper was sized
				// from the plane.
				drawRect.Location = paperRect.Location;
				drawRect.Size     = paperRect.Size;
			}
		}
		#endregion 描画用枠の設定等

		#region 描画の表示、用紙枠等
		/// <summary>
		/// スクロール機能を使わない場合の紙の影を描く
		/// </summary>
		private void PaperShadowDraw(System.Drawing.Graphics g)
		{
			// The surround is filled only in isotropic auto scale or when some margin is set. A
			// new Region starts infinite, so excluding the paper leaves everything outside it.
			if(this.scaleMode == ScaleType.AutoScale_Iso ||
				(
					this.autoScaleMargin.Left>0 || this.autoScaleMargin.Right>0 ||
					this.autoScaleMargin.Top >0 || this.autoScaleMargin.Bottom>0
				)
			)
			{
				Region region=new Region();
				region.Exclude(paperRect);
				SolidBrush brush = new SolidBrush(this.paperOutColor);
				g.FillRegion(brush,region);
				brush.Dispose();
				region.Dispose();
			}
			if(this.paperStyle == DrawPaperStyle.FixedSingle)g.DrawRectangle(System.Drawing.Pens.Black,paperRect);
			if(this.paperShadow)
			{
				// The shadow is two 5-pixel black bands along the bottom and right edges, each
				// offset 5 pixels from the near corner.
				g.FillRectangle(System.Drawing.Brushes.Black,paperRect.Left+5,paperRect.Bottom,paperRect.Width,5);
				g.FillRectangle(System.Drawing.Brushes.Black,paperRect.Right,paperRect.Top+5,5,paperRect.Height);
			}
		}
		/// <summary>
		/// 描画部分を書く
		/// </summary>
		private void DrawRectDrawing(System.Drawing.Graphics g)
		{
			// Nothing is drawn when there is no plane or either scale is zero or less, which is
			// the case when auto scale had no room.
			if(this.drawPlane == null || this.drawPlane.ScaleX<=0 || this.drawPlane.ScaleY<=0)return;

			// Translating to drawRect lets the plane, the selection box and the ghosts all use
			// drawRect-relative pixels, matching orgPosStart and orgPosEnd. The translation is
			// reversed afterwards.
			g.TranslateTransform(drawRect.Left,drawRect.Top);		// ↓単位変換させる為に変えた
			drawPlane.Draw(g);

			Pen pen;
			switch(drawMode)
			{
				case DrawingMode.Select:
					pen = new Pen(this.selectRectColor,1.0f);
					pen.DashStyle = DashStyle.Dash;
					Rectangle rect=new Rectangle(Math.Min(orgPosStart.X,orgPosEnd.X),Math.Min(orgPosStart.Y,orgPosEnd.Y),
						Math.Abs(orgPosStart.X-orgPosEnd.X),Math.Abs(orgPosStart.Y-orgPosEnd.Y));
					g.DrawRectangle(pen,rect);
					pen.Dispose();
					break;
				case DrawingMode.Move:
					// 作業枠内に移動枠を描く
					this.trackPlane.Draw(g);
					break;
			}
			//  もとに戻す
			g.TranslateTransform(-drawRect.Left,-drawRect.Top);
		}
		#endregion 描画の表示  

		#region internal
		public Point GetDrawRectPoint(int X,int Y)
		{
			// Converts control client pixels to drawRect-relative pixels, the form the plane's hit
			// tests and the selection box use.
			return new Point(X-drawRect.X,Y-drawRect.Y);
		}
		public BaseData.Point2D GetDrawPoint2D(int X,int Y)
		{
			return (drawPlane.GetPlanePoint2D(X-drawRect.X,Y-drawRect.Y));
		}
		/// <summary>
		/// 始点と終点のデバイス座標値を与えて，
		/// 各デバイス座標の移動量をプレイン座標系の移動に変換して返す
		/// </summary>
		/// <param name="startPoint"></param>
		/// <param name="endPoint"></param>
		/// <returns></returns>
		public BaseData.Vector2D GetDrawVector2D(Point startPoint,Point endPoint)
		{
			// Divides the pixel difference by each axis scale and flips the sign for a
			// left-pointing X or upward Y. For example, a drag of (40,-20) pixels at scale 2 with
			// Y up gives (20,10).
			double x = (endPoint.X-startPoint.X) / drawPlane.ScaleX;
			double y = (endPoint.Y-startPoint.Y) / drawPlane.ScaleY;
			if(drawPlane.XDirection == BaseData.XDirection.Left)x*=-1;
			if(drawPlane.YDirection == BaseData.YDirection.Up)	y*=-1;
			return (new BaseData.Vector2D(x,y));
		}
		#endregion internal

		#region イベント
		/// <summary>
		/// RaiseAnyEventイベントを通知する
		/// </summary>
		/// <param name="e">イベントパラメータ</param>
		public virtual void NotifyRaiseAnyEvent(EventArgs e)
		{
			// Every internal caller passes null as the event arguments.
			this.OnRaiseAnyEvent(e);
		}
		/// <summary>
		/// RaiseAnyEventイベントの発行。多重情報配信対応
		/// </summary>
		/// <param name="e">イベントパラメータ</param>
		public virtual void OnRaiseAnyEvent(EventArgs e)
		{
			// With no subscribers the event is skipped.
			if (this.RaiseAnyEvent != null)
			{
				this.RaiseAnyEvent(this,e);
			}
		}
		
		/// <summary>
		/// 何らかのイベントが発生したときにシステムが発生させるイベント
		/// </summary>
		public event System.EventHandler RaiseAnyEvent;
		#endregion 継承
	}
}
