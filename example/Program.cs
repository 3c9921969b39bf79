/*
 * Builds a window with two tabs: a drawing control showing a plane of sample shapes, framed by two
 * rulers, and a chart control with two data series and an assist line. The constructor lays out
 * the controls, passes the plane from CreatePlane to the drawing control and fills the chart. When
 * the form loads, the plane is fitted and drawn, and FollowRulers copies the view's corner point
 * and scale into both rulers. FollowRulers runs again on every RaiseAnyEvent from the drawing
 * control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw;
using NORBEVIA.CDS.PlaneDraw.ChartData;

namespace NORBEVIA.CDS.Example
{
    /// <summary>
    /// The host's part: a form with a PlaneDrawControl showing a plane of shapes and two rulers kept in step with it,
    /// and on a second tab a ChartDrawControl showing a chart.
    /// </summary>
    public class ExampleForm : Form
    {
        public readonly PlaneDrawControl planeControl = new PlaneDrawControl();
        public readonly RulerControl horizontalRuler = new RulerControl();
        public readonly RulerControl verticalRuler = new RulerControl();
        public readonly ChartDrawControl chartControl = new ChartDrawControl();

        public ExampleForm()
        {
            Text = "NORBEVIA.CDS.PlaneDraw example";
            ClientSize = new Size(640, 480);

            verticalRuler.Direction = RulerDirection.Vertical;
            verticalRuler.Width = 24;
            verticalRuler.Dock = DockStyle.Left;
            // One chained assignment makes the horizontal ruler fill its row and makes the plane
            // and chart controls fill their tab pages.
            horizontalRuler.Dock = planeControl.Dock = chartControl.Dock = DockStyle.Fill;
            Panel rulerRow = new Panel();      // the horizontal ruler starts where the plane does, right of the vertical one
            rulerRow.Height = 24;
            rulerRow.Dock = DockStyle.Top;
            // The 24-pixel left padding equals the vertical ruler's width set above; change the
            // two together or the horizontal ruler will sit offset from the plane.
            rulerRow.Padding = new Padding(24, 0, 0, 0);
            rulerRow.Controls.Add(horizontalRuler);

            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            tabs.TabPages.Add("Plane");
            tabs.TabPages.Add("Chart");
            // Order matters: WinForms docks from the last control in the collection to the first,
            // so the ruler row takes the full top strip, the vertical ruler takes the left edge of
            // what remains, and the plane fills the rest.
            tabs.TabPages[0].Controls.AddRange(new Control[] { planeControl, verticalRuler, rulerRow });
            tabs.TabPages[1].Controls.Add(chartControl);
            Controls.Add(tabs);

            planeControl.AutoScaleMargin = new System.Drawing.Printing.Margins(20, 20, 20, 20);
            planeControl.RaiseAnyEvent += (sender, e) => FollowRulers();
            planeControl.SetPlane(CreatePlane());
            // Draw comes before FollowRulers so the rulers read the corner and scale of the fitted
            // view, not the view as it was before fitting.
            Load += (sender, e) => { planeControl.SetFit(); planeControl.Draw(); FollowRulers(); };   // fit once, then the wheel zooms
            AddChartData();
        }

        static Plane CreatePlane()
        {
            Plane plane = new Plane(ViewSpaceMode.WorkSpace, SelectedType.ColorChangeAndBoundLine, new Rect2D(0, 200, 300, 0),
                new Rect2D(0, 200, 300, 0), new Margin(0, 0, 0, 0), XDirection.Right, YDirection.Up, 2.0, false);
            BaseFontFormat font = new BaseFontFormat("Arial", 12, FontStyle.Regular, new StringFormat());

            plane.AddDrawingItem(new LineDraw(new Point2D(10, 10), new Point2D(120, 60)));
            plane.AddDrawingItem(new ArcDraw(new Point2D(200, 40), 30, 0, 180));
            CircleDraw circle = new CircleDraw(new Point2D(60, 140), 35);
            circle.Fill(Color.LightBlue);
            plane.AddDrawingItem(circle);
            RectangleDraw rectangle = new RectangleDraw(new Point2D(150, 170), 80, 50);
            rectangle.Fill(Color.LightGreen);
            plane.AddDrawingItem(rectangle);
            plane.AddDrawingItem(new TextDraw("PlaneDraw", new Point2D(150, 95), 0, font));
            plane.AddDrawingItem(new MarkerDraw(new Point2D(260, 150), 8, MarkerStyle.Diamond));
            plane.AddDrawingItem(new DimAlignedDraw(new Point2D(10, 10), new Point2D(120, 10), new Point2D(60, -5)));

            // The line and circle go into the group first, and the group then enters the plane as
            // a single drawing item.
            GroupDraw group = new GroupDraw();
            group.Add(new LineDraw(new Point2D(240, 80), new Point2D(290, 80)));
            group.Add(new CircleDraw(new Point2D(265, 80), 10));
            plane.AddDrawingItem(group);
            return plane;
        }

        /// <summary>Two series, one on the secondary axes, and an assist line.</summary>
        void AddChartData()
        {
            DataSeries lines = new DataSeries();
            lines.name = "lines";
            lines.SetValue(new double[,] { { 0, 10 }, { 1, 40 }, { 2, 25 }, { 3, 70 }, { 4, 55 } });
            chartControl.Add(lines);

            DataSeries curves = new DataSeries();
            curves.name = "curves (secondary)";
            curves.chartType = ChartType.XY_Scatter_Curves;
            // Its y values (0.2 to 0.9) are small beside the first series' 10 to 70, which would
            // flatten its curve on a shared scale.
            curves.useXAxis = curves.useYAxis = UseAxis.Secondary;
            curves.SetValue(new double[,] { { 0, 0.2 }, { 10, 0.9 }, { 20, 0.4 }, { 30, 0.8 } });
            chartControl.Add(curves);

            ChartAssistData limit = new ChartAssistData();
            limit.name = "limit";
            limit.assistType = ChartAssistType.YValueLine;
            limit.SetValue(0, 60);
            chartControl.AddAssist(limit);
        }

        /// <summary>Keeps the rulers in step with the drawing: the world point at the control's corner, and the scale.</summary>
        public void FollowRulers()
        {
            Point2D corner = planeControl.GetDrawPoint2D(0, 0);
            horizontalRuler.SetRuler(corner.x, planeControl.GetScale(), SignalDirection.Right);
            // Screen y grows downward while the plane's y grows upward when YDirection is Up, so
            // in that case the vertical ruler counts in reverse.
            verticalRuler.SetRuler(corner.y, planeControl.GetScale(),
                planeControl.GetYDirection() == YDirection.Up ? SignalDirection.Reverse : SignalDirection.Right);
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment; Application.Run then
        /// shows the form and blocks until it closes.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new ExampleForm());
        }
    }
}
