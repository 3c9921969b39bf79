/*
 * xUnit tests that render a Chart, or a ChartDrawControl on a shown form, into bitmaps and check
 * colours at pixel positions computed from the chart's own axis ranges, scales and margins. The
 * helpers build series and red assist items, fit the chart to a size, map data values to pixels,
 * and count or bound pixels of a colour. The tests cover automatic and fixed axes, secondary axes
 * and their private bands, assist types, list editing, redraw on property change, fitting,
 * scaling, cloning, metafile export and empty or unknown input. Each case compares against
 * pictures or numbers taken from the same chart, so layout details such as label widths do not
 * enter the expected values.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using NORBEVIA.CDS.PlaneDraw.ChartData;
using Xunit;
using static NORBEVIA.CDS.PlaneDraw.Tests.Pictures;

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// The colours the tests expect for the first and the second series added.
        /// </summary>
        static readonly Color Navy = Color.FromArgb(0, 0, 130), Magenta = Color.FromArgb(255, 0, 255);
        /// <summary>
        /// Data x 0 to 4 and y 10 to 70; the first test expects automatic axes of 0 to 5 in steps
        /// of 1 and 0 to 80 in steps of 20.
        /// </summary>
        static readonly double[,] LineData = { { 0, 10 }, { 1, 40 }, { 2, 25 }, { 3, 70 }, { 4, 55 } };
        static readonly double[,] CurveData = { { 0, 45 }, { 2, 5 }, { 4, 30 } };
        /// <summary>
        /// x runs up to 30 and y stays below 1, far from the primary data, so secondary ranges that
        /// differ from the primary ones show up in the asserts.
        /// </summary>
        static readonly double[,] SecData = { { 0, 0.2 }, { 10, 0.9 }, { 20, 0.4 }, { 30, 0.8 } };

        /// <summary>
        /// secondary moves both the X and the Y axis to Secondary; the default type draws straight
        /// segments.
        /// </summary>
        static DataSeries Series(string name, double[,] data, ChartType type = ChartType.XY_Scatter_Lines, bool secondary = false)
        {
            DataSeries s = new DataSeries { name = name, chartType = type };
            if (secondary) s.useXAxis = s.useYAxis = UseAxis.Secondary;
            s.SetValue(data);
            return s;
        }

        /// <summary>
        /// Red is used by nothing else in these charts, so counting red pixels detects the assist
        /// alone. The assist tests check that a picture without an assist has none.
        /// </summary>
        static ChartAssistData RedAssist(ChartAssistType type)
        {
            ChartAssistData a = new ChartAssistData { assistType = type, name = "MM" };
            a.line.Color = a.font.Color = Color.Red;
            a.font.Size = 14;
            a.font.Style = FontStyle.Bold;
            return a;
        }

        // fits the chart as ChartDrawControl does: the size less the margins, twice as the margins follow the labels
        static void Fit(Chart c, int width, int height)
        {
            for (int i = 0; i < 2; i++)
            {
                Margins m = c.GetMarginsPixel();
                c.SizeChange(new Size(width - m.Left - m.Right, height - m.Top - m.Bottom));
            }
        }

        static Chart NewChart(params DataSeries[] series)
        {
            // CheckRenew on, so property setters rebuild the picture at once.
            Chart c = new Chart { CheckRenew = true };
            foreach (DataSeries s in series) c.Add(s);
            // After fitting, GetSize reports a width of 400, which the private-band theory
            // asserts.
            Fit(c, 400, 300);
            return c;
        }

        static Bitmap Render(Chart c)
        {
            // The bitmap takes the chart's own size and starts white, so any white pixels inside
            // the plot area come from the legend box. Bitmap rejects a zero size, which is why the
            // tests re-fit before rendering after an empty SizeChange.
            Size size = c.GetSize();
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                c.Draw(g);
            }
            return bmp;
        }

        static ChartDrawControl ShowControl(Form form, params DataSeries[] series)
        {
            form.ClientSize = new Size(400, 300);
            // Dock Fill makes the control take the form's client size.
            ChartDrawControl control = new ChartDrawControl { Dock = DockStyle.Fill };
            form.Controls.Add(control);
            foreach (DataSeries s in series) control.Add(s);
            form.Show();
            // Runs the pending layout and paint messages so the control has sized its chart before
            // anything is measured.
            Application.DoEvents();
            return control;
        }

        // pixel of a primary value: the plot area starts at the left/top margin (at xLeft when a private range widens it)
        static Point Px(Chart c, double x, double y, double xLeft = double.NaN)
        {
            Margins m = c.GetMarginsPixel();
            if (double.IsNaN(xLeft)) xLeft = c.AxisXPrimary_Minimum;
            // Y grows downward from the axis maximum. Example: left margin 50, top margin 20,
            // scaleX 60, scaleY 3, X from 0, Y maximum 80: value (2, 25) lands at (50 + 120, 20 +
            // 165) = (170, 185).
            return new Point((int)Math.Round(m.Left + (x - xLeft) * c.GetScaleX()),
                             (int)Math.Round(m.Top + (c.AxisYPrimary_Maximum - y) * c.GetScaleY()));
        }

        /// <summary>
        /// A summed channel difference of up to 60 tolerates anti-aliasing; alpha is ignored. Gray
        /// (128,128,128) against (150,140,130) differs by 36 and matches.
        /// </summary>
        static bool Is(Color a, Color b) { return Math.Abs(a.R - b.R) + Math.Abs(a.G - b.G) + Math.Abs(a.B - b.B) <= 60; }

        static int Count(Bitmap bmp, Color color, Rectangle r = default(Rectangle))
        {
            // A default rectangle means the whole bitmap. Any other rectangle is clipped to the
            // bitmap, so a square around a point near an edge never reads outside it.
            r = r.IsEmpty ? new Rectangle(Point.Empty, bmp.Size) : Rectangle.Intersect(r, new Rectangle(Point.Empty, bmp.Size));
            int n = 0;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (Is(bmp.GetPixel(x, y), color)) n++;
            return n;
        }

        /// <summary>
        /// Looks in a square of side 2r + 1 centred on p; r 3 gives 7 by 7.
        /// </summary>
        static bool InkAt(Bitmap bmp, Color color, Point p, int r = 3) { return Count(bmp, color, new Rectangle(p.X - r, p.Y - r, 2 * r + 1, 2 * r + 1)) > 0; }

        // bounds of the pixels of exactly that colour (anti-aliased text is left out)
        static Rectangle Bounds(Bitmap bmp, Color color, Rectangle r = default(Rectangle))
        {
            if (r.IsEmpty) r = new Rectangle(Point.Empty, bmp.Size);
            // Right and bottom are found inclusive and widened by 1 in FromLTRB. Rectangle.Empty
            // means no pixel matched. The search area is not clipped, so callers pass areas inside
            // the bitmap.
            int l = int.MaxValue, t = int.MaxValue, rt = -1, b = -1;
            for (int x = r.Left; x < r.Right; x++)
                for (int y = r.Top; y < r.Bottom; y++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) { l = Math.Min(l, x); t = Math.Min(t, y); rt = Math.Max(rt, x); b = Math.Max(b, y); }
            return rt < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, rt + 1, b + 1);
        }

        // an automatic axis covers the data in whole 1-2-5 steps, at most 15 of them
        static void AssertNiceAxis(double min, double max, double unit, double dataMin, double dataMax)
        {
            Assert.True(min <= dataMin && max >= dataMax);
            // The 1e-9 keeps a power of ten from flooring one decade low. Unit 20 gives log 1.301,
            // floor 1 and mantissa 2; unit 0.1 gives mantissa 1.
            double mantissa = Math.Round(unit / Math.Pow(10, Math.Floor(Math.Log10(unit) + 1e-9)), 6);
            Assert.Contains(mantissa, new[] { 1.0, 2.0, 5.0 });
            // The IEEE remainders of min and max by unit must sum to 0 to 6 places; for 0, 80 and
            // 20 both are 0.
            Assert.Equal(0, Math.IEEERemainder(min, unit) + Math.IEEERemainder(max, unit), 6);
            // Between 1 and 15 steps, with a little slack for rounding.
            Assert.InRange((max - min) / unit, 1, 15.0001);
        }

        // lines and curves with markers, automatic axes, grid, legend and plot area
        [Fact]
        public void SeriesDrawAsLinesAndCurvesOnAutomaticAxesWithGridLegendAndPlotArea()
        {
            Chart c = NewChart(Series("lines", LineData), Series("curves", CurveData, ChartType.XY_Scatter_Curves));
            // These expected values drive every Px position in this test.
            Assert.Equal(new[] { 0, 5, 1, 0, 80, 20.0 }, new[] { c.AxisXPrimary_Minimum, c.AxisXPrimary_Maximum, c.AxisXPrimary_MajorUint,
                c.AxisYPrimary_Minimum, c.AxisYPrimary_Maximum, c.AxisYPrimary_MajorUint });

            using (Bitmap bmp = Render(c))
            {
                for (int i = 0; i < 5; i++) Assert.True(InkAt(bmp, Navy, Px(c, LineData[i, 0], LineData[i, 1])), "marker " + i);
                // (1.5, 32.5) is the midpoint of the segment from (1,40) to (2,25), so ink there
                // proves a line and not only markers.
                Assert.True(InkAt(bmp, Navy, Px(c, 1.5, 32.5), 1));                       // on the segment (1,40)-(2,25)
                for (int i = 0; i < 3; i++) Assert.True(InkAt(bmp, Magenta, Px(c, CurveData[i, 0], CurveData[i, 1])), "curve marker " + i);
                // The major grid line x = 2 is checked at y = 75, where no series passes near.
                Assert.True(InkAt(bmp, Color.Gray, Px(c, 2, 75), 1));                     // vertical major grid line
                // The grid line y = 60 is checked at x = 2.5, where the line series is at 47.5.
                Assert.True(InkAt(bmp, Color.Gray, Px(c, 2.5, 60), 1));                   // horizontal one
                // (0.5, 75) lies between grid lines and away from both series, so only the plot
                // area colour shows.
                Point area = Px(c, 0.5, 75);
                Assert.True(Is(bmp.GetPixel(area.X, area.Y), Color.LightGray));          // plot area colour

                // the legend: a white box at the top right of the plot, with both series' colours and dark text
                Point tl = Px(c, 0, 80), br = Px(c, 5, 0);
                // The inset of 2 pixels keeps the frame out; the exact-white bounds inside the
                // plot are the legend box, which must sit in the upper right quarter.
                Rectangle legend = Bounds(bmp, Color.White, Rectangle.FromLTRB(tl.X + 2, tl.Y + 2, br.X - 2, br.Y - 2));
                Assert.True(legend.Width > 40 && legend.Height > 20 && legend.Left > (tl.X + br.X) / 2 && legend.Bottom < (tl.Y + br.Y) / 2);
                Assert.True(Count(bmp, Navy, legend) > 40 && Count(bmp, Magenta, legend) > 40, "line and marker of each series");
                Assert.True(Count(bmp, Color.Black, legend) > 10);
            }

            // the curve is drawn differently from a polyline through the same points
            Chart straight = NewChart(Series("lines", LineData), Series("curves", CurveData));
            using (Bitmap a = Render(c))
            using (Bitmap b = Render(straight)) Assert.True(Diff(a, b) > 20);
        }

        // series on the secondary X and Y axes: own automatic ranges, points laid over the primary range
        [Fact]
        public void SecondaryAxesGetTheirOwnRangeAndCarryTheirSeries()
        {
            Chart c = NewChart(Series("lines", LineData), Series("sec", SecData, ChartType.XY_Scatter_Curves, true));
            // The primary axes stay as they are without the secondary series.
            Assert.True(c.AxisXPrimary_Maximum == 5 && c.AxisYPrimary_Maximum == 80);
            AssertNiceAxis(c.AxisXSecondary_Minimum, c.AxisXSecondary_Maximum, c.AxisXSecondary_MajorUint, 0, 30);
            AssertNiceAxis(c.AxisYSecondary_Minimum, c.AxisYSecondary_Maximum, c.AxisYSecondary_MajorUint, 0.2, 0.9);
            // The primary X maximum is 5 and the primary Y maximum is 80, so a secondary X maximum
            // above 10 and a secondary Y maximum below 10 prove that the secondary ranges are
            // their own.
            Assert.True(c.AxisXSecondary_Maximum > 10 && c.AxisYSecondary_Maximum < 10);
            AssertSecondaryPoints(c, false, 0);
        }

        static void AssertSecondaryPoints(Chart c, bool reverse, double privateSize)
        {
            // Without a private range the secondary X range is laid over the primary X length,
            // starting at its minimum.
            double p0 = c.AxisXPrimary_Minimum, len = c.AxisXPrimary_Maximum - p0, start = p0;
            if (privateSize != 0)
            {
                len *= Math.Abs(privateSize);
                // A private band is |privateSize| times the primary length long. A positive size
                // starts it at the primary maximum and a negative size ends it at the primary
                // minimum. Primary 0 to 5 with 0.5 gives a band from 5 to 7.5; with -1 it gives -5
                // to 0.
                start = privateSize > 0 ? c.AxisXPrimary_Maximum : p0 - len;
            }
            using (Bitmap bmp = Render(c))
                for (int i = 0; i < SecData.GetLength(0); i++)
                {
                    // The position as a fraction of the secondary ranges is mapped onto the
                    // primary length and height, flipped when the axes are reversed.
                    double tx = (SecData[i, 0] - c.AxisXSecondary_Minimum) / (c.AxisXSecondary_Maximum - c.AxisXSecondary_Minimum);
                    double ty = (SecData[i, 1] - c.AxisYSecondary_Minimum) / (c.AxisYSecondary_Maximum - c.AxisYSecondary_Minimum);
                    if (reverse) { tx = 1 - tx; ty = 1 - ty; }
                    double y = c.AxisYPrimary_Minimum + ty * (c.AxisYPrimary_Maximum - c.AxisYPrimary_Minimum);
                    // Passing Math.Min(p0, start) as xLeft moves the pixel origin to the band when
                    // the band lies left of the primary range.
                    Assert.True(InkAt(bmp, Magenta, Px(c, start + tx * len, y, Math.Min(p0, start)), 2), "point " + i);
                }
        }

        // GetX/YPrimaryValue: a reversed secondary axis runs the other way; a private range gets its own band beside the primary
        [Theory]
        [InlineData(true, 0)]
        [InlineData(false, 0.5)]
        [InlineData(false, -1)]
        public void SecondaryValuesMapOntoReversedAxesAndPrivateBands(bool reverse, double privateSize)
        {
            Chart c = NewChart(Series("lines", LineData), Series("sec", SecData, ChartType.XY_Scatter_Lines, true));
            // The legend is hidden so that it cannot cover a point in the band.
            c.Option_LegendShow = false;   // the legend box would hide the point at (10, 0.9) in the private band
            if (reverse) c.AxisXSecondary_Reverse = c.AxisYSecondary_Reverse = true;
            if (privateSize != 0)
            {
                c.AxisXSecondary_IsPrivateRange = true;
                c.AxisXSecondary_PrivateSize = privateSize;
                // Re-fit because the band changes the layout; the width must still come out at
                // 400.
                Fit(c, 400, 300);
                Assert.Equal(400, c.GetSize().Width);
            }
            AssertSecondaryPoints(c, reverse, privateSize);
        }

        // each assist type draws where it says, compared with the chart without it
        // axes: 0 primary, 1 secondary while no secondary axis is shown (taken as primary), 2 secondary axes shown
        [Theory]
        [InlineData(ChartAssistType.Polyline, 0, 0.5, 75, 2, 75)]
        [InlineData(ChartAssistType.Polyline, 1, 0.5, 75, 2, 75)]
        [InlineData(ChartAssistType.XValueLine, 0, 2.5, 0, 2.5, 75)]
        [InlineData(ChartAssistType.YValueLine, 0, 0, 60, 0.5, 60)]
        [InlineData(ChartAssistType.YValueLine, 2, 0, 0.5, 0.5, 40)]
        [InlineData(ChartAssistType.Text, 0, 2.5, 75, 2.5, 75)]
        [InlineData(ChartAssistType.Text_Xmax, 0, 0, 45, 5, 45)]
        [InlineData(ChartAssistType.Text_Xmax, 2, 0, 0.5, 5, 40)]
        [InlineData(ChartAssistType.Text_Xmin, 0, 0, 45, 0, 45)]
        [InlineData(ChartAssistType.Text_Ymax, 0, 2.5, 0, 2.5, 80)]
        [InlineData(ChartAssistType.Text_Ymin, 0, 2.5, 0, 2.5, 0)]
        public void AssistDataDrawsWhereItsTypeSays(ChartAssistType type, int axes, double x, double y, double expectX, double expectY)
        {
            // axes 2 adds a secondary series, so secondary axes are shown.
            Chart c = axes == 2 ? NewChart(Series("lines", LineData), Series("sec", SecData, ChartType.XY_Scatter_Lines, true))
                                : NewChart(Series("lines", LineData));
            // Baseline: the chart has no red before the assist is added.
            using (Bitmap without = Render(c)) Assert.Equal(0, Count(without, Color.Red));

            ChartAssistData a = RedAssist(type);
            if (axes > 0) a.useXAxis = a.useYAxis = UseAxis.Secondary;
            // A Polyline runs from (x, y) to (x + 3, y); the expected point lies on it. Polyline
            // cases on axes 1 expect the same spot as axes 0. In the YValueLine and Text_Xmax
            // cases on axes 2, secondary 0.5 lands at primary 40, half of 0 to 80.
            if (type == ChartAssistType.Polyline) a.SetValue(new double[,] { { x, y }, { x + 3, y } });
            else a.SetValue(x, y);
            c.AddAssist(a);
            using (Bitmap with = Render(c))
                Assert.True(InkAt(with, Color.Red, Px(c, expectX, expectY), type >= ChartAssistType.Text ? 20 : 2));
        }

        // Add, Remove (series, name), Clear and the assist list change what ChartDrawControl shows
        [Fact]
        public void AddRemoveClearAndAssistsChangeTheControlsPicture()
        {
            using (Form form = new Form())
            {
                ChartDrawControl control = ShowControl(form);
                DataSeries a = Series("a", LineData), b = Series("b", CurveData);
                ChartAssistData limit = RedAssist(ChartAssistType.YValueLine);
                limit.SetValue(0, 60);
                control.Add(a);
                control.Add(b);
                control.AddAssist(limit);
                // Paints the control (Paint comes from Pictures) and counts one colour over the
                // whole bitmap.
                Func<Color, int> ink = color => { using (Bitmap bmp = Paint(control)) return Count(bmp, color); };
                Assert.True(ink(Navy) > 0 && ink(Magenta) > 0 && ink(Color.Red) > 0);

                // Removing and re-adding the same assist object restores the red; ClearAssist
                // removes all assists.
                control.RemoveAssist(limit);
                Assert.Equal(0, ink(Color.Red));
                control.AddAssist(limit);
                Assert.True(ink(Color.Red) > 0);
                control.ClearAssist();
                Assert.Equal(0, ink(Color.Red));

                // Series can be removed by object or by name, and a removed series can be added
                // again.
                control.Remove(a);
                Assert.Equal(0, ink(Navy));
                Assert.True(ink(Magenta) > 0);
                control.Remove("b");
                Assert.Equal(0, ink(Magenta));
                control.Add(a);
                Assert.True(ink(Navy) > 0);
                control.Clear();
                Assert.Equal(0, ink(Navy));
            }
        }

        // a property setter rebuilds the picture at once when CheckRenew is on, and only at ReSetting when it is off
        [Theory]
        [InlineData("PlotArea_AreaColor")]
        [InlineData("Grid_XMajorViewType")]
        [InlineData("Option_LegendShow")]
        [InlineData("Option_LegendFont")]
        [InlineData("Option_LegendColor")]
        public void PropertySettersRedrawOnlyWhenCheckRenewIsOn(string property)
        {
            foreach (bool renew in new[] { true, false })
            {
                Chart c = NewChart(Series("a", LineData));
                c.CheckRenew = renew;
                // The plot rectangle is inset by 2 pixels so the frame is not counted.
                Point tl = Px(c, 0, 80), br = Px(c, 5, 0);
                Rectangle plot = Rectangle.FromLTRB(tl.X + 2, tl.Y + 2, br.X - 2, br.Y - 2);
                Func<int> feature = () =>
                {
                    using (Bitmap bmp = Render(c))
                        return property.EndsWith("Color") ? Count(bmp, Color.Yellow) : Count(bmp, property[0] == 'G' ? Color.Gray : Color.White, plot);
                };
                int before = feature();
                switch (property)
                {
                    case "PlotArea_AreaColor": c.PlotArea_AreaColor = Color.Yellow; break;
                    case "Grid_XMajorViewType": c.Grid_XMajorViewType = c.Grid_YMajorViewType = PatternViewType.None; break;
                    case "Option_LegendShow": c.Option_LegendShow = false; break;
                    case "Option_LegendColor": c.Option_LegendColor = Color.Yellow; break;
                    default: c.Option_LegendFont = new Font("Arial", 20); break;
                }
                // With CheckRenew off the picture must stay as it was until ReSetting.
                if (!renew)
                {
                    Assert.Equal(before, feature());
                    c.ReSetting();
                }
                int after = feature();
                // A change of more than 200 pixels counts as a redraw.
                Assert.True(Math.Abs(after - before) > 200, string.Format("{0} renew={1}: {2} -> {3}", property, renew, before, after));
            }
        }

        // ChartDrawControl fits the chart to its size; with no room left it draws no chart at all
        [Fact]
        public void ControlFitsTheChartToItsSize()
        {
            using (Form form = new Form())
            {
                ChartDrawControl control = ShowControl(form, Series("a", LineData));

                foreach (Size size in new[] { new Size(400, 300), new Size(640, 420) })
                {
                    form.ClientSize = size;
                    Application.DoEvents();
                    using (Bitmap bmp = Paint(control))
                    {
                        // Exact LightGray is the plot area. Its edges must fall within a band of
                        // room left for labels at each side, for both sizes.
                        Rectangle plot = Bounds(bmp, Color.LightGray);
                        Assert.True(plot.Left < 60 && plot.Right > size.Width - 40 && plot.Top < 40 && plot.Bottom > size.Height - 60, plot.ToString());
                        Assert.True(plot.Left > 20 && plot.Right < size.Width - 10 && plot.Top > 10 && plot.Bottom < size.Height - 20, plot.ToString());
                    }
                }

                // Margins larger than the control leave no room, so neither the plot area nor the
                // series is drawn.
                control.View_AutoScaleMargin = new Margins(400, 400, 300, 300);
                using (Bitmap bmp = Paint(control))
                    Assert.Equal(0, Count(bmp, Color.LightGray) + Count(bmp, Navy));
            }
        }

        // a fixed major unit on an automatic range: the fitted scale spans the range that the axis shows
        [Fact]
        public void FixedMajorUnitFitsTheAxisRange()
        {
            Chart c = NewChart(Series("a", LineData));
            c.AxisYPrimary_AutoMajorUnit = false;
            c.AxisYPrimary_MajorUint = 15;
            Fit(c, 400, 300);
            Margins m = c.GetMarginsPixel();
            // The data maximum 70 rounded up to the next multiple of 15 gives 75.
            Assert.Equal(75, c.AxisYPrimary_Maximum);
            // The Y scale times the shown range fills the height less the margins, to 6 places.
            Assert.Equal(300 - m.Top - m.Bottom, (c.AxisYPrimary_Maximum - c.AxisYPrimary_Minimum) * c.GetScaleY(), 6);
        }

        // a fixed Y minimum set with CheckRenew on draws what ReSetting draws: the X axis moves up with it
        [Fact]
        public void FixedMinimumMovesTheXAxis()
        {
            Chart c = NewChart(Series("a", LineData));
            c.AxisYPrimary_AutoMin = false;
            c.AxisYPrimary_Minimum = 20;
            // The picture rebuilt by the setter must match a later full ReSetting pixel for pixel.
            using (Bitmap set = Render(c))
            {
                c.ReSetting();
                using (Bitmap again = Render(c)) Assert.Equal(0, Diff(set, again));
            }
        }

        // ScaleChange rescales the picture and re-chooses the units; a clone is drawn alike and changes on its own
        [Fact]
        public void ScaleChangeRescalesAndCloneIsIndependent()
        {
            Chart c = NewChart(Series("a", LineData));
            double sx = c.GetScaleX(), sy = c.GetScaleY(), unit = c.AxisXPrimary_MajorUint;
            c.ScaleChange(2 * sx, 2 * sy);
            Assert.Equal(2 * sx, c.GetScaleX());
            // Doubling the scale must bring a finer major unit that is still at least 55 pixels
            // apart.
            Assert.True(c.AxisXPrimary_MajorUint < unit && c.AxisXPrimary_MajorUint * c.GetScaleX() >= 55);
            AssertNiceAxis(c.AxisXPrimary_Minimum, c.AxisXPrimary_Maximum, c.AxisXPrimary_MajorUint, 0, 4);
            using (Bitmap bmp = Render(c))
            {
                Rectangle plot = Bounds(bmp, Color.LightGray);
                // The plot width follows the new scale within 3 pixels.
                Assert.InRange(plot.Width - (c.AxisXPrimary_Maximum - c.AxisXPrimary_Minimum) * 2 * sx, -3, 3);
                // (3.5, 62.5) is the midpoint of the segment from (3,70) to (4,55).
                Assert.True(InkAt(bmp, Navy, Px(c, 3, 70)) && InkAt(bmp, Navy, Px(c, 3.5, 62.5), 1));
            }

            Chart clone = c.Clone();
            using (Bitmap original = Render(c))
            {
                using (Bitmap copy = Render(clone)) Assert.Equal(0, Diff(original, copy));
                clone.CheckRenew = true;
                clone.Clear();
                clone.PlotArea_AreaColor = Color.Yellow;
                // Clearing and recolouring the clone must leave the original's picture unchanged,
                // as the next render checks.
                using (Bitmap copy = Render(clone)) Assert.True(Count(copy, Navy) == 0 && Count(copy, Color.Yellow) > 1000);
                c.ReSetting();
                using (Bitmap again = Render(c)) Assert.Equal(0, Diff(original, again));
            }
        }

        // the three metafile exports run on a copy (libgdiplus writes no EMF content); too small a size writes nothing
        [Fact]
        public void ExportsEnhancedMetafileThreeWaysLeavingTheChartAlone()
        {
            Chart c = NewChart(Series("a", LineData));
            double sx = c.GetScaleX();
            // A fresh folder named with a GUID; it is deleted with its contents in the finally
            // block.
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "charttests-" + Guid.NewGuid().ToString("N"))).FullName;
            Func<string, string> file = name => Path.Combine(dir, name + ".emf");
            try
            {
                using (Bitmap before = Render(c))
                {
                    c.ConvertToEnhancedMetaFile(file("a"));
                    // Doubles pick the scale overload; the ints on the next line pick the size
                    // overload.
                    c.ConvertToEnhancedMetaFile(file("b"), 2.0, 2.0);
                    c.ConvertToEnhancedMetaFile(file("c"), 600, 400);
                    c.ConvertToEnhancedMetaFile(file("d"), 5, 5);        // smaller than the margins
                    c.ConvertToEnhancedMetaFile(file("e"), -1.0, -1.0);  // negative scale: empty size
                    Assert.True(File.Exists(file("a")) && File.Exists(file("b")) && File.Exists(file("c")));
                    Assert.False(File.Exists(file("d")) || File.Exists(file("e")));
                    // Exporting must not change the chart's scale or its picture.
                    Assert.Equal(sx, c.GetScaleX());
                    using (Bitmap after = Render(c)) Assert.Equal(0, Diff(before, after));
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        // error paths: unknown removals change nothing, an empty series keeps sane axes, an empty size parks the scale at 0
        [Fact]
        public void UnknownRemovalsEmptySeriesAndEmptySizesAreHarmless()
        {
            Chart c = NewChart(Series("a", LineData));
            using (Bitmap before = Render(c))
            {
                // A new series with the same name and data is not the one added, so removing it
                // changes nothing.
                c.Remove(Series("a", LineData));
                c.Remove("nobody");
                c.RemoveAssist(new ChartAssistData());
                using (Bitmap after = Render(c)) Assert.Equal(0, Diff(before, after));

                // A zero width sets both scales to 0, and so does a negative size with
                // AutoScale_Iso.
                c.SizeChange(new Size(0, 100));
                Assert.Equal(0, c.GetScaleX() + c.GetScaleY());
                Fit(c, 400, 300);
                c.SizeChange(new Size(-5, -5), ScaleType.AutoScale_Iso);
                Assert.Equal(0, c.GetScaleX() + c.GetScaleY());
                // Re-fitting to the same size restores the original picture exactly.
                Fit(c, 400, 300);
                using (Bitmap after = Render(c)) Assert.Equal(0, Diff(before, after));
            }

            Chart empty = NewChart(new DataSeries());
            // With no data the automatic axes must still contain 0 in whole 1-2-5 steps.
            AssertNiceAxis(empty.AxisXPrimary_Minimum, empty.AxisXPrimary_Maximum, empty.AxisXPrimary_MajorUint, 0, 0);
            AssertNiceAxis(empty.AxisYPrimary_Minimum, empty.AxisYPrimary_Maximum, empty.AxisYPrimary_MajorUint, 0, 0);
            // The plot area is still drawn for an empty series.
            using (Bitmap bmp = Render(empty)) Assert.True(Count(bmp, Color.LightGray) > 10000);
        }
    }
}
