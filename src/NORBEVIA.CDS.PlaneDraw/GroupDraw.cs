/*
 * Treats a list of child BaseDraw objects as one drawing entity. Formatting, selection, move and
 * rotate calls are forwarded to every child in list order. Many of them then call
 * SetPossessionSpace, which rebuilds the group's box as the union of the children's cached boxes.
 * Add and Insert raise the group's lineWidth to a wider child's, and Remove recomputes it from
 * those left. Drawing and hit-region building just walk the children, so nested groups recurse
 * through the same overrides.
 */
namespace NORBEVIA.CDS.PlaneDraw
{
    using System;
    using System.Collections;
    
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    /// <summary>
    /// 해당 도형의 그룹
    /// </summary>
    public class GroupDraw : BaseDraw
    {
        /// <summary>
        /// Children are stored as untyped objects and cast to BaseDraw wherever they are used, so
        /// an item of another type throws InvalidCastException when the group next touches it.
        /// </summary>
        protected ArrayList entitiesList = null;

        public GroupDraw()
            : base()
        {
            entitiesList = new ArrayList();
        }

        /// <summary>
        /// Deep copy: each child is cloned and passed to Add, which recomputes bounds and line
        /// width after every child.
        /// </summary>
        public override object Clone()
        {
            GroupDraw rtnval = new GroupDraw();
            rtnval.SetBaseDraw(this);
            for (int i = 0; i < entitiesList.Count; i++)
                rtnval.Add(((BaseDraw)entitiesList[i]).Clone());
            return rtnval;
        }

        /// <summary>
        /// obj must be a BaseDraw, since it is cast right after being appended. lineWidth grows to
        /// the child's width only when its GetBaseType() is exactly typeof(BaseDraw).
        /// </summary>
        public void Add(object obj)
        {
            entitiesList.Add(obj);
            if (((BaseDraw)obj).GetBaseType() == typeof(BaseDraw))
            {
                if (this.lineWidth < ((BaseDraw)obj).Line_Width)
                    lineWidth = ((BaseDraw)obj).Line_Width;
            }
            SetPossessionSpace();
        }

        /// <summary>
        /// Flattens nested lists of the exact type ArrayList by recursion, so [a, [b, c]] adds a,
        /// b, c in order. Items are appended without the line-width check, and a null item throws
        /// on GetType().
        /// </summary>
        public void Add(ArrayList obj)
        {
            for (int i = 0; i < obj.Count; i++)
            {
                if (obj[i].GetType() == typeof(ArrayList))
                    Add((ArrayList)obj[i]);
                else
                    entitiesList.Add(obj[i]);
            }
            SetPossessionSpace();
        }

        /// <summary>
        /// Negative indexes are ignored; an index past the end is clamped, so index 7 on a list of
        /// 3 inserts at 3.
        /// </summary>
        public void Insert(int index, object obj)
        {
            if (index < 0)
                return;

            if (index > entitiesList.Count)
                index = entitiesList.Count;

            entitiesList.Insert(index, obj);
            if (((BaseDraw)obj).GetBaseType() == typeof(BaseDraw))
            {
                if (this.lineWidth < ((BaseDraw)obj).Line_Width)
                    lineWidth = ((BaseDraw)obj).Line_Width;
            }
            SetPossessionSpace();
        }

        /// <summary>
        /// Removes the first equal entry, or nothing if absent, then resets lineWidth to the widest
        /// remaining child, 0 when none remain. Unlike Add, this pass checks every child's width
        /// whatever its base type.
        /// </summary>
        public void Remove(object obj)
        {
            entitiesList.Remove(obj);
            lineWidth = 0;
            for (int i = 0; i < entitiesList.Count; i++)
            {
                if (this.lineWidth < ((BaseDraw)entitiesList[i]).Line_Width)
                    lineWidth = ((BaseDraw)entitiesList[i]).Line_Width;

            }
            SetPossessionSpace();
        }

        /// <summary>
        /// Bounds become (0,0,0,0) after clearing; lineWidth keeps its last value.
        /// </summary>
        public void Clear()
        {
            entitiesList.Clear();
            SetPossessionSpace();
        }

