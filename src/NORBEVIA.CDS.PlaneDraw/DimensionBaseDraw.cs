/*
 * Base for dimension graphics. It holds the user text, the displayed text, and the arrow and font
 * formats that subclasses read in `ReSetting`. Formatting can only change through the
 * `SetDimensionFormat` overloads, and each of them calls `ReSetting` to rebuild. The general
 * colour, line, fill and format members are overridden to ignore writes and calls.
 */
namespace NORBEVIA.CDS.PlaneDraw {
    using System.Drawing;
    using NORBEVIA.CDS.BaseData;

    //===============================
    // Dimension 기본 자료형
    //===============================

    public class DimensionBaseDraw : GroupDraw {
        /// <summary>
        /// An empty string means subclasses show a computed value; anything else is shown as given.
        /// </summary>
        protected string inText; // 입력
        protected string dimText; // 출력
        protected BaseArrowFormat arrowFormat;
        protected BaseFontFormat fontFormat;

        public DimensionBaseDraw() {
            // Default arrow: width 8, height 4, plain arrow style.
            arrowFormat = new BaseArrowFormat(8.0f, 4.0f, ArrowStyle.Arrow);
            fontFormat = new BaseFontFormat();
            inText = "";
        }

        /// <summary>
        /// Subclasses rebuild their child drawings here; the base has nothing to build.
        /// </summary>
        protected virtual void ReSetting () { }

        //===========
        //  Public
        //===========
        public override void SetDimensionFormat(System.Drawing.Color line_Color, System.Drawing.Color fill_Color, System.Drawing.Color font_Color) {
            lineColor = line_Color;
            fillColor = fill_Color;
            fontColor = font_Color;
            ReSetting();
        }

        /// <summary>
        /// Takes the formats through `Clone()` rather than holding the caller's objects, then
        /// rebuilds.
        /// </summary>
        public override void SetDimensionFormat(BaseDraw base_Format, BaseFontFormat font_Format, BaseArrowFormat arrow_Format) {
            lineColor = base_Format.LineColor;
            fillColor = base_Format.FillColor;
            fontColor = base_Format.FontColor;
            lineWidth = base_Format.Line_Width;
            lineType = base_Format.Line_Type;
            fontFormat = font_Format.Clone();
            arrowFormat = arrow_Format.Clone();
            ReSetting();
        }

        /// <summary>
        /// Like the overload above, but the current font format is kept.
        /// </summary>
        public override void SetDimensionFormat(BaseDraw base_Format, BaseArrowFormat arrow_Format) {
            lineColor = base_Format.LineColor;
            fillColor = base_Format.FillColor;
            fontColor = base_Format.FontColor;
            lineWidth = base_Format.Line_Width;
            lineType = base_Format.Line_Type;
            arrowFormat = arrow_Format.Clone();
            ReSetting();
        }

        /// <summary>
        /// The colour and line setters are empty, so assignments are ignored; only
        /// `SetDimensionFormat` changes these values.
        /// </summary>
        public override Color FillColor {
            get { return base.FillColor; }
            set {}
        }
        public override Color LineColor {
            get { return base.LineColor; }
            set {}
        }
        public override Color FontColor {
            get { return base.FontColor; }
            set {}
        }
        public override Color SelectedFillColor {
            get { return base.SelectedFillColor; }
            set {}
        }
        public override Color SelectedLineColor {
            get { return base.SelectedLineColor; }
            set {}
        }
        public override LType Line_Type {
            get { return base.Line_Type; }
            set {}
        }
        public override float Line_Width {
            get { return base.Line_Width; }
            set {}
        }

        /// <summary>
        /// General formatting and fill/line calls do nothing on a dimension, so they cannot bypass
        /// the `SetDimensionFormat` path.
        /// </summary>
        public override void SetDrawFormat(BaseDraw baseType) { }
        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color) { }
        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color, LType line_Type, float line_Width) { }
        public override void SetDrawFormat(Color line_Color, Color fill_Color, Color font_Color, Color selected_LineColor, Color selected_FillColor, LType line_Type, float line_Width) { }
        public override void SetFontFormat(BaseFontFormat format) { }
        public override void SetFontFormat(string name, float size, FontStyle style, StringFormat stringFormat) { }
        public override void SetMarkerFormat(float size, MarkerStyle style) { }
        public override void SetMarkerFormat(BaseMarkerFormat format) { }
        public override void SetStartArrowFormat(float width, float height, ArrowStyle style) { }
        public override void SetStartArrowFormat(BaseArrowFormat format) { }
        public override void SetEndArrowFormat(float width, float height, ArrowStyle style) { }
        public override void SetEndArrowFormat(BaseArrowFormat format) { }
        public override void Fill() { }
        public override void Fill(Color fill_Color) { }
        public override void NoFill() { }
        public override void Line() { }
        public override void NoLine() { }

        /// <summary>
        /// Dimensions draw lines and text but never fill; `NoDimension` turns all three off.
        /// </summary>
        public override void Dimension() {
            fillCheck = false;
            lineCheck = true;
            textCheck = true;
        }

        public override void NoDimension() {
            fillCheck = false;
            lineCheck = false;
            textCheck = false;
        }
    }
}
