/*
 * Builds a dimension that shows the distance between two points as arrows plus a text label, made
 * of two `ArrowLineDraw` children and one `TextDraw` child. `ReSetting` rebuilds all children from
 * the two points, and `SetDimensionFormat` in the base calls it after each format change. The
 * layout depends on how the distance compares with the measured text width and twice the arrow
 * width.
 */
namespace NORBEVIA.CDS.PlaneDraw {
    using System;
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    //===============================
    // DimThicknessLogic 그래픽
    //===============================

    public class DimThicknessDraw : DimensionBaseDraw {
        private Point2D def1Point;            // 객체 시작점 1
        private Point2D def2Point;            // 객체 시작점 2 
        private ArrowLineDraw arrowLine1;
        private ArrowLineDraw arrowLine2;
        private TextDraw dimensionText;

        public DimThicknessDraw() { }

        public DimThicknessDraw(Point2D Def1Point, Point2D Def2Point) {
            def1Point = Def1Point;
            def2Point = Def2Point;
            ReSetting();
        }

        public DimThicknessDraw(Point2D Def1Point, Point2D Def2Point, string text) {
            def1Point = Def1Point;
            def2Point = Def2Point;
            inText = text;
            ReSetting();
        }

        /// <summary>
        /// Clears and rebuilds all children. Coincident points leave the group empty.
        /// </summary>
        protected override void ReSetting () {
            Clear();
            if (def1Point == def2Point) return;
            
            Point2D arrowLinePoint1;
            Point2D arrowLinePoint2;
            Line2D line = new Line2D(def1Point, def2Point);
            double thick = (def1Point - def2Point).AbsoluteValue;

            //-----------
            // Dim Text
            //-----------
            if (inText == "") {
                // With no user text, the label is the distance rounded to the font format's
                // decimals. Example: 12.347 with 1 decimal gives "12.3".
                dimText = Math.Round(thick, fontFormat.Decimals).ToString();
            } else {
                dimText = inText;
            }

            //------------
            // Dim Line
            //------------            
            arrowLinePoint1 = def1Point;
            arrowLinePoint2 = def2Point;
            // The font is created only to measure the label and is disposed at once.
            Font _font = new Font(fontFormat.Name, fontFormat.Size, fontFormat.Style);
            SizeF sizeF = NORBEVIA.CDS.PlaneDraw.ChartData.Util.StringUtil.GetSize(dimText, _font);
            Point2D textLocation = new Point2D((arrowLinePoint1.x + arrowLinePoint2.x) / 2, (arrowLinePoint1.y + arrowLinePoint2.y) / 2);
            _font.Dispose();

            // Room for text and both arrowheads: each arrow runs inward from its end point and
            // stops (thick − width)/2 along. Example: distance 100 and text 30 give two 35-long
            // arrows with a centred 30 gap. Room for text only: arrows point outward, extending
            // 2·arrowWidth beyond each end, and the text stays centred. Room for arrows only: one
            // double-headed arrow spans the points, and the text sits outside beyond `def1Point`.
            // Otherwise arrows go outside and the text sits past the first arrow.
            if (thick > sizeF.Width + arrowFormat.ArrowWidth * 2) {
                arrowLinePoint1 = arrowLinePoint1 + line.GetDir * ((thick - sizeF.Width) / 2);
                arrowLinePoint2 = arrowLinePoint2 - line.GetDir * ((thick - sizeF.Width) / 2);
            } else if (thick > sizeF.Width) {
                arrowLinePoint1 = arrowLinePoint1 - line.GetDir * (arrowFormat.ArrowWidth * 2);
                arrowLinePoint2 = arrowLinePoint2 + line.GetDir * (arrowFormat.ArrowWidth * 2);
            } else if (thick > arrowFormat.ArrowWidth * 2) {
                arrowLinePoint1 = def1Point;
                // Both targets are `def1Point`, so `arrowLine1` has zero length and `arrowLine2`
                // spans the whole distance; the end arrow below gives it heads at both ends.
                arrowLinePoint2 = def1Point;
                textLocation = def1Point - line.GetDir * ((double) sizeF.Width / 2);
            } else {
                arrowLinePoint1 = arrowLinePoint1 - line.GetDir * (arrowFormat.ArrowWidth * 2);
                arrowLinePoint2 = arrowLinePoint2 + line.GetDir * (arrowFormat.ArrowWidth * 2);
                textLocation = arrowLinePoint1 - line.GetDir * ((double) sizeF.Width / 2);
            }
            
            arrowLine1 = new ArrowLineDraw(def1Point, arrowLinePoint1);
            arrowLine1.SetDrawFormat(this);
            arrowLine1.SetStartArrowFormat(arrowFormat);
            arrowLine2 = new ArrowLineDraw(def2Point, arrowLinePoint2);
            arrowLine2.SetDrawFormat(this);
            arrowLine2.SetStartArrowFormat(arrowFormat);
            if (thick <= sizeF.Width && thick > arrowFormat.ArrowWidth * 2) {
                arrowLine2.SetEndArrowFormat(arrowFormat);
            }
            Add(arrowLine1);
            Add(arrowLine2);

            float textAngle = (float) (line.GetDir.GetRadSignPI * 180 / Math.PI);
            // Directions at or beyond ±90° are turned by 180° so the label is not upside down.
            // Example: −135° becomes 45°.
            if (textAngle >= 90 || textAngle < -90) textAngle += 180;

            // `PositiveAlign` is set on the shared `fontFormat` object itself.
            fontFormat.PositiveAlign = true;
            dimensionText = new TextDraw(dimText, textLocation, textAngle, fontFormat); // Text Align
            dimensionText.SetDrawFormat(this);
            Add(dimensionText);
        }

        public override void Dimension() {
            fillCheck = false;
            lineCheck = true;
            textCheck = true;
            // `dimensionText` is null until `ReSetting` has built the children, for example after
            // the parameterless constructor.
            if (dimensionText == null) return;

            arrowLine1.Line();
            arrowLine2.Line();
            dimensionText.Text();
        }

        public override void NoDimension() {
            fillCheck = false;
            lineCheck = false;
            textCheck = false;
            if (dimensionText == null) return;

            arrowLine1.NoLine();
            arrowLine2.NoLine();
            dimensionText.NoText();
        }

        /// <summary>
        /// The definition points are rotated too, so a later `ReSetting` rebuilds at the rotated
        /// position rather than the old one.
        /// </summary>
        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle) {
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            
            def1Point = def1Point.Rotate(CenterPoint, RotationAngle);
            def2Point = def2Point.Rotate(CenterPoint, RotationAngle);
        }
    }
}
