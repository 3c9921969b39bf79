/*
 * Holds an ordered list of drawing items (BaseDraw), the subset that is selected, and one
 * DrawSpace that every item receives when it draws and when it is hit-tested. The DrawSpace
 * carries the view mode, world extents, world and pixel margins, axis directions, scales and pixel
 * offsets. List order is paint order, so hit tests scan from the end to find the topmost item
 * first. Adding, clearing, moving, copying and deleting recompute the work space from the items'
 * extents through SetWorkSpace, and ReSetting also drops selection entries that no longer hold.
 * The size queries and GetPlanePoint2D turn the space into pixel sizes and map pixel positions
 * back to world points.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 도면지: 그리기 항목의 목록, 선택 목록과 DrawSpace 를 가진다.
    /// Point / Rectangle arguments are plane pixels ((0,0) = top-left of the paper), Point2D / Vector2D world units.
    /// </summary>
    public class Plane
    {
        #region Private Member

        /// <summary>
        /// Drawing state handed to each item's Draw and IsVisible. GetSpace and SetSpace exchange
        /// it with callers and swap in a fresh Margins object on the way in and on the way out.
        /// </summary>
        DrawSpace space;
        /// <summary>
        /// Paint order: index 0 is drawn first, and the last entry is on top and is found first by
        /// hit tests. Only BaseDraw objects get in, through AddDrawingItem and Copy.
        /// </summary>
        ArrayList entitiesList;
        /// <summary>
        /// Items taken as selected, kept in step with each item's IsSelected by ReSetting. Copy
        /// replaces this list object, so a reference obtained from SelectedList before a Copy no
        /// longer shows the selection.
        /// </summary>
        ArrayList selectedList;
        bool option;        // 10th constructor argument; nothing reads it

        #endregion Private Member

        #region Constructor

        /// <summary>
        /// Default Constructor (the space is usually replaced by SetSpace)
        /// </summary>
        public Plane()
            : this(ViewSpaceMode.BaseSpace, SelectedType.ColorChangeAndBoundLine, new Rect2D(0, 0, 0, 0), new Rect2D(0, 0, 0, 0),
                   new Margin(0, 0, 0, 0), XDirection.Right, YDirection.Down, 1.0, false)
        {
        }

        /// <summary>
        /// Chains to the full constructor with option false.
        /// </summary>
        public Plane(ViewSpaceMode viewSpaceMode, SelectedType selectedType, Rect2D baseSpace, Rect2D workSpaceMinimum,
                     Margin margins, XDirection xDirection, YDirection yDirection, double scale, bool lineScaleApply)
            : this(viewSpaceMode, selectedType, baseSpace, workSpaceMinimum, margins, xDirection, yDirection, scale, lineScaleApply, false)
        {
        }

        public Plane(ViewSpaceMode viewSpaceMode, SelectedType selectedType, Rect2D baseSpace, Rect2D workSpaceMinimum,
                     Margin margins, XDirection xDirection, YDirection yDirection, double scale, bool lineScaleApply, bool option)
        {
            // workSpace starts equal to workSpaceMinimum until the first SetWorkSpace. The pixel
            // margins and both move vectors start at zero, and all three scales start at the given
            // value.
            space.viewSpaceMode = viewSpaceMode;
            space.selectedType = selectedType;
            // No constructor argument sets this value; it is always 4 here.
            space.lineSelectSpaceExpansion = 4;
            space.baseSpace = baseSpace;
            space.workSpaceMinimum = workSpaceMinimum;
            space.workSpace = workSpaceMinimum;
            space.margins = margins;
            space.marginsPixel = new Margins(0, 0, 0, 0);
            space.xDirection = xDirection;
            space.yDirection = yDirection;
            space.scale = scale;
            space.scaleX = scale;
            space.scaleY = scale;
            space.lineScaleApply = lineScaleApply;
            space.moveVector = new Vector2D(0, 0);
            space.moveVector_Sub = new Vector2D(0, 0);
            this.option = option;
            entitiesList = new ArrayList();
            selectedList = new ArrayList();
        }

        #endregion Constructor

        #region Property

        /// <summary>
        /// 등방 배율 (pixel / world unit). Setting it sets ScaleX and ScaleY to the same value.
        /// </summary>
        public double Scale
        {
            get { return space.scale; }
            set
            {
                space.scale = value;
                space.scaleX = value;
                space.scaleY = value;
            }
        }

        public double ScaleX
        {
            get { return space.scaleX; }
            set
            {
                space.scaleX = value;
                // Either axis scale makes Scale the smaller of the two: ScaleX 2 with ScaleY 3
                // gives Scale 2.
                space.scale = Math.Min(space.scaleX, space.scaleY);
            }
        }

        public double ScaleY
        {
            get { return space.scaleY; }
            set
            {
                space.scaleY = value;
                space.scale = Math.Min(space.scaleX, space.scaleY);
            }
        }

        public XDirection XDirection
        {
            get { return space.xDirection; }
            set { space.xDirection = value; }
        }

        public YDirection YDirection
        {
            get { return space.yDirection; }
            set { space.yDirection = value; }
        }

        /// <summary>
        /// 픽셀 여백. A copy is stored and returned, so a Margins handed out never changes.
        /// </summary>
        public Margins MarginsPixel
        {
            get { return CopyMargins(space.marginsPixel); }
            // A null value is stored as zero margins, through CopyMargins.
            set { space.marginsPixel = CopyMargins(value); }
        }

        /// <summary>
        /// 픽셀 단위의 이동 벡터 (added after scaling)
        /// </summary>
        public Vector2D MoveVector
        {
            // GetPlanePoint2D subtracts this, together with moveVector_Sub, before it removes the
            // scale.
            get { return space.moveVector; }
            set { space.moveVector = value; }
        }

        public ArrayList SelectedList
        {
            // The list itself is returned, not a copy.
            get { return selectedList; }
        }

        public int EntitiesListCount
        {
            get { return entitiesList.Count; }
        }

        #endregion Property

        #region Space, Size

        public DrawSpace GetSpace()
        {
            // The returned space gets its own Margins instance, so a caller that edits its pixel
            // margins leaves this plane's margins alone.
            DrawSpace copy = space;
            copy.marginsPixel = CopyMargins(space.marginsPixel);
            return copy;
        }

        public void SetSpace(DrawSpace space)
        {
            this.space = space;
            // The caller's Margins object is not kept. A copy is stored, or zero margins when it
            // is null.
            this.space.marginsPixel = CopyMargins(space.marginsPixel);
        }

        /// <summary>
        /// 여백을 포함한 도면지의 world 크기
        /// </summary>
        public SizeF GetSizeNonScale()
        {
            // World size only: the pixel margins and the scales are left out.
            Rect2D rect = GetViewSpace();
            return new SizeF((float)(rect.Width + space.margins.Left + space.margins.Right),
                             (float)(rect.Height + space.margins.Top + space.margins.Bottom));
        }

        /// <summary>
        /// 픽셀 단위의 도면지 크기 (unclamped, not rounded)
        /// </summary>
        public void GetSize(ref double width, ref double height)
        {
            Rect2D rect = GetViewSpace();
            // Example: a view 100 wide, with world margins 5 and 5, scaleX 2 and pixel margins 10
            // and 10, gives (100 + 10) × 2 + 20 = 240.
            width = (rect.Width + space.margins.Left + space.margins.Right) * space.scaleX
                    + space.marginsPixel.Left + space.marginsPixel.Right;
            height = (rect.Height + space.margins.Top + space.margins.Bottom) * space.scaleY
                    + space.marginsPixel.Top + space.marginsPixel.Bottom;
        }

        public Size GetSize()
        {
            double width = 0, height = 0;
            GetSize(ref width, ref height);
            // ToPixel clamps negatives to 0 and rounds, so a shrunk or zero-scale space yields an
            // empty size rather than a negative one.
            return new Size(ToPixel(width), ToPixel(height));
        }

        /// <summary>
        /// 도면지 픽셀 좌표 -> world 좌표 (the inverse of BaseDraw.GetDrawingPoint2D)
        /// </summary>
        public Point2D GetPlanePoint2D(int x, int y)
        {
            Rect2D rect = GetViewSpace();
            // The pixel offsets come off first: the pixel margin, then both move vectors. What is
            // left is a scaled distance from the paper's world-margin corner.
            double dx = x - space.marginsPixel.Left - space.moveVector.x - space.moveVector_Sub.x;
            double dy = y - space.marginsPixel.Top - space.moveVector.y - space.moveVector_Sub.y;
            // A scale of zero or below gives an offset of 0, so every pixel maps to the same
            // corner point instead of dividing by zero.
            dx = space.scaleX > 0 ? dx / space.scaleX : 0;
            dy = space.scaleY > 0 ? dy / space.scaleY : 0;

            Point2D point = new Point2D(0, 0);
            // World margins are applied in world units after unscaling. Example for Right: view
            // Left 0, world margin 10, pixel margin 20, no move, scaleX 2 and pixel x 60 give dx
            // 20 and world x 10. For Left the offset runs back from the view's Right edge.
            if (space.xDirection == XDirection.Right) point.x = rect.Left - space.margins.Left + dx;
            else point.x = rect.Right + space.margins.Left - dx;
            // Y starts from the view's Bottom for Down, and from its Top for any other direction.
            if (space.yDirection == YDirection.Down) point.y = rect.Bottom - space.margins.Top + dy;
            else point.y = rect.Top + space.margins.Top - dy;
            return point;
        }

        #endregion Space, Size

        #region Drawing Item

        public void AddDrawingItem(object item)
        {
            // Anything that is not a BaseDraw, null included, is ignored without error. The same
            // object added twice is listed twice.
            BaseDraw draw = item as BaseDraw;
            if (draw == null) return;
            entitiesList.Add(draw);
            // An item that arrives already selected joins the selection list as well.
            if (draw.IsSelected) selectedList.Add(draw);
            // The work space is recomputed on each add so that the view size follows the new
            // extent.
            SetWorkSpace();
        }

        public void ClearDrawingItem()
        {
            // Only the lists are emptied; the items are not told NoSelect.
            entitiesList.Clear();
            selectedList.Clear();
            // With no items the work space falls back to workSpaceMinimum, plus the origin in
            // WorkSpaceIncludeOrigin mode.
            SetWorkSpace();
        }

        /// <summary>
        /// 항목이 바뀐 뒤 workSpace 와 선택 목록을 다시 맞춘다. Scales, margins and moveVector are kept.
        /// </summary>
        public void ReSetting()
        {
            SetWorkSpace();
            // Runs backwards so that RemoveAt does not shift entries still to be visited. It drops
            // entries that are no longer selected or no longer in the item list. Items that are
            // selected but missing from this list are not added.
            for (int i = selectedList.Count - 1; i >= 0; i--)
            {
                BaseDraw draw = (BaseDraw)selectedList[i];
                if (!draw.IsSelected || !entitiesList.Contains(draw)) selectedList.RemoveAt(i);
            }
        }

        /// <summary>
        /// 목록 순서로 그린다 (the host has already moved the Graphics origin onto the paper)
        /// </summary>
        public void Draw(Graphics g)
        {
            // Later items paint over earlier ones, which is why FindItem and FindAll scan from the
            // end.
            foreach (BaseDraw draw in entitiesList)
                draw.Draw(g, space);
        }

        /// <summary>
        /// 확장 메타파일(EMF)로 내보낸다.
        /// </summary>
        public void ConvertToEnhancedMetaFile(string filename)
        {
            Size size = GetSize();
            // Nothing is written when the pixel size rounds to zero in either direction.
            if (size.Width <= 0 || size.Height <= 0) return;

            // The panel's Graphics only supplies a reference device context for the Metafile
            // constructor. The DC is released and that Graphics disposed before the plane draws
            // into the metafile.
            Panel tempPanel = new Panel();
            Graphics tempGraphic = tempPanel.CreateGraphics();
            Metafile mf = null;
            try
            {
                IntPtr hdc = tempGraphic.GetHdc();
                // The frame is given in pixels at the size GetSize returns, so the file's frame
                // matches the paper.
                mf = new Metafile(filename, hdc, new Rectangle(new Point(0, 0), size), MetafileFrameUnit.Pixel);
                tempGraphic.ReleaseHdc(hdc);
                tempGraphic.Dispose();
                tempGraphic = Graphics.FromImage(mf);

                Draw(tempGraphic);
            }
            finally     // a file that can't be written, or a failed drawing, still frees them (disposing a Graphics releases the DC it holds)
            {
                tempGraphic.Dispose();
                tempPanel.Dispose();
                // The recording Graphics is disposed first, then the Metafile.
                if (mf != null) mf.Dispose();
            }
        }

        #endregion Drawing Item

        #region Find, Select

        /// <summary>
        /// 점 위의 맨 위 항목 (BaseDraw), 없으면 null
        /// </summary>
        public object Find(Point point)
        {
            // Every item matches; the topmost one under the point is returned.
            return FindItem(point, draw => true);
        }

        /// <summary>
        /// 점 위의 모든 항목, 맨 위 항목부터
        /// </summary>
        public ArrayList FindAll(Point point)
        {
            ArrayList list = new ArrayList();
            // Scans from the end so the result lists the topmost item first. Unlike the Select
            // methods, selectability is not checked.
            for (int i = entitiesList.Count - 1; i >= 0; i--)
            {
                if (((BaseDraw)entitiesList[i]).IsVisible(point, space)) list.Add(entitiesList[i]);
            }
            return list;
        }

        /// <summary>
        /// Replaces the selection. The Add variants keep it; the DoubleClick variants test
        /// IsDoubleClickSelectionPossible and call DoubleClickSelect instead.
        /// </summary>
        public SelectCondition Select(Point point)
        {
            return SelectPoint(point, false, false);
        }

        public SelectCondition SelectAdd(Point point)
        {
            return SelectPoint(point, true, false);
        }

        public SelectCondition DoubleClickSelect(Point point)
        {
            return SelectPoint(point, false, true);
        }

        public SelectCondition DoubleClickSelectAdd(Point point)
        {
            return SelectPoint(point, true, true);
        }

        /// <summary>
        /// 사각형 안에 완전히 들어가는 항목을 선택한다 (囲み選択).
        /// </summary>
        public SelectCondition Select(Rectangle rect)
        {
            // Clears every item's selection first, then reuses SelectAdd.
            SelectedListClear();
            return SelectAdd(rect);
        }

        public SelectCondition SelectAdd(Rectangle rect)
        {
            // Select is returned when any selectable item passes IsVisible for the rectangle, even
            // if all of them were already selected. Items already selected are not listed twice.
            SelectCondition condition = SelectCondition.NoSelect;
            foreach (BaseDraw draw in entitiesList)
            {
                if (!draw.IsSelectionPossible || !draw.IsVisible(rect, space)) continue;
                condition = SelectCondition.Select;
                if (draw.IsSelected) continue;
                draw.Select();
                selectedList.Add(draw);
            }
            return condition;
        }

        /// <summary>
        /// 점 위의 선택된 맨 위 항목의 선택을 해제한다.
        /// </summary>
        public void SelectRemove(Point point)
        {
            // Finds the topmost selected item under the point, even when an unselected item lies
            // above it; nothing happens when there is none.
            BaseDraw draw = FindItem(point, item => item.IsSelected);
            if (draw == null) return;
            draw.NoSelect();
            selectedList.Remove(draw);
        }

        public void SelectedListClear()
        {
            // NoSelect goes to every item, not only the listed ones, so any IsSelected flags
            // outside the list are cleared too.
            foreach (BaseDraw draw in entitiesList)
                draw.NoSelect();
            selectedList.Clear();
        }

        #endregion Find, Select

        #region Edit

        /// <summary>
        /// 선택 항목을 이동한다 (world vector).
        /// </summary>
        public void Move(Vector2D move)
        {
            // Only listed items move. ReSetting then fits the work space to their new extents.
            foreach (BaseDraw draw in selectedList)
                draw.Move(move);
            ReSetting();
        }

        /// <summary>
        /// 선택 항목을 복사하여 이동한다. The copies become the selection.
        /// </summary>
        public void Copy(Vector2D move)
        {
            // Each selected item is cloned, moved by the world vector and appended, so the copies
            // paint above everything else. The originals are deselected.
            ArrayList copyList = new ArrayList();
            foreach (BaseDraw draw in selectedList)
            {
                BaseDraw copy = (BaseDraw)draw.Clone();
                copy.Move(move);
                draw.NoSelect();
                entitiesList.Add(copy);
                copyList.Add(copy);
            }
            // The copies become the selection list, and ReSetting keeps only those that report
            // IsSelected.
            selectedList = copyList;
            ReSetting();
        }

        /// <summary>
        /// 선택 항목을 삭제한다.
        /// </summary>
        public void Del()
        {
            // Each item is deselected before it is removed; the work space shrinks in ReSetting.
            foreach (BaseDraw draw in selectedList)
            {
                draw.NoSelect();
                entitiesList.Remove(draw);
            }
            selectedList.Clear();
            ReSetting();
        }

        #endregion Edit

        #region Format All

        /// <summary>
        /// The Format All methods act on every item, selected or not, and do not call ReSetting.
        /// </summary>
        public void LineAll()
        {
            foreach (BaseDraw draw in entitiesList)
                draw.Line();
        }

        public void NoFillAll()
        {
            foreach (BaseDraw draw in entitiesList)
                draw.NoFill();
        }

        public void NoTextAll()
        {
            foreach (BaseDraw draw in entitiesList)
                draw.NoText();
        }

        public void SetDrawingFormatAll(BaseDraw format)
        {
            foreach (BaseDraw draw in entitiesList)
                draw.SetDrawFormat(format);
        }

        public void SetArrowFormatAll(BaseArrowFormat format)
        {
            foreach (BaseDraw draw in entitiesList)
            {
                // The same format object goes to both ends.
                draw.SetStartArrowFormat(format);
                draw.SetEndArrowFormat(format);
            }
        }

        #endregion Format All

        #region Private Function

        // BaseDraw 와 같은 기준 영역: baseSpace, or workSpace for WorkSpace / WorkSpaceIncludeOrigin
        Rect2D GetViewSpace()
        {
            // Any mode other than BaseSpace uses the computed work space.
            if (space.viewSpaceMode == ViewSpaceMode.BaseSpace) return space.baseSpace;
            return space.workSpace;
        }

        // workSpace = union of the items' possession spaces, workSpaceMinimum (unless empty) and, if asked, the origin
        void SetWorkSpace()
        {
            Rect2D work = space.workSpaceMinimum;
            // A minimum counts as empty only when both its width and its height are zero. A
            // rectangle of zero width but some height still takes part in the union.
            bool empty = work.Width == 0 && work.Height == 0;
            foreach (BaseDraw draw in entitiesList)
            {
                // The first item replaces an empty minimum instead of being united with it, so the
                // empty rectangle's position does not enter the result.
                work = empty ? draw.GetPossessionSpace() : work | draw.GetPossessionSpace();
                empty = false;
            }
            // The origin is added after the loop, so (0,0) is included even when there are no
            // items.
            if (space.viewSpaceMode == ViewSpaceMode.WorkSpaceIncludeOrigin) work = work | new Point2D(0, 0);
            space.workSpace = work;
        }

        BaseDraw FindItem(Point point, Predicate<BaseDraw> match)
        {
            for (int i = entitiesList.Count - 1; i >= 0; i--)
            {
                BaseDraw draw = (BaseDraw)entitiesList[i];
                // match is tested before IsVisible, so the visibility test runs only for
                // candidates.
                if (match(draw) && draw.IsVisible(point, space)) return draw;
            }
            return null;
        }

        // 맨 위 항목: NoSelect = nothing hit, ReSelect = hit is already selected, Select = hit is newly selected
        SelectCondition SelectPoint(Point point, bool add, bool doubleClick)
        {
            // Which items count as candidates depends on the click kind: double-click selectable
            // or plain selectable.
            BaseDraw draw = FindItem(point, item => doubleClick ? item.IsDoubleClickSelectionPossible : item.IsSelectionPossible);
            // A hit on an item that is already selected reports ReSelect and leaves the selection
            // as it was, even when add is false.
            if (draw != null && draw.IsSelected) return SelectCondition.ReSelect;
            // A plain click clears the selection before the miss is checked, so clicking empty
            // space deselects everything.
            if (!add) SelectedListClear();
            if (draw == null) return SelectCondition.NoSelect;

            if (doubleClick) draw.DoubleClickSelect();
            else draw.Select();
            // The item is listed only if it reports itself selected afterwards, yet Select is
            // returned for any hit.
            if (draw.IsSelected) selectedList.Add(draw);
            return SelectCondition.Select;
        }

        static Margins CopyMargins(Margins margins)
        {
            // Null becomes zero margins; otherwise the four values are copied into a new instance.
            if (margins == null) return new Margins(0, 0, 0, 0);
            return new Margins(margins.Left, margins.Right, margins.Top, margins.Bottom);
        }

        static int ToPixel(double value)
        {
            // Clamps to [0, int.MaxValue] before rounding so the cast cannot overflow: -3.2 gives
            // 0, 230.6 gives 231 and 2.5e10 gives int.MaxValue. Math.Round rounds halves to even,
            // so 2.5 gives 2.
            return (int)Math.Round(Math.Min(Math.Max(value, 0), int.MaxValue));
        }

        #endregion Private Function
    }
}
