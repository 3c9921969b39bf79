/*
 * Holds a marker's size and style in public fields that are also exposed through matching
 * properties; the parameterless constructor gives size 0 and NoMarker.
 */
using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    public class BaseMarkerFormat
    {
        public float markerSize;

        public MarkerStyle markerStyle;

        public BaseMarkerFormat()
        {
            this.markerSize = 0;
            this.markerStyle = MarkerStyle.NoMarker;
        }

        public BaseMarkerFormat(float size, MarkerStyle style)
        {
            this.markerSize = size;
            this.markerStyle = style;
        }

        /// <summary>
        /// Returns a new instance holding the same two values, so changing the copy leaves this one
        /// untouched.
        /// </summary>
        public BaseMarkerFormat Clone()
        {
            return new BaseMarkerFormat(this.markerSize, this.markerStyle);
        }

        public float MarkerSize
        {
            get
            {
                return this.markerSize;
            }
            set
            {
                this.markerSize = value;
            }
        }

        public MarkerStyle MarkerStyle
        {
            get
            {
                return this.markerStyle;
            }
            set
            {
                this.markerStyle = value;
            }
        }
    }
}
