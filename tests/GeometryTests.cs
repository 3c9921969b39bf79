/*
 * Unit tests for the geometry and chart-utility types. Arcs are built from a bulge or from three
 * points, polylines and paths are moved, rotated, scaled and mirrored, point lists give a hull and
 * an area, and lines and rectangles report distances and bounds. Label text, dash patterns and
 * default styles are checked last. Each fact builds its own values with no shared state and
 * compares them with hand-worked expectations, to 1e-9 or nine decimal places.
 */
using System;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;
using Xunit;

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    public class GeometryTests
    {
        /// <summary>
        /// Absolute tolerance applied to each coordinate on its own.
        /// </summary>
        const double Tol = 1e-9;

        /// <summary>
        /// Checks x and y separately, so the accepted region is a square of half-width tol around
        /// the expected point, not a circle.
        /// </summary>
        static void Near(Point2D expected, Point2D actual, double tol = Tol)
        {
            Assert.InRange(actual.x, expected.x - tol, expected.x + tol);
            Assert.InRange(actual.y, expected.y - tol, expected.y + tol);
        }

        // an arc from start, end and bulge, and from three points
        [Fact]
        public void ArcFromBulgeAndFromThreePoints()
        {
            // a CCW half circle from (1,0) to (-1,0) bulges by its radius
            Arc2D half = new Arc2D(new Point2D(1, 0), new Point2D(-1, 0), 1.0);
            // A bulge of 1 on the chord from (1,0) to (-1,0), which has length 2, gives radius 1
            // with the centre at the chord midpoint.
            Near(new Point2D(0, 0), half.Center);
            Assert.Equal(1.0, half.Radius, 9);
            Assert.Equal(Math.PI, half.SweepAng, 9);
            Assert.Equal(1.0, half.Bulge, 9);

            // the same chord bulging the other way runs clockwise
            Arc2D cw = new Arc2D(new Point2D(1, 0), new Point2D(-1, 0), -1.0);
            Assert.Equal(-Math.PI, cw.SweepAng, 9);
            // A negative bulge only reverses the direction: the end point stays (-1,0).
            Near(new Point2D(-1, 0), cw.EndPoint);

            // three points on the circle of centre (2,3), radius 5, through (2,8)
            Arc2D three = new Arc2D(new Point2D(7, 3), new Point2D(2, 8), new Point2D(-3, 3));
            // The arguments are start, a point passed through, then end; all three lie 5 from
            // (2,3).
            Near(new Point2D(2, 3), three.Center);
            Assert.Equal(5.0, three.Radius, 9);
            Assert.Equal(Math.PI, three.SweepAng, 9);
            Rect2D bound = three.GetBoundRect;
            // The bounds cover only the upper half arc, so the bottom is 3 (the end points), not
            // -2 (the full circle).
            Assert.Equal(8.0, bound.Top, 9);
            Assert.Equal(3.0, bound.Bottom, 9);
            Assert.Equal(-3.0, bound.Left, 9);
            Assert.Equal(7.0, bound.Right, 9);

            // the major arc through a point below the chord sweeps clockwise over three quarters
            Arc2D major = new Arc2D(new Point2D(1, 0), new Point2D(0, -1), new Point2D(0, 1));
            // Going from (1,0) through (0,-1) to (0,1) passes angles 0, -PI/2 and -3PI/2, so the
            // sweep is -1.5PI.
            Assert.Equal(-1.5 * Math.PI, major.SweepAng, 9);

            // bulge round trip and mirroring
            Arc2D arc = new Arc2D(new Point2D(1, 1), 2.0, 0.3, 2.0);
            // Rebuilding from the end points and bulge must recover the same centre and sweep.
            Arc2D again = new Arc2D(arc.SttPoint, arc.EndPoint, arc.Bulge);
            Near(arc.Center, again.Center);
            Assert.Equal(arc.SweepAng, again.SweepAng, 9);
            arc.Mirror(new Line2D(new Point2D(0, 0), new Point2D(0, 1)));
            // Mirroring about the y axis, the line through (0,0) and (0,1), sends the centre (1,1)
            // to (-1,1).
            Near(new Point2D(-1, 1), arc.Center);
        }

        // polylines with straight and bulged vertices, and paths
        [Fact]
        public void PolylineWithArcsAndPathlineTransform()
        {
            Polyline pl = new Polyline();
            pl.AddVertex(new Point2D(0, 0));
            pl.AddVertex(new Point2D(4, 0));
            pl.AddVertex(new Point2D(4, 4), 2.0);   // CCW half circle of radius 2
            // The value given with a vertex shapes the segment that ends at it, so segment 1 is
            // straight and segment 2 is the arc.
            Assert.True(pl.IsLine(1));
            Assert.True(pl.IsArc(2));
            // Length is 4 for the straight part plus half of 2PI times 2 for the half circle.
            Assert.Equal(4 + 2 * Math.PI, pl.GetLength(), 9);
            Assert.Equal(2.0, pl.GetRadius(2), 9);
            Near(new Point2D(4, 2), pl.GetArc(2).Center);
            // Running counterclockwise from (4,0) to (4,4), the half circle bulges right of x = 4,
            // reaching x = 6.
            Assert.Equal(6.0, pl.GetBoundRect.Right, 9);
            // Asking for an arc on a straight segment throws; Assert.Throws needs exactly
            // Exception.
            Assert.Throws<Exception>(() => pl.GetArc(1));

            pl.SetRadius(2, -2.0, true);
            // For this half circle the stored bulge reads back as the signed radius that was set.
            Assert.Equal(-2.0, pl.GetBulge(2), 9);

            Polyline copy = pl.Clone();
            copy.Move(new Vector2D(1, 1));
            copy.Rotate(new Point2D(1, 1), new Vector2D(0, 1));
            // A move by (1,1) takes (4,0) to (5,1). Rotating a quarter turn about (1,1) takes the
            // offset (4,0) to (0,4), giving (1,5).
            Near(new Point2D(1, 5), copy.GetPoint(1));
            // The original is unchanged, so the clone does not share vertices with it.
            Near(new Point2D(4, 0), pl.GetPoint(1));

            copy.Scale(2);
            Assert.Equal(2 * pl.GetLength(), copy.GetLength(), 9);
            copy.Mirror(new Line2D(new Point2D(0, 0), new Point2D(1, 0)));
            // Scaling by 2 about the origin gives (2,10), and mirroring in the x axis gives
            // (2,-10).
            Near(new Point2D(2, -10), copy.GetPoint(1));
            // The bulge goes from -2 to -4 under scaling, then mirroring flips its sign to 4.
            Assert.Equal(4.0, copy.GetBulge(2), 9);

            pl.Close(1.0);
            Assert.True(pl.IsClosed);
            // Closing stores the closing segment's value on vertex 0, which makes that segment an
            // arc.
            Assert.True(pl.IsArc(0));

            Pathline path = new Pathline();
            path.AddPathLine(new Point2D[] { new Point2D(0, 0), new Point2D(2, 0), new Point2D(2, 2) }, false);
            path.Rotate(new Point2D(0, 0), new Vector2D(0, 1));
            path.Scale(2);
            path.Move(new Vector2D(1, 0));
            // (2,2) rotates to (-2,2), scales to (-4,4), then moves to (-3,4).
            Near(new Point2D(-3, 4), path.GetPoint(2));
            path.Mirror(new Line2D(new Point2D(0, 0), new Point2D(0, 1)));
            Near(new Point2D(3, 4), path.GetPoint(2));
        }

        // polygon area and the outer points (hull)
        [Fact]
        public void PolygonAreaAndHull()
        {
            Point2DList square = new Point2DList();
            square.Add(new Point2D(0, 0));
            square.Add(new Point2D(4, 0));
            square.Add(new Point2D(4, 4));
            square.Add(new Point2D(2, 1));   // inside the hull
            square.Add(new Point2D(0, 4));

            Point2DList hull = square.GetPolygonIncludePointList();
            // The interior point (2,1) is dropped, leaving the four corners of a 4 x 4 square with
            // area 16.
            Assert.Equal(4, hull.Count);
            Assert.DoesNotContain(new Point2D(2, 1), hull.ToArray());
            Assert.Equal(16.0, hull.GetAreaOfClosedPolygon(), 9);

            Point2DList copy = hull.Clone();                    // a copy of its own: changing it leaves the hull alone
            copy[0] = new Point2D(9, 9);
            copy.Add(new Point2D(1, 1));
            Assert.Equal(16.0, hull.GetAreaOfClosedPolygon(), 9);
            Assert.Equal(4, hull.Count);

            Point2DList outer = GeometryUtil.GetOutPointList(square);
            Assert.Equal(4, outer.Count);
            Assert.Equal(16.0, GeometryUtil.GetArea(outer), 9);
            // A null list gives area 0 instead of throwing.
            Assert.Equal(0.0, GeometryUtil.GetArea(null));
        }

        // lines and rectangles
        [Fact]
        public void LineDistancesAndRectangleBounds()
        {
            Line2D line = new Line2D(new Point2D(0, 1), new Point2D(4, 1));
            Assert.Equal(2.0, line.GetDistance(new Point2D(3, 3)), 9);
            // (3,3) and (3,-1) are both 2 from y = 1 on opposite sides, so their signed distances
            // are negatives of each other.
            Assert.Equal(-line.GetDisSign(new Point2D(3, 3)), line.GetDisSign(new Point2D(3, -1)), 9);
            Near(new Point2D(3, 1), line.GetNormalPos(new Point2D(3, 3)));
            Assert.Equal(0.0, line.GetDistance(line.GetOnePos), 9);
            // An offset of 1 moves this rightward-running line to y = 2, onto its left side.
            Assert.Equal(0.0, line.GetOffset(1).GetDistance(new Point2D(7, 2)), 9);
            // Moving by (5,-1) carries the line to y = 0, which passes through the origin.
            Assert.Equal(0.0, line.GetMove(new Vector2D(5, -1)).GetDistance(new Point2D(0, 0)), 9);

            Rect2D rect = new Rect2D(new Point2D(3, 0), new Point2D(1, 2));
            rect.Normalize();
            // Normalize orders the corners so Left holds the smaller x and Top the larger y.
            Assert.Equal(1.0, rect.Left);
            Assert.Equal(2.0, rect.Top);
            // Adding the point grows the box to x 1..5 and y -1..2, giving width 4, height 3 and
            // centre (3,0.5).
            rect |= new Point2D(5, -1);
            Assert.Equal(4.0, rect.Width);
            Assert.Equal(3.0, rect.Height);
            Near(new Point2D(3, 0.5), rect.GetCenter());
            Point2D[] corners = rect.GetRectVertex();
            // Corner 0 is top-left and corner 2 is the opposite, bottom-right corner.
            Near(new Point2D(1, 2), corners[0]);
            Near(new Point2D(5, -1), corners[2]);
        }

        // number labels, line patterns and the default series styles
        [Fact]
        public void LabelsPatternsAndDefaults()
        {
            // The expected text comes from string.Format under the same culture, so the test does
            // not depend on the decimal separator.
            Assert.Equal(string.Format("{0:0.00E+00}", 12345.0), DoubleToString.ScientificExpression(12345.0, 2));
            Assert.Equal(string.Format("{0:0E+00}", 12.6), DoubleToString.ScientificExpression(12.6, 0));
            Assert.Equal(string.Format("{0:0.000}", 3.14159), DoubleToString.NumberExpression(3.14159, 3));
            // A digit count of -1 gives no decimals, as the format "0" does.
            Assert.Equal(string.Format("{0:0}", 2.6), DoubleToString.NumberExpression(2.6, -1));

            Assert.Equal(new float[] { 4, 2 }, LineType.GetPattern(LType.Dashed, 1));
            Assert.Equal(new float[] { 40, 4, 4, 4 }, LineType.GetPattern(LType.Center, 2));
            // A continuous line has a null pattern, not an empty array.
            Assert.Null(LineType.GetPattern(LType.Continuous, 2));

            // Index 31 yields the same default colour as index 1.
            Assert.Equal(ColorUtil.Default(1), ColorUtil.Default(31));
            Assert.Equal(MarkerStyle.Circle, MarkerUtil.Default(5));
        }
    }
}
