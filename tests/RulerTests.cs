using System.Drawing;
using NORBEVIA.CDS.BaseData;
using Xunit;
using static NORBEVIA.CDS.PlaneDraw.Tests.Pictures;

namespace NORBEVIA.CDS.PlaneDraw.Tests
{
    public class RulerTests
    {
        // ticks and values, horizontal and vertical, on a 1-2-5 spacing for the scale
        [Fact]
        public void RulerPaintsTicksAndValuesForScale()
        {
            RulerControl ruler = new RulerControl();
            // A horizontal ruler; only the vertical one below sets Direction.
            ruler.Size = new Size(300, 24);

            // scale 1: 100 units are 100 px, halved once to 50 units (>= 50 px apart)
            ruler.SetRuler(0, 1.0, SignalDirection.Right);
            using (Bitmap bmp = Paint(ruler))
            {
                Assert.True(Dark(bmp.GetPixel(50, 4)));      // major tick at 50
                Assert.True(Dark(bmp.GetPixel(60, 1)));      // minor tick a fifth further
                Assert.False(Dark(bmp.GetPixel(55, 4)));
                Assert.True(InkIn(bmp, new Rectangle(40, 7, 20, 14)));   // the value "50"
                Assert.False(InkIn(bmp, new Rectangle(20, 7, 10, 14)));
            }

            // scale 0.3: 1-2-5 steps up to 200 units, 60 px apart
            ruler.SetRuler(0, 0.3, SignalDirection.Right);
            using (Bitmap bmp = Paint(ruler))
            {
                // A 100-unit step would be only 30 px apart, under 50 px, so the next 1-2-5 step
                // of 200 is used and nothing lands at 50 px.
                Assert.True(Dark(bmp.GetPixel(60, 4)));
                Assert.True(Dark(bmp.GetPixel(120, 4)));
                Assert.False(Dark(bmp.GetPixel(50, 4)));
            }

            // back at scale 1 it paints as a new ruler set to (0, 1, Right), its own starting values
            ruler.SetRuler(0, 1.0, SignalDirection.Right);
            RulerControl fresh = new RulerControl();
            fresh.Size = ruler.Size;
            fresh.SetRuler(0, 1.0, SignalDirection.Right);
            using (Bitmap a = Paint(ruler))
            using (Bitmap b = Paint(fresh))
                Assert.Equal(0, Diff(a, b));

            RulerControl vertical = new RulerControl();
            vertical.Direction = RulerDirection.Vertical;
            vertical.Size = new Size(24, 300);
            vertical.SetRuler(0, 1.0, SignalDirection.Reverse);
            using (Bitmap bmp = Paint(vertical))
            {
                Assert.True(Dark(bmp.GetPixel(4, 50)));
                Assert.False(Dark(bmp.GetPixel(4, 55)));
                Assert.True(InkIn(bmp, new Rectangle(7, 40, 14, 20)));
            }
        }
    }
}
