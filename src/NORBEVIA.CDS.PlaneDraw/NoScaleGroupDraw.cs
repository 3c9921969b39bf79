namespace NORBEVIA.CDS.PlaneDraw
{
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    /// <summary>
    /// 조정점에 도면 Scale 없이 그려지는 그룹 (자식 도형의 좌표 = 조정점 + Pixel 거리)
    /// </summary>
    public class NoScaleGroupDraw : GroupDraw
    {
        private Point2D controlPoint;

        public NoScaleGroupDraw()
            : base()
        {
            controlPoint = new Point2D(0, 0);
        }

        /// <summary>
        /// The copy takes the base settings through SetBaseDraw and the same control point, and
        /// gets its own clone of each child, so later edits to either group leave the other alone.
        /// </summary>
        public override object Clone()
        {
            NoScaleGroupDraw rtnval = new NoScaleGroupDraw();
            rtnval.SetBaseDraw(this);
            rtnval.controlPoint = controlPoint;
            for (int i = 0; i < entitiesList.Count; i++)
                rtnval.Add(((BaseDraw)entitiesList[i]).Clone());
            return rtnval;
        }

        public Point2D GetControlPoint()
        {
            return controlPoint;
        }

        /// <summary>
        /// The occupied area depends only on the control point, so it is rebuilt right after the
        /// point changes.
        /// </summary>
        public void SetControlPoint(Point2D control_Point)
        {
            controlPoint = control_Point;
            SetPossessionSpace();
        }

        /// <summary>
        /// Scale을 1로 하고, 조정점이 실제 화면 위치에 그대로 있도록 이동 벡터를 맞춘 DrawSpace를 반환합니다.
        /// </summary>
        private DrawSpace GetNoScaleSpace(DrawSpace space)
        {
            // The control point is first mapped to the screen under the real scale, giving its
            // true on-screen position.
            Point2D pt1 = new Point2D(), pt1_Sub = new Point2D();
            GetDrawingPoint2D_DR(controlPoint, space, ref pt1, ref pt1_Sub);
            Vector2D moveV = space.moveVector;

            // With every scale set to 1, the same point is mapped again, so child coordinates now
            // count as pixel offsets.
            space.scaleY = space.scaleX = space.scale = 1;
            Point2D pt2 = new Point2D(), pt2_Sub = new Point2D();
            GetDrawingPoint2D_DR(controlPoint, space, ref pt2, ref pt2_Sub);
            // The move vector is then shifted by the difference between the two screen points, so
            // the control point lands where it was drawn at full scale. For example, if the point
            // was at (200, 100) and lands at (50, 30) at scale 1, the shift is (150, 70).
            GetMoveVector_DR(moveV, pt1, pt1_Sub, pt2, pt2_Sub, ref space.moveVector, ref space.moveVector_Sub);
            return space;
        }

        public override void DrawEntity(Graphics g, DrawSpace space)
        {
            base.DrawEntity(g, GetNoScaleSpace(space));
        }

        public override Region GetPossessionRegion(DrawSpace space)
        {
            return base.GetPossessionRegion(GetNoScaleSpace(space));
        }

        /// <summary>
        /// The occupied area is only the control point, turned by the item's rotation, as a
        /// zero-size rectangle; the children's pixel size has no fixed extent in world units.
        /// </summary>
        public override void SetPossessionSpace()
        {
            Point2D ptTemp = controlPoint.Rotate(GetRotationCenterPoint2D(), GetRotationAngleVector2D());
            possessionSpace = new Rect2D(ptTemp, ptTemp);
        }

        public override bool IsVisible(Point point, DrawSpace space)
        {
            return IsVisibleCheck(point, space);
        }

        /// <summary>
        /// The control point moves first, and then the base class moves the children.
        /// </summary>
        public override void Move(Vector2D move)
        {
            controlPoint += move;
            base.Move(move);
        }

        /// <summary>
        /// The control point is turned about the same center and angle as the children, keeping the
        /// pixel offsets anchored to it.
        /// </summary>
        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            controlPoint = controlPoint.Rotate(CenterPoint, RotationAngle);
            base.RotateToBasePoint(CenterPoint, RotationAngle);
        }
    }
}
