/*
 * A WinForms ruler that draws tick marks and numeric labels for a scrolled, zoomed axis, either
 * along the top edge or down the left edge. Callers push the axis value at pixel 0 and the
 * pixels-per-unit scale through SetRuler, which calls ReSetting to pick a 1-2-5 tick step and the
 * first tick's value and pixel offset. The Paint handler then reads those fields to draw, in
 * order, the border and baseline, the ticks and the labels.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// RulerControl에 대한 요약 설명입니다.
    /// </summary>
    public class RulerControl : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Direction only affects painting, so a change shows at the next repaint; nothing
        /// recomputes here.
        /// </summary>
        private RulerDirection direction;
        /// <summary>
        /// Smallest pixel gap allowed between major ticks; ReSetting picks the finest 1-2-5 step
        /// whose gap is at least this.
        /// </summary>
        private double minDrawSpace = 50.0;//최소간격
        /// <summary>
        /// Axis value that falls at pixel 0 of the control.
        /// </summary>
        double location;
        /// <summary>
        /// Pixels per axis unit; ReSetting does nothing while this is zero or negative.
        /// </summary>
        double scale;
        private SignalDirection signalDirection;
        /// <summary>
        /// Position in the 1-2-5 cycle, used to choose the factor (2 or 2.5) for the next step
        /// change.
        /// </summary>
        private SpaceUnitMode unitMode;
        /// <summary>
        /// Value shown at the first drawn tick, which sits at or just before the leading edge.
        /// </summary>
        private double startValue;
        /// <summary>
        /// Axis-unit distance between major ticks.
        /// </summary>
        private double spaceValue;
        /// <summary>
        /// Pixel offset of the first major tick, in the range [-space, 0).
        /// </summary>
        private double startCor;
        /// <summary>
        /// Pixel distance between major ticks, spaceValue * scale.
        /// </summary>
        private double space;
        /// <summary>
        /// Size seen at the last SetRuler call, so a resize alone can trigger a repaint.
        /// </summary>
        private Size beforeSize;


        public RulerControl()
        {
            // 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
            InitializeComponent();

            // Painting only in WM_PAINT with double buffering keeps the ruler from flickering
            // while it is scrolled.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            beforeSize = this.Size;

            direction = RulerDirection.Horizontal;
            signalDirection = SignalDirection.Right;
            scale = 1;
            startValue = -200;
            spaceValue = 100;
            unitMode = SpaceUnitMode.Unit1;
            startCor = 0;
            space = 50;
            // With the defaults (location 0, scale 1) ReSetting halves the step from 100 to 50 and
            // sets startValue -50, startCor -50, so the -200 above is replaced.
            ReSetting();
        }

        #region 구성 요소 디자이너에서 생성한 코드 
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "RulerControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RulerControl_Paint);

        }
        #endregion

        public RulerDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public SignalDirection AxisDirection
        {
            get { return signalDirection; }
            set { signalDirection = value; }
        }
        
        public void SetRuler(double Location, double Scale, SignalDirection Axis_Direction)
        {
            // Exact comparison: with the same inputs the cached step and offsets still hold, and
            // only a size change needs a repaint, because the tick count depends on the client
            // size.
            if (location == Location && scale == Scale && signalDirection == Axis_Direction)
            {
                if (beforeSize != this.Size)
                {
                    beforeSize = this.Size;
                    this.Invalidate();
                }
            }
            else
            {
                location = Location;
                scale = Scale;
                signalDirection = Axis_Direction;
                Draw();
            }
        }

        private void ReSetting()
        {
            if (scale <= 0)
                return;

            double width, unit;

            // Moves one step per pass through the 1-2-5 sequence until the step stops changing;
            // the 100-pass cap bounds extreme scales.
            for (int Count = 0; Count < 100; Count++)
            {
                unit = spaceValue;
                width = spaceValue * scale;

                // Gap too small: grow the step (x2 to a 2, x2.5 to a 5, x2 to a 1) and check
                // again.
                if (width < minDrawSpace)
                {
                    switch (unitMode)
                    {
                        case SpaceUnitMode.Unit1:
                            spaceValue *= 2;
                            unitMode = SpaceUnitMode.Unit2;
                            break;
                        case SpaceUnitMode.Unit2:
                            spaceValue *= 2.5;
                            unitMode = SpaceUnitMode.Unit5;
                            break;
                        case SpaceUnitMode.Unit5:
                            spaceValue *= 2;
                            unitMode = SpaceUnitMode.Unit1;
                            break;
                    }
                }
                else
                {
                    // Steps at or below 0.05 are never made finer.
                    if (spaceValue > 0.05)//최소unit
                    {
                        switch (unitMode)
                        {
                            case SpaceUnitMode.Unit1:
                                // Shrink only if the smaller step still keeps the gap at least
                                // minDrawSpace. Example, scale 1: 100 (Unit1) gives 100/2 = 50 ≥
                                // 50, so the step becomes 50; then 50/2.5 = 20 < 50, so it stays.
                                if (width / 2 >= minDrawSpace)
                                {
                                    spaceValue /= 2.0;
                                    unitMode = SpaceUnitMode.Unit5;
                                }
                                break;
                            case SpaceUnitMode.Unit2:
                                if (width / 2 >= minDrawSpace)
                                {
                                    spaceValue /= 2.0;
                                    unitMode = SpaceUnitMode.Unit1;
                                }
                                break;
                            case SpaceUnitMode.Unit5:
                                if (width / 2.5 >= minDrawSpace)
                                {
                                    spaceValue /= 2.5;
                                    unitMode = SpaceUnitMode.Unit2;
                                }
                                break;
                        }
                    }
                }

                if (unit == spaceValue)
                {
                    break;
                }
            }

            int iStartValue;
            // Values grow to the right: startValue is the last multiple of the step strictly below
            // location. Example, location 120, step 50: Ceiling(2.4) = 3, startValue 100, startCor
            // -20. For location 100 it gives 50 and -50, so a label straddling the edge is still
            // drawn.
            if (signalDirection == SignalDirection.Right)
            {
                iStartValue = (int)Math.Ceiling(location / spaceValue);
                startValue = spaceValue * (iStartValue - 1);
                startCor = (startValue - location) * scale;
            }
            else
            {
                // Values fall along the axis: startValue is the first multiple above location.
                // Example, location 120, step 50: Floor(2.4) = 2, startValue 150, startCor -30.
                iStartValue = (int)Math.Floor(location / spaceValue);
                startValue = spaceValue * (iStartValue + 1);
                startCor = (location - startValue) * scale;
            }

            space = spaceValue * scale;
        }

        private void Draw()
        {
            ReSetting();

            this.Invalidate();
        }

        private void RulerControl_Paint(object sender, PaintEventArgs e)
        {
            RulerBoundDraw(e.Graphics);
            RulerGraduateDraw(e.Graphics);
            RulerValueDraw(e.Graphics);
        }

        private void RulerBoundDraw(Graphics g)
        {
            Rectangle rectangle = this.ClientRectangle;
            // Width and height are reduced by 1 so the right and bottom edges land inside the
            // client area.
            g.DrawRectangle(Pens.Black, rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1);
            
            if (direction == RulerDirection.Horizontal)
            {
                // Baseline 5 pixels in from the edge; major ticks run from the edge to this line.
                g.DrawLine(Pens.Black, rectangle.X, rectangle.Y + 5, rectangle.Width - 1, rectangle.Y + 5);
            }
            else
            {
                g.DrawLine(Pens.Black, rectangle.X + 5, rectangle.Y, rectangle.X + 5, rectangle.Height - 1);
            }
        }

        private void RulerGraduateDraw(Graphics g)
        {
            
            if (space <= 0)
                return;

            Pen pen = new Pen(Color.Black);

            Rectangle rectangle = this.ClientRectangle;

            int num;

            if (direction == RulerDirection.Horizontal)
            {
                // Adding 2 covers the tick before the edge (startCor is negative) and a partial
                // one past the far end.
                num = (int)(rectangle.Width / space) + 2;

                // A tiny pixel step would give huge counts; nothing is drawn then.
                if (num > 1000)
                {
                    pen.Dispose();
                    return;
                }

                for (int i = 0; i < num; i++)
                {
                    double cor = startCor + space * i;

                    g.DrawLine(pen, (int)cor, 0, (int)cor, 5);

                    // Four minor ticks, 2 pixels long, split each major gap into fifths.
                    for (int j = 1; j < 5; j++)
                    {
                        int x = (int)(cor + space / 5 * j);

                        g.DrawLine(pen, x, 0, x, 2);
                    }
                }
            }
            else
            {
                num = (int)(rectangle.Height / space) + 2;

                if (num > 1000)
                {
                    pen.Dispose();
                    return;
                }

                for (int i = 0; i < num; i++)
                {
                    double cor = startCor + space * i;

                    g.DrawLine(pen, 0, (int)cor, 5, (int)cor);

                    for (int j = 1; j < 5; j++)
                    {
                        int y = (int)(cor + space / 5 * j);

                        g.DrawLine(pen, 0, y, 2, y);
                    }
                }
            }

            pen.Dispose();
        }

        private void RulerValueDraw(Graphics g)
        {
            if (space <= 0)
                return;

            Font font = new Font("Arial", 8);
            Rectangle rectangle = this.ClientRectangle;

            int num;
            double spaceCor, firstCor, corValue;

            // For a vertical ruler the text is drawn rotated -90°, so a point (x, y) lands at
            // device (y, -x). Negating the offset and step puts labels at device y = startCor +
            // space*i, and the y of 5 used below becomes 5 pixels from the left edge. Text then
            // reads bottom to top.
            if (direction == RulerDirection.Vertical)
            {
                num = (int)(rectangle.Height / space) + 2;

                g.TranslateTransform(0, 0);
                g.RotateTransform(-90);

                spaceCor = -space;

                firstCor = -startCor;
            }
            else
            {
                num = (int)(rectangle.Width / space) + 2;

                spaceCor = space;

                firstCor = startCor;
            }

            if (num > 1000)
            {
                font.Dispose();

                return;
            }

            SizeF stringSize;
            string drawString;

            double value = 0;

            for (int i = 0; i < num; i++)
            {
                corValue = firstCor + spaceCor * i;

                // The label value moves in the same direction as the axis, one step per tick from
                // startValue.
                if (signalDirection == SignalDirection.Right)
                    value = this.startValue + (i * spaceValue);
                else
                    value = this.startValue - (i * spaceValue);

                // Repeated addition can leave tiny residues such as 1E-17 where zero is meant;
                // those are shown as "0".
                if (Math.Abs(value) < 1E-15)
                    drawString = "0";
                else if (spaceValue > 10000000.0 || spaceValue < 0.00000001)
                    drawString = string.Format("{0:0.0E+00}", value);
                else
                    drawString = string.Format("{0}", value);

                stringSize = g.MeasureString(drawString, font);

                // Subtracting half the measured width centres each label on its tick, just past
                // the 5-pixel baseline.
                g.DrawString(drawString, font, Brushes.Black, (int)(corValue - stringSize.Width / 2.0f), 5);
            }

            if (direction == RulerDirection.Vertical)
            {
                // Undoes the rotation so that later drawing on this Graphics is upright again.
                g.RotateTransform(90);
                g.TranslateTransform(0, 0);
            }

            font.Dispose();
        }
    }
}