        /// <summary>
        /// True when a non-group entity exists at any depth. The first direct non-group child
        /// returns true at once; groups are searched recursively, so a group holding only empty
        /// groups gives false.
        /// </summary>
        public bool CheckUseEntity()
        {
            if (entitiesList.Count > 0)
            {
                for (int i = 0; i < entitiesList.Count; i++)
                {
                    if (((BaseDraw)entitiesList[i]).IsGroup)
                    {
                        if (((GroupDraw)entitiesList[i]).CheckUseEntity())
                            return true;
                    }
                    else
                        return true;

                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the live list, not a copy; adding or removing through it skips the bounds and
        /// line-width updates done by the methods above.
        /// </summary>
        public ArrayList EntitiesList
        {
            get
            {
                return entitiesList;
            }
        }

        public int Count
        {
            get
            {
                return entitiesList.Count;
            }
        }


        /// <summary>
        /// Each colour, line-type and width setter stores the value on the group and pushes it to
        /// every current child. The getter returns the group's own value, which can differ from a
        /// child's if that child was changed directly.
        /// </summary>
        public override System.Drawing.Color FillColor
        {
            get
            {
                return base.FillColor;
            }
            set
            {
                base.FillColor = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).FillColor = value;
            }
        }

        public override System.Drawing.Color LineColor
        {
            get
            {
                return base.LineColor;
            }
            set
            {
                base.LineColor = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).LineColor = value;
            }
        }

        public override System.Drawing.Color FontColor
        {
            get
            {
                return base.FontColor;
            }
            set
            {
                base.FontColor = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).FontColor = value;
            }
        }

        public override System.Drawing.Color SelectedFillColor
        {
            get
            {
                return base.SelectedFillColor;
            }
            set
            {
                base.SelectedFillColor = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).SelectedFillColor = value;
            }
        }

