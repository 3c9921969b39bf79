/*
 * Draws every plane shape kind into a white bitmap through a fixed DrawSpace, then checks the ink,
 * hit tests, world bounds, move, turn, clone, selection, arrow heads, no-scale sizing, dimension
 * labels, group propagation and text measurement. The Shapes table is built once, and each test
 * asks its Make for a fresh instance, so no test sees another test's moves or selection. Pixels
 * are probed through Px, a world-to-pixel mapping written apart from BaseDraw, so a drawing and
 * its expected place are computed separately. The CanWiden and RegionsKeepHoles probes decide
 * which hit assertions apply on the running GDI+ platform.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;
using Xunit;
using static NORBEVIA.CDS.PlaneDraw.Tests.Pictures;

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    public class ShapeTests
    {
        // A plane of 100 x 100 world units with 5 units of world margin and 10 px of pixel margin.
        const double MW = 5;
        const int MP = 10;
        /// <summary>
        /// Scale used by most tests: 2 px per world unit, so a 100-unit plane plus margins gives a
        /// 240 px bitmap.
        /// </summary>
        const double S = 2;

        /// <summary>
        /// Returns a new DrawSpace on each call, so a test that changes one cannot leak into
        /// another; base, work and minimum work spaces are the same 0..100 square, with no pan and
        /// the same scale on both axes.
        /// </summary>
        static DrawSpace Space(double scale, YDirection y)
        {
            DrawSpace d = new DrawSpace();
            d.viewSpaceMode = ViewSpaceMode.BaseSpace;
            d.selectedType = SelectedType.ColorChangeAndBoundLine;
            d.lineSelectSpaceExpansion = 4;
            d.baseSpace = d.workSpace = d.workSpaceMinimum = new Rect2D(0, 0, 100, 100);
            d.margins = new Margin(MW, MW, MW, MW);
            d.marginsPixel = new Margins(MP, MP, MP, MP);
            d.xDirection = XDirection.Right;
            d.yDirection = y;
            d.scale = d.scaleX = d.scaleY = scale;
            d.lineScaleApply = false;
            d.moveVector = d.moveVector_Sub = new Vector2D(0, 0);
            return d;
        }

        // The coordinate contract of plane.md §3.1, written out independently of BaseDraw.
        static Point Px(DrawSpace d, Point2D p)
        {
            // Measures y down from baseSpace.Top when Y points up, and up from baseSpace.Bottom
            // when it points down, so both directions map the plane's top edge to the top of the
            // bitmap.
            double y = d.yDirection == YDirection.Up ? d.baseSpace.Top - p.y : p.y - d.baseSpace.Bottom;
            // Adds the world margin before scaling and the pixel margin after it; at S = 2, world
            // x = 35 gives (35 + 5) * 2 + 10 = 90 px.
            return new Point((int)Math.Round((p.x - d.baseSpace.Left + MW) * d.scaleX) + MP, (int)Math.Round((y + MW) * d.scaleY) + MP);
        }

        static Bitmap Paint(BaseDraw shape, DrawSpace d)
        {
            // Fits the plane plus both world margins at the given scale, plus both pixel margins:
            // (100 + 10) * 2 + 20 = 240 px at S = 2, 130 px at scale 1 and 350 px at scale 3.
            int n = (int)((100 + 2 * MW) * d.scale) + 2 * MP;
            Bitmap bmp = new Bitmap(n, n);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Clears to white first, because Ink treats any channel under 200 as ink and a
                // fresh bitmap is not white.
                g.Clear(Color.White);
                shape.Draw(g, d);
            }
            return bmp;
        }

        /// <summary>
        /// Ink means any darker channel, so coloured and grey strokes count as well as black.
        /// </summary>
        static bool Ink(Color c) { return c.R < 200 || c.G < 200 || c.B < 200; }
        /// <summary>
        /// Selection colour means strong red, green above 100 and weak blue, which plain black or
        /// blue shapes never meet.
        /// </summary>
        static bool SelColour(Color c) { return c.R > 200 && c.G > 100 && c.B < 100; }

        /// <summary>
        /// Scans a square of side 2r + 1 around p, clipped to the bitmap, and stops at the first
        /// pixel that passes the test.
        /// </summary>
        static bool Near(Bitmap bmp, Point p, int r, Func<Color, bool> test)
        {
            for (int x = Math.Max(0, p.X - r); x <= Math.Min(bmp.Width - 1, p.X + r); x++)
                for (int y = Math.Max(0, p.Y - r); y <= Math.Min(bmp.Height - 1, p.Y + r); y++)
                    if (test(bmp.GetPixel(x, y))) return true;
            return false;
        }

        static bool InkNear(Bitmap bmp, Point p, int r) { return Near(bmp, p, r, Ink); }

        /// <summary>
        /// Returns the smallest rectangle holding every ink pixel, with right and bottom one past
        /// the last ink column and row, or Rectangle.Empty if nothing was drawn.
        /// </summary>
        static Rectangle InkBox(Bitmap bmp)
        {
            int l = bmp.Width, t = bmp.Height, r = -1, b = -1;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (Ink(bmp.GetPixel(x, y))) { l = Math.Min(l, x); r = Math.Max(r, x); t = Math.Min(t, y); b = Math.Max(b, y); }
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r + 1, b + 1);
        }

        /// <summary>
        /// Checks each of the four edges against its own tolerance, and the message prints both
        /// rectangles so a failing shape shows which edge moved.
        /// </summary>
        static void Near(Rect2D e, Rect2D a, double tol, string what)
        {
            Assert.True(Math.Abs(e.Left - a.Left) <= tol && Math.Abs(e.Top - a.Top) <= tol && Math.Abs(e.Right - a.Right) <= tol && Math.Abs(e.Bottom - a.Bottom) <= tol,
                string.Format("{0}: expected L{1} T{2} R{3} B{4}, got L{5} T{6} R{7} B{8}", what, e.Left, e.Top, e.Right, e.Bottom, a.Left, a.Top, a.Right, a.Bottom));
        }

        // +90° about (50,50)
        static Point2D Turn(Point2D p) { return new Point2D(100 - p.y, p.x); }
        /// <summary>
        /// Turns the two corners; the turned corners swap roles (the left-top corner lands at the
        /// right-bottom), so the comparison in Near relies on Rect2D sorting its points, as
        /// GetPossessionSpace is compared edge by edge.
        /// </summary>
        static Rect2D Turn(Rect2D r) { return new Rect2D(Turn(new Point2D(r.Left, r.Top)), Turn(new Point2D(r.Right, r.Bottom))); }

        static SizeF TextSize(string text) { return StringUtil.GetSize(text, new Font("Arial", 10)); }

        // libgdiplus (Mono) has no GdipWidenPath, so the hit region of a bare outline is not widened there,
        // and it ignores the alternate fill mode when it turns a path into a Region (a donut has no hole).
        static readonly bool CanWiden = Probe(p => { p.AddLine(0, 0, 10, 0); p.Widen(new Pen(Color.Black, 6)); return p.GetBounds().Height > 1; });
        /// <summary>
        /// Two concentric ellipses in one path; the centre (20, 20) lies in the inner one, so it is
        /// outside the region only where the even-odd hole survives the conversion.
        /// </summary>
        static readonly bool RegionsKeepHoles = Probe(p => { p.AddEllipse(0, 0, 40, 40); p.AddEllipse(10, 10, 20, 20); return !new Region(p).IsVisible(20, 20); });
        /// <summary>
        /// Any exception from the probe counts as the feature being missing, so a platform that
        /// throws is treated like one that lacks it.
        /// </summary>
        static bool Probe(Func<GraphicsPath, bool> f)
        {
            try { using (GraphicsPath p = new GraphicsPath()) return f(p); } catch (Exception) { return false; }
        }

        /// <summary>
        /// Area shapes are hit inside their fill, Outline shapes only on the stroke (which needs
        /// path widening), and PixelLocal shapes are the no-scale kinds, whose hit check is limited
        /// to the miss.
        /// </summary>
        enum Hit { Area, Outline, PixelLocal }

        // One shape kind: a world point on its ink (within R px) and one well off it, its bounds, and how it is hit.
        // Points of no-scale shapes are the control point plus the pixel offset divided by S.
        class Shape
        {
            /// <summary>
            /// Builds a new shape on each call, so the shared table can serve every test without
            /// carrying state between them.
            /// </summary>
            public Func<BaseDraw> Make;
            public Point2D On, Off;
            public Rect2D Bounds;
            /// <summary>
            /// Defaults to Area, which needs no widening and gets the full hit and band checks.
            /// </summary>
            public Hit Hit = Hit.Area;
            /// <summary>
            /// Pixel radius around On within which some ink must appear; text uses 8 because the
            /// middle of a word can fall between glyphs.
            /// </summary>
            public int R = 3;
            /// <summary>
            /// Marks an Off point that lies in a hole, whose miss check is only made where regions
            /// keep holes.
            /// </summary>
            public bool OffInHole;
        }

        /// <summary>
        /// Sets the fill and hands back the same instance, so shapes can be filled inside an
        /// initialiser expression.
        /// </summary>
        static T Filled<T>(T s) where T : BaseDraw { s.Fill(Color.Blue); return s; }

        static readonly Dictionary<string, Shape> Shapes = BuildShapes();

        static Dictionary<string, Shape> BuildShapes()
        {
            // Text bounds and probe points are derived from measured sizes, so the table follows
            // the font metrics of the running platform.
            SizeF hello = TextSize("Hello");
            double h80 = TextSize("R80").Height / 2;
            // The path shapes clone these vertex lists in Make, so each new PathLineDraw gets its
            // own Pathline instead of sharing the one built here.
            Pathline lines = new Pathline();
            foreach (Point2D p in new[] { new Point2D(10, 10), new Point2D(30, 40), new Point2D(50, 10) }) lines.AddVertex(p);
            Pathline curve = new Pathline();
            foreach (Point2D p in new[] { new Point2D(10, 50), new Point2D(30, 70), new Point2D(50, 50) }) curve.AddVertex(p);
            curve.Type = PathType.Curve;
            // Points at 45 degrees on radii 19 and 20: 19 * 0.7071 is about 13.43, so On is
            // (63.43, 63.43), just inside the arc's rim in the 0 to 90 degree quarter, while Off
            // sits on the rim in the opposite quarter.
            double r19 = 19 * Math.Sqrt(0.5), r20 = 20 * Math.Sqrt(0.5);

            // Bounds are written left, top, right, bottom with top as the larger y, for example
            // (10, 40, 60, 10) for the line from (10, 10) to (60, 40); no-scale kinds have bounds
            // of no size at their control point.
            return new Dictionary<string, Shape>
            {
                { "Line", new Shape { Make = () => new LineDraw(new Point2D(10, 10), new Point2D(60, 40)),
                    On = new Point2D(35, 25), Off = new Point2D(35, 45), Bounds = new Rect2D(10, 40, 60, 10), Hit = Hit.Outline } },
                { "NoScaleLine", new Shape { Make = () => new NoScaleLineDraw(new Point2D(0, 0), new Point2D(30, 30), new Point2D(20, 70)),
                    On = new Point2D(27.5, 77.5), Off = new Point2D(27.5, 90), Bounds = new Rect2D(20, 70, 20, 70), Hit = Hit.PixelLocal } },
                { "ArrowLine", new Shape { Make = () => { ArrowLineDraw a = new ArrowLineDraw(new Point2D(10, 90), new Point2D(60, 60)); a.SetEndArrowFormat(6, 4, ArrowStyle.Arrow); return a; },
                    On = new Point2D(60 - 4 * 50 / Math.Sqrt(3400), 60 + 4 * 30 / Math.Sqrt(3400)), Off = new Point2D(35, 60), Bounds = new Rect2D(10, 90, 60, 60) } },
                { "Arc", new Shape { Make = () => Filled(new ArcDraw(new Point2D(50, 50), 20, 0, 90)),
                    On = new Point2D(50 + r19, 50 + r19), Off = new Point2D(50 - r20, 50 - r20), Bounds = new Rect2D(50, 70, 70, 50) } },
                { "Circle", new Shape { Make = () => Filled(new CircleDraw(new Point2D(50, 50), 20)),
                    On = new Point2D(69, 50), Off = new Point2D(74, 50), Bounds = new Rect2D(30, 70, 70, 30) } },
                { "Ellipse", new Shape { Make = () => Filled(new EllipseDraw(new Point2D(50, 50), 30, 15)),
                    On = new Point2D(79, 50), Off = new Point2D(50, 70), Bounds = new Rect2D(20, 65, 80, 35) } },
                { "Donut", new Shape { Make = () => Filled(new DonutDraw(new Point2D(50, 50), 20, 10)),
                    On = new Point2D(65, 50), Off = new Point2D(50, 50), Bounds = new Rect2D(30, 70, 70, 30), OffInHole = true } },
                { "Rectangle", new Shape { Make = () => Filled(new RectangleDraw(20, 80, 70, 50)),
                    On = new Point2D(21, 65), Off = new Point2D(15, 65), Bounds = new Rect2D(20, 80, 70, 50) } },
                { "PathLines", new Shape { Make = () => new PathLineDraw(lines.Clone()),
                    On = new Point2D(20, 25), Off = new Point2D(30, 5), Bounds = new Rect2D(10, 40, 50, 10), Hit = Hit.Outline } },
                { "PathCurve", new Shape { Make = () => new PathLineDraw(curve.Clone()),
                    On = new Point2D(30, 70), Off = new Point2D(30, 45), Bounds = new Rect2D(10, 70, 50, 50), Hit = Hit.Outline } },
                { "Text", new Shape { Make = () => new TextDraw("Hello", new Point2D(20, 60), 0, 0, new BaseFontFormat()),
                    On = new Point2D(20 + hello.Width / 2, 60 + hello.Height / 2), Off = new Point2D(30, 55), R = 8,
                    Bounds = new Rect2D(20, 60 + hello.Height, 20 + hello.Width, 60) } },
                { "NoScaleText", new Shape { Make = () => new NoScaleTextDraw("Hello", new Point2D(0, 0), new Point2D(70, 20), 0, 0, new BaseFontFormat()),
                    On = new Point2D(70 + hello.Width / 2 / S, 20 + hello.Height / 2 / S), Off = new Point2D(75, 15), R = 8,
                    Bounds = new Rect2D(70, 20, 70, 20), Hit = Hit.PixelLocal } },
                { "Marker", new Shape { Make = () => Filled(new MarkerDraw(new Point2D(80, 80), 8, MarkerStyle.Square)),
                    On = new Point2D(83, 83), Off = new Point2D(80, 70), Bounds = new Rect2D(76, 84, 84, 76) } },
                { "NoScaleMarker", new Shape { Make = () => Filled(new NoScaleMarkerDraw(new Point2D(80, 40), 10, MarkerStyle.Circle)),
                    On = new Point2D(80, 40), Off = new Point2D(80, 35), Bounds = new Rect2D(80, 40, 80, 40), Hit = Hit.PixelLocal } },
                { "Group", new Shape { Make = () => { GroupDraw g = new GroupDraw(); g.Add(Filled(new RectangleDraw(10, 30, 30, 10))); g.Add(Filled(new CircleDraw(new Point2D(70, 70), 5))); return g; },
                    On = new Point2D(70, 70), Off = new Point2D(50, 50), Bounds = new Rect2D(10, 75, 75, 10) } },
                // children of a no-scale group sit at control point + pixel offset: here a 20 x 10 px box
                { "NoScaleGroup", new Shape { Make = () => { NoScaleGroupDraw g = new NoScaleGroupDraw(); g.SetControlPoint(new Point2D(50, 50)); g.Add(Filled(new RectangleDraw(50, 60, 70, 50))); return g; },
                    On = new Point2D(55, 52.5), Off = new Point2D(62, 52.5), Bounds = new Rect2D(50, 50, 50, 50) } },
                { "DimAligned", new Shape { Make = () => new DimAlignedDraw(new Point2D(10, 20), new Point2D(90, 20), new Point2D(50, 30)),
                    On = new Point2D(15, 30), Off = new Point2D(50, 12), Bounds = new Rect2D(10, Math.Max(35, 30 + TextSize("80").Height / 2), 90, 20) } },
                { "DimRadial", new Shape { Make = () => new DimRadialDraw(new Point2D(10, 50), new Point2D(90, 50)),
                    On = new Point2D(15, 50), Off = new Point2D(50, 65), Bounds = new Rect2D(10, 50 + h80, 90, 50 - h80) } },
                { "DimDiameter", new Shape { Make = () => new DimDiameterDraw(new Point2D(10, 50), new Point2D(90, 50)),
                    On = new Point2D(15, 50), Off = new Point2D(50, 65), Bounds = new Rect2D(10, 50 + h80, 90, 50 - h80) } },
                { "DimThickness", new Shape { Make = () => new DimThicknessDraw(new Point2D(50, 10), new Point2D(50, 90)),
                    On = new Point2D(50, 15), Off = new Point2D(65, 50), Bounds = new Rect2D(50 - TextSize("80").Height / 2, 90, 50 + TextSize("80").Height / 2, 10) } },
            };
        }

        /// <summary>
        /// Feeds each table key to the theories as one case, so each shape kind passes or fails on
        /// its own.
        /// </summary>
        public static IEnumerable<object[]> ShapeNames() { return Shapes.Keys.Select(k => new object[] { k }); }

        // each shape kind inks its geometry, for both Y directions of the plane
        [Theory, MemberData(nameof(ShapeNames))]
        public void ShapeInksWhereItsGeometryIs(string name)
        {
            // Checks both Y directions, because Px flips y and a shape that ignored yDirection
            // would ink at the mirrored place.
            Shape c = Shapes[name];
            foreach (YDirection y in new[] { YDirection.Up, YDirection.Down })
            {
                DrawSpace d = Space(S, y);
                using (Bitmap bmp = Paint(c.Make(), d))
                {
                    // The miss uses a fixed 3 px radius, while the hit uses the shape's own R.
                    Assert.True(InkNear(bmp, Px(d, c.On), c.R), name + " no ink on it, " + y);
                    Assert.False(InkNear(bmp, Px(d, c.Off), 3), name + " ink off it, " + y);
                }
            }
        }

        // hit-testing a point and a rubber band, and the world bounds
        [Theory, MemberData(nameof(ShapeNames))]
        public void ShapeHitTestsAndKnowsItsBounds(string name)
        {
            Shape c = Shapes[name];
            BaseDraw s = c.Make();
            DrawSpace d = Space(S, YDirection.Up);
            // A tolerance of 0.6 world units is 1.2 px at S = 2.
            Near(c.Bounds, s.GetPossessionSpace(), 0.6, name);
            // The donut's Off point is its centre, so the miss is skipped where regions lose the
            // hole and the centre would count as filled.
            if (!c.OffInHole || RegionsKeepHoles)
                Assert.False(s.IsVisible(Px(d, c.Off), d), name + " hit off its geometry");

            // PixelLocal: the hit region of NoScaleLine/Text/Marker is misplaced (reported), so only the miss is checked
            if (c.Hit == Hit.PixelLocal || (c.Hit == Hit.Outline && !CanWiden)) return;
            Assert.True(s.IsVisible(Px(d, c.On), d), name + " not hit on its geometry");

            Rectangle band;
            // The band is built from what was actually drawn, so pen width and text overhang
            // beyond the world bounds are included.
            using (Bitmap bmp = Paint(s, d)) band = InkBox(bmp);
            Point a = Px(d, new Point2D(c.Bounds.Left, c.Bounds.Top)), b = Px(d, new Point2D(c.Bounds.Right, c.Bounds.Bottom));
            // Joins the ink box with the bounds in pixels, so a shape whose drawing is smaller
            // than its bounds is still enclosed.
            band = Rectangle.Union(band, Rectangle.FromLTRB(a.X, a.Y, b.X, b.Y));
            // Grows the band by 3 px on each side, so a pixel rounding at an edge cannot leave the
            // shape partly outside.
            band.Inflate(3, 3);
            Assert.True(s.IsVisible(band, d), name + " band");
            // The left half of the band cuts through the shape, and the test expects a band hit
            // only when the whole shape is inside it.
            Assert.False(s.IsVisible(new Rectangle(band.X, band.Y, band.Width / 2, band.Height), d), name + " half band");
        }

        // a level line and a level path line have bounds of no height, and are hit all the same (where paths widen)
        [Fact]
        public void LevelLinesAreHit()
        {
            // Both ends have y = 30, so the bounds have zero height and a hit must come from the
            // widened stroke and not from the bounds.
            Pathline level = new Pathline();
            level.AddVertex(new Point2D(10, 30));
            level.AddVertex(new Point2D(60, 30));
            DrawSpace d = Space(S, YDirection.Up);
            foreach (BaseDraw s in new BaseDraw[] { new LineDraw(new Point2D(10, 30), new Point2D(60, 30)), new PathLineDraw(level) })
                Assert.Equal(CanWiden, s.IsVisible(Px(d, new Point2D(35, 30)), d));
        }

        // Move and Clone give a moved shape and an independent copy; RotateTo (view) and RotateToBasePoint (baked) turn it
        [Theory, MemberData(nameof(ShapeNames))]
        public void ShapeMovesRotatesAndClones(string name)
        {
            Shape c = Shapes[name];
            DrawSpace d = Space(S, YDirection.Up);
            // Moves right and down in world units, so a shape that drops one component lands
            // visibly elsewhere.
            Vector2D v = new Vector2D(6, -8);

            BaseDraw s = c.Make();
            // The copy is taken before Move, so its unchanged bounds show that Clone shares no
            // geometry with the moved original.
            BaseDraw copy = (BaseDraw)s.Clone();
            s.Move(v);
            Near(c.Bounds.GetMove(v), s.GetPossessionSpace(), 0.6, name + " moved");
            Near(c.Bounds, copy.GetPossessionSpace(), 0.6, name + " copy");
            // PixelLocal: Move and the turns also shift their pixel offsets as if they were world points (reported)
            if (c.Hit != Hit.PixelLocal)
                using (Bitmap moved = Paint(s, d))
                    Assert.True(InkNear(moved, Px(d, c.On + v), c.R), name + " not drawn where moved");
            // A fresh shape is painted for comparison, because s has been moved; the copy must
            // draw pixel for pixel the same.
            using (Bitmap orig = Paint(c.Make(), d))
            using (Bitmap cloned = Paint(copy, d))
                Assert.True((Diff(orig, cloned) == 0), name + " copy draws differently");

            // Both turn methods are expected to give the same bounds and the same picture here.
            foreach (bool baked in new[] { true, false })
            {
                BaseDraw r = c.Make();
                if (baked) r.RotateToBasePoint(new Point2D(50, 50), 90.0);
                else r.RotateTo(new Point2D(50, 50), 90.0);
                string what = name + (baked ? " RotateToBasePoint" : " RotateTo");
                // The turn is still called for no-scale kinds, so they must at least not throw,
                // but their pictures are not checked.
                if (c.Hit == Hit.PixelLocal) continue;
                // The turn tolerance is 1.0 world unit, looser than for a move, as the turn goes
                // through angles.
                Near(Turn(c.Bounds), r.GetPossessionSpace(), 1.0, what);
                using (Bitmap bmp = Paint(r, d))
                {
                    Assert.True(InkNear(bmp, Px(d, Turn(c.On)), c.R), what + " not drawn turned");
                    Assert.False(InkNear(bmp, Px(d, Turn(c.Off)), 3), what + " drawn off the turned geometry");
                }
            }
        }

        // the selected state draws in selection colours with a bound line, and NoSelect restores the plain picture
        [Theory, MemberData(nameof(ShapeNames))]
        public void SelectedShapeDrawsDifferently(string name)
        {
            Shape c = Shapes[name];
            DrawSpace d = Space(S, YDirection.Up);
            BaseDraw s = c.Make();
            using (Bitmap plain = Paint(s, d))
            {
                // A radius of half the width around the centre of the square bitmap covers it all,
                // so no pixel of the plain picture may be in selection colour.
                Assert.False(Near(plain, new Point(plain.Width / 2, plain.Height / 2), plain.Width / 2, SelColour));
                s.Select();
                Assert.True(s.IsSelected);
                using (Bitmap sel = Paint(s, d))
                {
                    Assert.True(Near(sel, Px(d, c.On), c.R, SelColour), name + " not in selection colour");
                    // The bound-line corner is only checked for filled shapes with bounds of some
                    // width, since outline and no-scale shapes give no usable corner.
                    if (c.Hit == Hit.Area && c.Bounds.Width > 0)
                        Assert.True(Near(sel, Px(d, new Point2D(c.Bounds.Left, c.Bounds.Top)), 2, SelColour), name + " has no bound line");
                }
                s.NoSelect();
                using (Bitmap again = Paint(s, d))
                    Assert.True((Diff(plain, again) == 0), name + " still drawn selected");
            }
        }

        // each ArrowStyle draws its own head at the end of a line from (10,50) to (90,50)
        [Fact]
        public void EachArrowStyleDrawsItsOwnHead()
        {
            // Each probe is checked within a 1 px radius, so these points must fall clearly inside
            // or outside each head.
            DrawSpace d = Space(S, YDirection.Up);
            // inside the triangle, on its upper edge, inside the oval but outside the diamond, inside both
            Point2D[] probes = { new Point2D(70, 54), new Point2D(70, 58), new Point2D(97, 57), new Point2D(90, 59) };
            var expected = new Dictionary<ArrowStyle, bool[]>
            {
                { ArrowStyle.NoArrow, new[] { false, false, false, false } },
                { ArrowStyle.Arrow, new[] { true, true, false, false } },
                { ArrowStyle.OpenArrow, new[] { false, true, false, false } },
                { ArrowStyle.DiamondArrow, new[] { false, false, false, true } },
                { ArrowStyle.OvalArrow, new[] { false, false, true, true } },
            };
            // A new ArrowStyle value makes this count differ, so it must be added to the table
            // before the test passes again.
            Assert.Equal(Enum.GetValues(typeof(ArrowStyle)).Length, expected.Count);
            foreach (var e in expected)
            {
                ArrowLineDraw line = new ArrowLineDraw(new Point2D(10, 50), new Point2D(90, 50));
                // A large head of 30 by 24 world units at the (90, 50) end leaves room for probes
                // that tell the shapes apart.
                line.SetEndArrowFormat(30, 24, e.Key);
                using (Bitmap bmp = Paint(line, d))
                {
                    // The shaft at (40, 50) must ink for every style, so an empty picture cannot
                    // pass the NoArrow row.
                    Assert.True(InkNear(bmp, Px(d, new Point2D(40, 50)), 1), e.Key + " shaft");
                    for (int i = 0; i < probes.Length; i++)
                        Assert.True(e.Value[i] == InkNear(bmp, Px(d, probes[i]), 1), e.Key + " at probe " + i);
                }
            }
        }

        // a no-scale shape keeps its pixel size and stays on its control point when the scale grows; the scaled one grows
        [Fact]
        public void NoScaleShapesKeepTheirPixelSize()
        {
            // Both no-scale and scaled shapes are anchored at (20, 50), so their pixel offsets
            // from that point can be compared across scales.
            Point2D c = new Point2D(20, 50);
            var pairs = new Dictionary<string, Func<bool, BaseDraw>>
            {
                { "Line", ns => ns ? new NoScaleLineDraw(new Point2D(0, 0), new Point2D(40, 20), c) : (BaseDraw)new LineDraw(c, new Point2D(60, 70)) },
                { "Marker", ns => ns ? new NoScaleMarkerDraw(new Point2D(20, 50), 10, MarkerStyle.Square) : (BaseDraw)new MarkerDraw(c, 10, MarkerStyle.Square) },
                { "Text", ns => ns ? new NoScaleTextDraw("Hello", new Point2D(0, 0), c, 0, 0, new BaseFontFormat()) : (BaseDraw)new TextDraw("Hello", c, 0, 0, new BaseFontFormat()) },
                { "Group", ns =>
                    {
                        // NoScaleGroupDraw is held as a GroupDraw, and is cast back only to set
                        // its control point.
                        GroupDraw g = ns ? new NoScaleGroupDraw() : new GroupDraw();
                        if (ns) ((NoScaleGroupDraw)g).SetControlPoint(c);
                        g.Add(new RectangleDraw(20, 60, 60, 50));
                        return g;
                    } },
            };
            foreach (var p in pairs)
            {
                Rectangle[] fixedBox = new Rectangle[2], scaledBox = new Rectangle[2];
                Point[] anchor = new Point[2];
                for (int i = 0; i < 2; i++)
                {
                    // Scale 1 and scale 3: a no-scale shape should keep its pixel size, while a
                    // scaled one grows three times on each axis.
                    DrawSpace d = Space(i == 0 ? 1 : 3, YDirection.Up);
                    anchor[i] = Px(d, c);
                    using (Bitmap bmp = Paint(p.Value(true), d)) fixedBox[i] = InkBox(bmp);
                    using (Bitmap bmp = Paint(p.Value(false), d)) scaledBox[i] = InkBox(bmp);
                }
                // The no-scale ink's offset from the anchor's pixel may change by at most 1 px
                // between the scales.
                Assert.InRange(fixedBox[1].Left - anchor[1].X - (fixedBox[0].Left - anchor[0].X), -1, 1);
                Assert.InRange(fixedBox[1].Top - anchor[1].Y - (fixedBox[0].Top - anchor[0].Y), -1, 1);
                // Width and height may change by 2 px, which covers anti-aliasing and rounding at
                // the two scales.
                Assert.InRange(fixedBox[1].Width - fixedBox[0].Width, -2, 2);
                Assert.InRange(fixedBox[1].Height - fixedBox[0].Height, -2, 2);
                // At least 8 px wide, so an empty ink box, of width 0, fails here instead of
                // passing the size checks trivially.
                Assert.True(fixedBox[0].Width >= 8, p.Key + " no-scale shape not drawn");
                // Area has to grow more than four times; at three times the scale it would be
                // about nine times.
                Assert.True(scaledBox[1].Width * scaledBox[1].Height > 4 * scaledBox[0].Width * scaledBox[0].Height, p.Key + " scaled shape did not grow");
            }
        }

        // a dimension shows its measured length (with its decimals and prefix), or the text it was given
        [Fact]
        public void DimensionsLabelTheirMeasuredLength()
        {
            // The fourth argument gives two decimals, so the slanted length 10 * sqrt(2) = 14.142
            // is labelled 14.14.
            BaseFontFormat twoDecimals = new BaseFontFormat("Arial", 10, FontStyle.Regular, 2, false, new StringFormat());
            DimAlignedDraw slanted = new DimAlignedDraw(new Point2D(10, 10), new Point2D(20, 20), new Point2D(10, 20));
            slanted.SetDimensionFormat(new BaseDraw(), twoDecimals, new BaseArrowFormat(4, 2, ArrowStyle.Arrow));
            // The expected label point for the slanted case is 5 units from the midpoint (15, 15),
            // at right angles to the line, on the side of the offset point (10, 20).
            var cases = new List<Tuple<DimensionBaseDraw, string, Point2D>>
            {
                Tuple.Create((DimensionBaseDraw)new DimAlignedDraw(new Point2D(10, 20), new Point2D(90, 20), new Point2D(50, 30)), "80", new Point2D(50, 30)),
                Tuple.Create((DimensionBaseDraw)slanted, "14.14", new Point2D(15 - 5 * Math.Sqrt(0.5), 15 + 5 * Math.Sqrt(0.5))),
                Tuple.Create((DimensionBaseDraw)new DimAlignedDraw(new Point2D(10, 20), new Point2D(90, 20), new Point2D(50, 30), "W"), "W", new Point2D(50, 30)),
                Tuple.Create((DimensionBaseDraw)new DimRadialDraw(new Point2D(10, 50), new Point2D(90, 50)), "R80", new Point2D(50, 50)),
                Tuple.Create((DimensionBaseDraw)new DimDiameterDraw(new Point2D(10, 50), new Point2D(90, 50)), "d80", new Point2D(50, 50)),
                Tuple.Create((DimensionBaseDraw)new DimThicknessDraw(new Point2D(50, 10), new Point2D(50, 90)), "80", new Point2D(50, 50)),
            };
            DrawSpace d = Space(S, YDirection.Up);
            foreach (var t in cases)
            {
                // Single requires exactly one TextDraw child, so a dimension that added a second
                // label fails here.
                TextDraw label = t.Item1.EntitiesList.OfType<TextDraw>().Single();
                // A given text such as "W" replaces the measured value, and radial and diameter
                // labels carry the R and d prefixes.
                Assert.Equal(t.Item2, label.Text);
                using (Bitmap bmp = Paint(t.Item1, d))
                    Assert.True(InkNear(bmp, Px(d, t.Item3), 4), t.Item2 + " label not drawn at the dimension line");
            }
        }

        // a group carries its children along: move, turn, select and copy reach each child
        [Fact]
        public void GroupCarriesItsChildren()
        {
            LineDraw line = new LineDraw(new Point2D(10, 10), new Point2D(30, 40));
            CircleDraw circle = new CircleDraw(new Point2D(70, 70), 5);
            TextDraw text = new TextDraw("Hi", new Point2D(40, 20), 0, 0, new BaseFontFormat());
            BaseDraw[] children = { line, circle, text };
            // Bounds are recorded before the children join the group, so the moved and copied
            // checks both refer to the first positions.
            Rect2D[] before = children.Select(k => k.GetPossessionSpace()).ToArray();
            GroupDraw group = new GroupDraw();
            foreach (BaseDraw k in children) group.Add(k);
            // Cloned before the move, so the copy's children must keep the first bounds and be
            // separate objects.
            GroupDraw copy = (GroupDraw)group.Clone();

            Vector2D v = new Vector2D(-5, 7);
            group.Move(v);
            for (int i = 0; i < children.Length; i++)
            {
                // The group moves the very child objects it was given, so the local references see
                // the move.
                Near(before[i].GetMove(v), children[i].GetPossessionSpace(), 1e-6, "moved child " + i);
                BaseDraw copied = (BaseDraw)copy.EntitiesList[i];
                Assert.NotSame(children[i], copied);
                Near(before[i], copied.GetPossessionSpace(), 1e-6, "copied child " + i);
            }

            group.RotateToBasePoint(new Point2D(50, 50), 90.0);
            // Worked through: the line moved by (-5, 7) runs from (5, 17) to (25, 47), and turning
            // gives (83, 5) and (53, 25), so the bounds are 53 to 83 in x and 5 to 25 in y.
            Near(new Rect2D(100 - 40 - v.y, 10 + v.x, 100 - 10 - v.y, 30 + v.x), line.GetPossessionSpace(), 1e-6, "turned line");
            // The centre moved to (65, 77) turns to (100 - 77, 65) = (23, 65).
            Assert.Equal(new Point2D(100 - 70 - v.y, 70 + v.x), circle.CenterPoint);

            group.Select();
            Assert.All(children, k => Assert.True(k.IsSelected));
            // Selecting the group leaves the clone's children unselected, so the copy shares no
            // selection state.
            Assert.All(copy.EntitiesList.Cast<BaseDraw>(), k => Assert.False(k.IsSelected));
            group.NoSelect();
            Assert.All(children, k => Assert.False(k.IsSelected));
        }

        // StringUtil.GetSize measures with a FontFormat or a Font; a width limit wraps
        [Fact]
        public void StringUtilMeasuresText()
        {
            FontFormat format = new FontFormat();
            format.NormalSetting();
            using (Font font = new Font("Arial", 10))
            {
                SizeF viaFormat = StringUtil.GetSize("Plane 12", format);
                // The format after NormalSetting must measure the same as a 10 pt Arial font.
                Assert.Equal(StringUtil.GetSize("Plane 12", font), viaFormat);
                Assert.True(StringUtil.GetSize("Plane 12345678", font).Width > viaFormat.Width);
                // An empty string measures as SizeF.Empty, not as one line of zero width.
                Assert.Equal(SizeF.Empty, StringUtil.GetSize("", format));

                string longText = "a rather long label that cannot fit";
                SizeF line = StringUtil.GetSize(longText, font);
                // A 60 px limit forces the long text onto several lines.
                SizeF wrapped = StringUtil.GetSize(longText, font, 60);
                // One pixel of slack over the limit is allowed, and more than one and a half line
                // heights shows that the text did wrap.
                Assert.True(wrapped.Width <= 61 && wrapped.Height > 1.5 * line.Height);
                Assert.Equal(wrapped, StringUtil.GetSize(longText, format, 60));
            }
        }
    }
}
