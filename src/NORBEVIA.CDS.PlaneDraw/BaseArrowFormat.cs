/*
 * Holds the width, height and style of an arrow head. These are exposed both as public fields and
 * through matching properties that read and write the same fields, and the default constructor
 * sets zero size with ArrowStyle.NoArrow.
 */
namespace NORBEVIA.CDS.PlaneDraw
{
    public class BaseArrowFormat
    {
        public float arrowWidth;

        public float arrowHeight;

        public ArrowStyle arrowStyle;

        public BaseArrowFormat()
        {
            this.arrowWidth = 0;
            this.arrowHeight = 0;
            this.arrowStyle = ArrowStyle.NoArrow;
        }

        public BaseArrowFormat(float width, float height, ArrowStyle style)
        {
            this.arrowHeight = height;
            this.arrowWidth = width;
            this.arrowStyle = style;
        }

        /// <summary>
        /// Returns a new instance with the same three values, so later changes to either object do
        /// not affect the other.
        /// </summary>
        public BaseArrowFormat Clone()
        {
            return new BaseArrowFormat(this.arrowWidth, this.arrowHeight, this.arrowStyle);
        }

        /// <summary>
        /// Copies the three values from format into this instance; a null format throws
        /// NullReferenceException.
        /// </summary>
        public void SetArrowFormat(BaseArrowFormat format)
        {
            this.arrowHeight = format.ArrowHeight;
            this.arrowWidth = format.ArrowWidth;
            this.arrowStyle = format.ArrowStyle;
        }

        public float ArrowWidth
        {
            get
            {
                return this.arrowWidth;
            }
            set
            {
                this.arrowWidth = value;
            }
        }

        public float ArrowHeight
        {
            get
            {
                return this.arrowHeight;
            }
            set
            {
                this.arrowHeight = value;
            }
        }

        public ArrowStyle ArrowStyle
        {
            get
            {
                return this.arrowStyle;
            }
            set
            {
                this.arrowStyle = value;
            }
        }
    }
}
