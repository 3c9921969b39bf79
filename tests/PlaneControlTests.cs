using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.Example;
using Xunit;
using static NORBEVIA.CDS.PlaneDraw.Tests.Pictures;

// WinForms under Mono is not meant to be driven from several threads at once
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    // PlaneDrawControl driven as a user does, on a shown form
    public class PlaneControlTests : IDisposable
    {
        /// <summary>
        /// Exposes the protected mouse and key handlers, so events reach the control directly
        /// without a message loop or real input.
        /// </summary>
        class TestControl : PlaneDrawControl
        {
            public void Down(Point p, MouseButtons b = MouseButtons.Left, int clicks = 1) { OnMouseDown(new MouseEventArgs(b, clicks, p.X, p.Y, 0)); }
            public void MoveTo(Point p, MouseButtons b = MouseButtons.Left) { OnMouseMove(new MouseEventArgs(b, 0, p.X, p.Y, 0)); }
            public void Up(Point p, MouseButtons b = MouseButtons.Left) { OnMouseUp(new MouseEventArgs(b, 1, p.X, p.Y, 0)); }
            /// <summary>
            /// clicks reaches only the down event; Up always reports one click.
            /// </summary>
            public void ClickAt(Point p, int clicks = 1) { Down(p, MouseButtons.Left, clicks); Up(p); }
            /// <summary>
            /// One MoveTo only: the control sees the drag's end point and no steps between.
            /// </summary>
            public void Drag(Point from, Point to) { Down(from); MoveTo(to); Up(to); }
            public void Wheel(Point p, int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, delta)); }
            public void Key(Keys k, bool down) { if (down) OnKeyDown(new KeyEventArgs(k)); else OnKeyUp(new KeyEventArgs(k)); }
        }

        readonly Form form = new Form();
        readonly TestControl c = new TestControl();
        readonly Plane plane;
        readonly RectangleDraw a, b, d;
        readonly CircleDraw circle;

        // a 200 x 100 world (y up) at scale 2 in a 600 x 400 control: a 400 x 200 paper centred at (100,100).
        // a and b sit side by side, d lies on top of the circle and cannot be double-click selected.
        public PlaneControlTests()
        {
            plane = NewPlane(2.0);
            a = new RectangleDraw(new Point2D(10, 10), 40, 30); a.Fill(Color.Red);
            b = new RectangleDraw(new Point2D(80, 10), 40, 30); b.Fill(Color.Blue);
            circle = new CircleDraw(new Point2D(150, 60), 20); circle.Fill(Color.Lime);
            d = new RectangleDraw(new Point2D(150, 60), 30, 30); d.Fill(Color.Gray); d.DoubleClickSelectionImpossible();
            foreach (BaseDraw item in new BaseDraw[] { a, b, circle, d }) plane.AddDrawingItem(item);

            form.ClientSize = new Size(600, 400);
            c.Bounds = new Rectangle(0, 0, 600, 400);
            form.Controls.Add(c);
            form.Show();
            // SetPlane comes after the bounds are set and the form is shown, so the control
            // already has its 600 x 400 size when it places the paper.
            c.SetPlane(plane);
        }

        public void Dispose() { form.Dispose(); }

        static Plane NewPlane(double scale)
        {
            Rect2D world = new Rect2D(0, 100, 200, 0);
            return new Plane(ViewSpaceMode.BaseSpace, SelectedType.ColorChangeAndBoundLine, world, world,
                new Margin(0, 0, 0, 0), XDirection.Right, YDirection.Up, scale, false);
        }

        // the pixel of a world point on the scale-2 paper
        static Point P(double x, double y) { return new Point(100 + (int)(2 * x), 100 + (int)(2 * (100 - y))); }

        /// <summary>
        /// Compared by ToArgb because Color equality also compares the known-colour name, so a read
        /// pixel never equals Color.Red with ==.
        /// </summary>
        static bool Is(Bitmap bmp, Point p, Color color) { return bmp.GetPixel(p.X, p.Y).ToArgb() == color.ToArgb(); }
        static void Near(double x, double y, Point2D p, double tol)
        {
            Assert.InRange(p.x, x - tol, x + tol);
            Assert.InRange(p.y, y - tol, y + tol);
        }

        /// <summary>
        /// The control gives null, not an empty list, when nothing is selected (see the Esc and
        /// empty-click checks), so ToArray stays usable.
        /// </summary>
        ArrayList Selected() { return c.GetSelectedLIst() ?? new ArrayList(); }

        // manual scale puts a shape where world x scale says; the paper border and shadow are drawn round it
        [Fact]
        public void ManualScaleDrawsShapesAtTheirPixelsWithBorderAndShadow()
        {
            using (Bitmap bmp = Paint(c))
            {
                Assert.True(Is(bmp, new Point(122, 250), Color.Red));       // a spans x 120..200, y 220..280
                Assert.True(Is(bmp, new Point(198, 222), Color.Red));
                Assert.False(Is(bmp, new Point(116, 250), Color.Red));
                Assert.False(Is(bmp, new Point(160, 216), Color.Red));
                // Without border or shadow, the paper's left edge and the strip below it are not
                // dark.
                Assert.False(Dark(bmp.GetPixel(100, 150)));
                Assert.False(Dark(bmp.GetPixel(300, 302)));
            }
            // Pixel (160,250) maps back to a's centre (30,25).
            Near(30, 25, c.GetDrawPoint2D(160, 250), 0.5);

            c.PaperBorderStyle = DrawPaperStyle.FixedSingle;
            c.PaperShadow = true;
            using (Bitmap bmp = Paint(c))
            {
                Assert.True(Dark(bmp.GetPixel(100, 150)));                   // border on the paper's left edge
                Assert.True(Dark(bmp.GetPixel(300, 302)));                   // shadow below the paper
                Assert.True(Dark(bmp.GetPixel(502, 200)));                   // and right of it
                Assert.True(Is(bmp, new Point(160, 250), Color.Red));
            }
        }

        // the auto modes fit the drawing into the control inside its margins, iso with one scale, aniso with two; SetFit fits once
        [Fact]
        public void AutoScaleFitsTheDrawingIsoAndAniso()
        {
            c.ScaleMode = ScaleType.AutoScale_Aniso;
            c.SetPlane(plane);
            Assert.Equal(3.0, c.GetScaleX(), 9);                             // 600/200
            Assert.Equal(4.0, c.GetScaleY(), 9);                             // 400/100
            Near(200, 0, c.GetDrawPoint2D(600, 400), 0.5);                   // fills the whole control
            c.ScaleMode = ScaleType.ManualScale;                             // leaving aniso keeps the fitting scale, isotropic
            Assert.Equal(3.0, c.GetScaleX(), 9);
            Assert.Equal(c.GetScaleX(), c.GetScaleY());

            c.ScaleMode = ScaleType.AutoScale_Iso;
            // The plane's own scale of 1 is overridden, and auto iso still fits at 3.
            plane.Scale = 1.0;
            c.SetPlane(plane);
            Assert.Equal(3.0, c.GetScaleX(), 9);                             // min(600/200, 400/100)
            Assert.Equal(c.GetScaleX(), c.GetScaleY());
            Near(0, 100, c.GetDrawPoint2D(0, 50), 0.5);                      // 600 x 300 centred vertically
            Near(200, 0, c.GetDrawPoint2D(600, 350), 0.5);
            // x = 3 x 30 = 90; y = 50 + 3 x (100 - 25) = 275.
            using (Bitmap bmp = Paint(c))
                Assert.True(Is(bmp, new Point(90, 275), Color.Red));         // a's centre (30,25) at scale 3

            c.ScaleMode = ScaleType.ManualScale;
            c.SetPlane(NewPlane(0.5));
            Assert.Equal(0.5, c.GetScale());
            // SetFit fits once and leaves the mode manual.
            c.SetFit();
            Assert.Equal(3.0, c.GetScale(), 9);
            Assert.Equal(ScaleType.ManualScale, c.ScaleMode);

            c.AutoScaleMargin = new System.Drawing.Printing.Margins(40, 0, 10, 0);   // left, right, top, bottom
            c.ScaleMode = ScaleType.AutoScale_Aniso;
            c.SetPlane(plane);
            Assert.Equal(2.8, c.GetScaleX(), 9);                             // 560/200
            Near(0, 100, c.GetDrawPoint2D(40, 10), 0.5);                     // the paper starts at the left and top margins
        }

        // click, Shift+click to add and to take away, rubber band, double-click, Esc; Find and FindAll
        [Fact]
        public void ClickShiftClickRubberBandDoubleClickAndEscSelect()
        {
            c.ClickAt(P(30, 25));
            Assert.Equal(new object[] { a }, Selected().ToArray());
            using (Bitmap bmp = Paint(c))
                Assert.True(Is(bmp, P(30, 25), Color.Yellow));               // drawn in the selected colour

            c.Key(Keys.ShiftKey, true);
            c.ClickAt(P(100, 25));
            Assert.Equal(new object[] { a, b }, Selected().ToArray());
            c.ClickAt(P(30, 25));                                             // Shift+click on a selected shape drops it
            Assert.Equal(new object[] { b }, Selected().ToArray());
            c.Drag(P(2, 98), P(60, 5));                                      // Shift+rubber band around a adds it
            // The shape taken by the band is appended after the one already selected.
            Assert.Equal(new object[] { b, a }, Selected().ToArray());
            Assert.Equal(WorkType.SelectAddRect, c.GetBeforeWork());
            c.Key(Keys.ShiftKey, false);

            // The band reaches world x 125, short of the circle's left edge at 130.
            c.Drag(P(2, 98), P(125, 5));                                     // encloses a and b, not the circle
            Assert.Equal(new object[] { a, b }, Selected().ToArray());
            Assert.Equal(WorkType.SelectRect, c.GetBeforeWork());

            c.Key(Keys.Escape, true);
            // Esc leaves null rather than an empty list.
            Assert.Null(c.GetSelectedLIst());
            Assert.Equal(WorkType.Esc, c.GetBeforeWork());

            Point overlap = P(160, 70);                                      // d over the circle
            Assert.Same(d, c.Find(overlap));
            // d was added after the circle, and where they overlap both Find and FindAll put d
            // first.
            Assert.Equal(new object[] { d, circle }, ((ArrayList)c.FindAll(overlap)).ToArray());
            c.ClickAt(overlap);
            Assert.Equal(new object[] { d }, Selected().ToArray());
            // d was marked DoubleClickSelectionImpossible, so the double-click passes to the
            // circle beneath it.
            c.ClickAt(overlap, 2);                                             // double-click skips d
            Assert.Equal(new object[] { circle }, Selected().ToArray());
        }

        // dragging the selection moves it, Ctrl+drag copies it, Del deletes the selection; RaiseAnyEvent fires
        [Fact]
        public void DragMovesCtrlDragCopiesDelDeletes()
        {
            int events = 0;
            c.RaiseAnyEvent += (s, e) => events++;
            c.ClickAt(P(30, 25));
            c.Key(Keys.ShiftKey, true); c.ClickAt(P(100, 25)); c.Key(Keys.ShiftKey, false);

            // Grabbing a selected shape moves the whole selection, so b moves with a.
            c.Down(P(30, 25));                                               // grab the selection by a
            // 40 px right and 20 px up is (20,10) in world units at scale 2, with y up.
            c.MoveTo(new Point(P(30, 25).X + 40, P(30, 25).Y - 20));
            using (Bitmap bmp = Paint(c))
                Assert.True(InkIn(bmp, new Rectangle(165, 198, 30, 5)));     // dashed outline of a at its new place
            c.Up(new Point(P(30, 25).X + 40, P(30, 25).Y - 20));
            Assert.Equal(WorkType.Move, c.GetBeforeWork());
            Vector2D v = c.GetMoveFector();
            Assert.Equal(20.0, v.x, 9);
            Assert.Equal(10.0, v.y, 9);                                      // y is up
            // Left 10 + 20 and top 40 + 10.
            Assert.Equal(30.0, a.GetPossessionSpace().Left, 6);
            Assert.Equal(50.0, a.GetPossessionSpace().Top, 6);
            Assert.Equal(100.0, b.GetPossessionSpace().Left, 6);
            Assert.Same(a, c.Find(P(50, 35)));
            // a's old place is now empty.
            Assert.Null(c.Find(P(20, 15)));
            // Counted afresh, so only the paint below can raise the event.
            events = 0;
            Paint(c).Dispose();
            Assert.True(events > 0);

            c.Key(Keys.ControlKey, true);
            c.Down(P(50, 35));
            c.MoveTo(P(50, 85));
            Assert.NotEqual(Cursors.Default, c.Cursor);                      // the drag-copy cursor loaded
            c.Up(P(50, 85));
            c.Key(Keys.ControlKey, false);
            Assert.Equal(WorkType.Copy, c.GetBeforeWork());
            // Both a and b were selected, so two copies join the four shapes.
            Assert.Equal(6, plane.EntitiesListCount);
            Assert.Same(a, c.Find(P(50, 35)));                              // the originals stay
            BaseDraw copy = (BaseDraw)c.Find(P(50, 85));
            Assert.NotSame(a, copy);
            // a's bottom was 20 after the move; 50 more is 70.
            Assert.Equal(70.0, copy.GetPossessionSpace().Bottom, 6);

            c.Key(Keys.Delete, true);                                        // the copies are the selection
            Assert.Equal(WorkType.Del, c.GetBeforeWork());
            // Only the two copies go; the originals stay.
            Assert.Equal(4, plane.EntitiesListCount);
            Assert.Null(c.Find(P(50, 85)));
            Assert.Same(a, c.Find(P(50, 35)));
        }

        // the wheel zooms about the pointer; the middle button pans the paper with the hand cursor
        [Fact]
        public void WheelZoomsAboutThePointerAndMiddleButtonPans()
        {
            c.SetPlane(NewPlane(4.0));                                        // an 800 x 400 paper, wider than the control
            Point pointer = new Point(300, 200);
            Point2D before = c.GetDrawPoint2D(pointer.X, pointer.Y);
            // One notch of +120 multiplies the scale by 1.25: 4 becomes 5.
            c.Wheel(pointer, 120);
            Assert.Equal(5.0, c.GetScale(), 9);
            Assert.Equal(WorkType.ScaleChange, c.GetBeforeWork());
            // The tolerance is one pixel at scale 5.
            Near(before.x, before.y, c.GetDrawPoint2D(pointer.X, pointer.Y), 1 / 5.0);

            Point2D fixedPixel = c.GetDrawPoint2D(100, 100);
            c.Down(pointer, MouseButtons.Middle);
            Assert.NotEqual(Cursors.Default, c.Cursor);
            // The pointer moves 40 px left and 30 px up; at scale 5 the world point under a fixed
            // pixel shifts by +8 in x and -6 in y.
            c.MoveTo(new Point(260, 170), MouseButtons.Middle);
            Paint(c).Dispose();
            Near(fixedPixel.x + 40 / 5.0, fixedPixel.y - 30 / 5.0, c.GetDrawPoint2D(100, 100), 1e-9);
            c.Up(new Point(260, 170), MouseButtons.Middle);
            // Releasing the middle button restores the default cursor.
            Assert.Equal(Cursors.Default, c.Cursor);
            Assert.Equal(WorkType.Pan, c.GetBeforeWork());
        }

        // the control's and the plane's metafile export run and leave the plane as it was; an empty plane writes nothing
        [Fact]
        public void MetafileExportRunsAndLeavesThePlane()
        {
            // A selection exists before export, so the checks below show that export keeps it.
            c.ClickAt(P(30, 25));
            string dir = Path.Combine(Path.GetTempPath(), "planecontrol-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                c.ConvertToEnhancedMetaFile(Path.Combine(dir, "control.emf"));
                plane.ConvertToEnhancedMetaFile(Path.Combine(dir, "plane.emf"));
                Assert.Equal(4, plane.EntitiesListCount);
                Assert.Equal(new object[] { a }, Selected().ToArray());
                Assert.Equal(2.0, c.GetScale());
                Assert.Equal(new Size(400, 200), plane.GetSize());
                Assert.Equal(10.0, a.GetPossessionSpace().Left, 9);

                // A plane with no shapes writes no file at all.
                new Plane().ConvertToEnhancedMetaFile(Path.Combine(dir, "empty.emf"));
                Assert.False(File.Exists(Path.Combine(dir, "empty.emf")));
            }
            finally { Directory.Delete(dir, true); }
        }

        // the example's rulers follow a wheel zoom through RaiseAnyEvent
        [Fact]
        public void ExampleRulersFollowAZoom()
        {
            using (ExampleForm example = new ExampleForm())
            {
                example.Show();
                PlaneDrawControl pc = example.planeControl;
                Assert.Equal(ScaleType.ManualScale, pc.ScaleMode);            // the example fits once; the wheel zooms only in manual mode
                Paint(pc).Dispose();
                double scale = pc.GetScale();
                Bitmap h0 = Paint(example.horizontalRuler), v0 = Paint(example.verticalRuler);

                // OnMouseWheel is protected and the example's control is not a TestControl, so it
                // is called by reflection.
                typeof(Control).GetMethod("OnMouseWheel", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(pc, new object[] { new MouseEventArgs(MouseButtons.None, 0, 300, 200, 120) });
                Paint(pc).Dispose();
                Assert.Equal(scale * 1.25, pc.GetScale(), 9);

                // Reference rulers with the same bounds, set from the world point under the
                // control's top-left pixel. Matching them pixel for pixel shows the example's
                // rulers got exactly these settings after the zoom.
                RulerControl hRef = new RulerControl(), vRef = new RulerControl();
                hRef.Bounds = example.horizontalRuler.Bounds;
                vRef.Bounds = example.verticalRuler.Bounds;
                vRef.Direction = RulerDirection.Vertical;
                Point2D corner = pc.GetDrawPoint2D(0, 0);
                hRef.SetRuler(corner.x, pc.GetScale(), SignalDirection.Right);
                vRef.SetRuler(corner.y, pc.GetScale(), SignalDirection.Reverse);
                using (Bitmap h1 = Paint(example.horizontalRuler), v1 = Paint(example.verticalRuler))
                using (Bitmap hr = Paint(hRef), vr = Paint(vRef))
                {
                    Assert.NotEqual(0, Diff(h0, h1));
                    Assert.NotEqual(0, Diff(v0, v1));
                    Assert.Equal(0, Diff(hr, h1));
                    Assert.Equal(0, Diff(vr, v1));
                }
                // These two are not in a using, so they are disposed here.
                h0.Dispose(); v0.Dispose();
            }
        }

        // error paths: empty paper selects nothing and clears; Del with nothing selected; the zoom limits
        [Fact]
        public void EmptyClickDelWithoutSelectionAndZoomLimits()
        {
            c.ClickAt(P(30, 25));
            // No shape covers (60,90): a spans x 10..50, b 80..120 and the circle 130..170.
            c.ClickAt(P(60, 90));                                              // empty paper
            Assert.Null(c.GetSelectedLIst());
            // Delete with nothing selected removes nothing and leaves a in place.
            c.Key(Keys.Delete, true);
            Assert.Equal(4, plane.EntitiesListCount);
            Assert.Same(a, c.Find(P(30, 25)));

            Point pointer = new Point(300, 200);
            // 80 notches would reach 2 x 1.25^80; the scale stops growing and leaves the paper
            // between 200000 and 250001 px wide.
            for (int i = 0; i < 80; i++) c.Wheel(pointer, 120);
            double largest = c.GetScale() * 200;                             // the paper's width
            Assert.InRange(largest, 200000, 250001);
            // Painting at the largest scale must not throw.
            Paint(c).Dispose();

            // 200 notches down reach the lower limit, with the paper about 16 to 20 px wide.
            for (int i = 0; i < 200; i++) c.Wheel(pointer, -120);
            Assert.InRange(c.GetScale() * 200, 15.5, 20.5);
            Paint(c).Dispose();
        }
    }
}