        public override System.Drawing.Color SelectedLineColor
        {
            get
            {
                return base.SelectedLineColor;
            }
            set
            {
                base.SelectedLineColor = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).SelectedLineColor = value;
            }
        }

        public override LType Line_Type
        {
            get
            {
                return base.Line_Type;
            }
            set
            {
                base.Line_Type = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).Line_Type = value;

            }
        }

        public override float Line_Width
        {
            get
            {
                return base.Line_Width;
            }
            set
            {
                base.Line_Width = value;
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).Line_Width = value;
            }
        }

        /// <summary>
        /// Children paint in list order, so later entries cover earlier ones; the group draws
        /// nothing of its own.
        /// </summary>
        public override void DrawEntity(Graphics g, DrawSpace space)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).DrawEntity(g, space);
        }

        public override void RotateTo(Point2D CenterPoint, double RotationAngle)
        {
            // relAngle is the requested angle minus M.DEG of the group's current angle vector,
            // read before base.RotateTo replaces that vector. Each child is sent to its own
            // GetRotationAngle() plus relAngle, so the children keep their relative angles. If
            // relAngle is 20, a child at 45 goes to 65.
            double relAngle = RotationAngle - M.DEG(this.rotationAngleVector.GetRadSignPI);
            base.RotateTo(CenterPoint, RotationAngle);
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).RotateTo(CenterPoint, ((BaseDraw)entitiesList[i]).GetRotationAngle() + relAngle);
            SetPossessionSpace();
        }

        public override void RotateTo(Point2D CenterPoint, Vector2D RotationAngle)
        {
            // Same scheme as the overload above, with the difference taken between the two
            // vectors' GetRadSignPI values before M.DEG.
            double relAngle = M.DEG(RotationAngle.GetRadSignPI - this.rotationAngleVector.GetRadSignPI);
            base.RotateTo(CenterPoint, RotationAngle);
            for (int i = 0; i < entitiesList.Count; i++)
            {
                ((BaseDraw)entitiesList[i]).RotateTo(CenterPoint, ((BaseDraw)entitiesList[i]).GetRotationAngle() + relAngle);
            }
            SetPossessionSpace();
        }

        /// <summary>
        /// Sets the pivot on the group and every child; bounds are not recomputed here.
        /// </summary>
        public override void RotationCenterPointMoveTo(Point2D point)
        {
            rotationCenterPoint = point;
            for (int i = 0; i < entitiesList.Count; i++)
            {
                ((BaseDraw)entitiesList[i]).RotationCenterPointMoveTo(point);
            }
        }

        /// <summary>
        /// This and the other fill, text, dimension and line toggles only forward to the children,
        /// then rebuild bounds because a child's extent may change. The base implementation is not
        /// called for the group itself.
        /// </summary>
        public override void Fill()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Fill();
            SetPossessionSpace();
        }

        public override void Fill(Color fill_Color)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Fill(fill_Color);
            SetPossessionSpace();
        }

        public override void NoFill()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).NoFill();
            SetPossessionSpace();
        }

        public override void Text()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Text();
            SetPossessionSpace();
        }

        public override void NoText()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).NoText();
            SetPossessionSpace();
        }

        public override void Dimension()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Dimension();
            SetPossessionSpace();
        }

        public override void NoDimension()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).NoDimension();
            SetPossessionSpace();
        }

        public override void Line()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Line();
            SetPossessionSpace();
        }

        public override void NoLine()
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).NoLine();
            SetPossessionSpace();
        }

        /// <summary>
        /// The group's own ability is set through the base call, then each child's.
        /// </summary>
        public override void SelectionImpossible()
        {
            base.SelectionImpossible();
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SelectionImpossible();
        }

        public override void SelectionPossible()
        {
            base.SelectionPossible();
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SelectionPossible();
        }

        public override void DoubleClickSelectionImpossible()
        {
            base.DoubleClickSelectionImpossible();
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).DoubleClickSelectionImpossible();
        }

        public override void DoubleClickSelectionPossible()
        {
            base.DoubleClickSelectionPossible();
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).DoubleClickSelectionPossible();
        }

        /// <summary>
        /// The base call runs first. If the group may be double-click selected, every child is
        /// selected too; otherwise the group's selectedCheck is cleared and the children are left
        /// as they were.
        /// </summary>
        public override void DoubleClickSelect()
        {
            base.DoubleClickSelect();
            if (doubleClickSelectionCheck)
            {
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).DoubleClickSelect();
            }
            else
                selectedCheck = false;
        }

        /// <summary>
        /// Same order as DoubleClickSelect, gated by selectionCheck instead.
        /// </summary>
        public override void Select()
        {
            base.Select();
            if (selectionCheck)
            {
                for (int i = 0; i < entitiesList.Count; i++)
                    ((BaseDraw)entitiesList[i]).Select();
            }
            else
                selectedCheck = false;
        }

        /// <summary>
        /// Deselecting always reaches every child, with no flag check.
        /// </summary>
        public override void NoSelect()
        {
            base.NoSelect();
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).NoSelect();
        }

        public override bool IsGroup
        {
            get { return true; }
        }

        /// <summary>
        /// The SetDrawFormat overloads reach only the children. Unlike the property setters above,
        /// they leave the group's own colours unchanged and do not rebuild bounds.
        /// </summary>
        public override void SetDrawFormat(BaseDraw baseType)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDrawFormat(baseType);
        }

        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDrawFormat(line_Color, fill_Color, font_Color);
        }

        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color, LType line_Type, float line_Width)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDrawFormat(line_Color, fill_Color, font_Color, line_Type, line_Width);
        }

        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color, Color selected_LineColor, Color selected_FillColor, LType line_Type, float line_Width)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDrawFormat(line_Color, fill_Color, font_Color, selected_LineColor, selected_FillColor, line_Type, line_Width);
        }

        /// <summary>
        /// Font, marker, arrow and dimension formats go to each child, then bounds are rebuilt
        /// since a child's text or arrowheads may change its extent.
        /// </summary>
        public override void SetFontFormat(BaseFontFormat format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetFontFormat(format);
            SetPossessionSpace();
        }

        public override void SetFontFormat(string name, float size, FontStyle style, StringFormat stringFormat)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetFontFormat(name, size, style, stringFormat);
            SetPossessionSpace();
        }

        public override void SetMarkerFormat(BaseMarkerFormat format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetMarkerFormat(format);
            SetPossessionSpace();
        }

        public override void SetMarkerFormat(float size, MarkerStyle style)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetMarkerFormat(size, style);
            SetPossessionSpace();
        }

        public override void SetStartArrowFormat(float width, float height, ArrowStyle style)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetStartArrowFormat(width, height, style);
            SetPossessionSpace();
        }

        public override void SetStartArrowFormat(BaseArrowFormat format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetStartArrowFormat(format);
            SetPossessionSpace();
        }

        public override void SetEndArrowFormat(float width, float height, ArrowStyle style)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetEndArrowFormat(width, height, style);
            SetPossessionSpace();
        }

        public override void SetEndArrowFormat(BaseArrowFormat format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetEndArrowFormat(format);
            SetPossessionSpace();
        }

        public override void SetDimensionFormat(BaseDraw base_Format, BaseArrowFormat arrow_Format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDimensionFormat(base_Format, arrow_Format);
            SetPossessionSpace();
        }

        public override void SetDimensionFormat(BaseDraw base_Format, BaseFontFormat font_Format, BaseArrowFormat arrow_Format)
        {
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).SetDimensionFormat(base_Format, font_Format, arrow_Format);
            SetPossessionSpace();
        }

        /// <summary>
        /// Moves the group's base state, then each child by the same vector, then rebuilds bounds.
        /// </summary>
        public override void Move(Vector2D move)
        {
            base.Move(move);
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).Move(move);
            SetPossessionSpace();
        }

        /// <summary>
        /// The group's angle vector is reset to (1, 0) and its pivot set to CenterPoint, while each
        /// child receives the full rotation.
        /// </summary>
        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            rotationCenterPoint = CenterPoint;
            rotationAngleVector = new Vector2D(1, 0);
            for (int i = 0; i < entitiesList.Count; i++)
                ((BaseDraw)entitiesList[i]).RotateToBasePoint(CenterPoint, RotationAngle);
            SetPossessionSpace();
        }

        /// <summary>
        /// Takes the last child's final point; an empty group gives (0, 0).
        /// </summary>
        public override Point2D FinalPoint()
        {
            if (entitiesList.Count > 0)
                return ((BaseDraw)entitiesList[entitiesList.Count - 1]).FinalPoint();
            return new Point2D(0, 0);
        }

        public override void SetPossessionSpace()
        {
            Rect2D TotalPossessionSpace = new Rect2D(0, 0, 0, 0);
            Rect2D TempPossessionSpace = new Rect2D(0, 0, 0, 0);

            if (entitiesList.Count > 0)
            {
                // Seeding with child 0 and then looping from index 0 unites that box with itself
                // once, which changes nothing.
                TotalPossessionSpace = ((BaseDraw)entitiesList[0]).GetPossessionSpace();

                for (int i = 0; i < entitiesList.Count; i++)
                {
                    TempPossessionSpace = ((BaseDraw)entitiesList[i]).GetPossessionSpace();
                    // A running box with zero width and height counts as empty and is replaced by
                    // the next child's box, so a point-sized first child does not pull the union
                    // toward its position.
                    if (TotalPossessionSpace.Height == 0 && TotalPossessionSpace.Width == 0)
                    {
                        TotalPossessionSpace = TempPossessionSpace;
                    }
                    else
                    {
                        // Left and Bottom keep the minimum and Right and Top the maximum, the same
                        // convention ArrowLineDraw uses for its bounds.
                        if (TotalPossessionSpace.Left > TempPossessionSpace.Left)
                            TotalPossessionSpace.Left = TempPossessionSpace.Left;
                        if (TotalPossessionSpace.Right < TempPossessionSpace.Right)
                            TotalPossessionSpace.Right = TempPossessionSpace.Right;
                        if (TotalPossessionSpace.Bottom > TempPossessionSpace.Bottom)
                            TotalPossessionSpace.Bottom = TempPossessionSpace.Bottom;
                        if (TotalPossessionSpace.Top < TempPossessionSpace.Top)
                            TotalPossessionSpace.Top = TempPossessionSpace.Top;
                    }
                }
            }
            possessionSpace = TotalPossessionSpace;
        }

        /// <summary>
        /// Unites each child's hit region into a new region and disposes the child's region after
        /// use. The caller owns the result, and an empty group yields an empty region.
        /// </summary>
        public override Region GetPossessionRegion(DrawSpace space)
        {
            Region region = new Region(new Rectangle(0, 0, 0, 0));
            if (entitiesList.Count > 0)
            {
                for (int i = 0; i < entitiesList.Count; i++)
                {
                    Region entityRegion = ((BaseDraw)entitiesList[i]).GetPossessionRegion(space);
                    region.Union(entityRegion);
                    entityRegion.Dispose();
                }
            }
            return region;
        }
    }
}
