/*
 * Builds a radius dimension from a centre point and a definition point as two arrow lines and one
 * text part, all recreated each time ReSetting runs. The label is "R" plus the distance rounded to
 * fontFormat.Decimals, unless inText supplies one. ReSetting picks one of three layouts by
 * comparing the length with the text width and the arrow size. Dimension and NoDimension set the
 * check flags and switch the parts on or off only when a text part was built.
 */
using System;
using NORBEVIA.CDS.BaseData;
using NORBEVIA.CDS.PlaneDraw.ChartData.Util;
using System.Drawing;

namespace NORBEVIA.CDS.PlaneDraw
{
    public class DimRadialDraw : DimensionBaseDraw
    {
        private Point2D centerPoint;
        private Point2D defPoint;
        private ArrowLineDraw arrowLine1;
        private ArrowLineDraw arrowLine2;
        private TextDraw dimensionText;

        public DimRadialDraw() : base()
        {            
        }
        public DimRadialDraw(Point2D CenterPoint, Point2D DefPoint)
        {
            this.centerPoint = CenterPoint;
            this.defPoint = DefPoint;           
            ReSetting();
        }
        public DimRadialDraw(Point2D CenterPoint, Point2D DefPoint, string text)
        {
            this.centerPoint = CenterPoint;
            this.defPoint = DefPoint;
            this.inText = text;         
            ReSetting();
        }

        protected override void ReSetting()
        {
            Clear();
            // Equal points give no direction, so no parts are built in this call.
            if (centerPoint == defPoint)
                return;
            Point2D startPoint;
            Point2D endPoint;
            Point2D startPoint2;
            Point2D endPoint2;
            Line2D startLine = new Line2D(centerPoint, defPoint);
            double len = (centerPoint - defPoint).AbsoluteValue;
            if(this.inText == "")
            {   
                this.dimText = "R" + System.Math.Round(len, fontFormat.Decimals).ToString();
            }
            else
            {
                this.dimText = this.inText;   
            }

            startPoint = centerPoint;
            endPoint = defPoint;

            
            Font defFont = new Font(this.fontFormat.Name,this.fontFormat.Size,this.fontFormat.Style);
            SizeF textSize= StringUtil.GetSize(this.dimText, defFont);
            
            Point2D textPoint = new Point2D((startPoint.x + endPoint.x) / 2, (startPoint.y + endPoint.y) / 2);            
            
            defFont.Dispose();

            float arrowR;
            // With room for the text plus two arrows, the lines run from each end half the spare
            // length inward. Length 100, text width 30 and arrow width 5 put each line's inner end
            // 35 in, leaving 30 for the text at the midpoint.
            if (len > textSize.Width + arrowFormat.ArrowWidth * 2)
            {
                startPoint2 = startPoint + startLine.GetDir * ((len - textSize.Width) / 2);
                endPoint2 = endPoint - startLine.GetDir * ((len - textSize.Width) / 2);
            }
            else if (len > textSize.Width)
            {
                // If only the text fits, the lines point outward, each reaching two arrow widths
                // beyond its end, e.g. 10 past each end for arrow width 5.
                startPoint2 = startPoint - startLine.GetDir * (arrowFormat.ArrowWidth * 2);
                endPoint2 = endPoint + startLine.GetDir * (arrowFormat.ArrowWidth * 2);
            }
            else
            {
                // When the text does not fit, both lines end at the centre, so the first has zero
                // length. The text centre moves half the text width from the centre, away from the
                // definition point.
                startPoint2 = centerPoint;
                endPoint2 = centerPoint;
                textPoint = centerPoint - startLine.GetDir * (textSize.Width / 2);
                if (len <= arrowFormat.ArrowWidth * 2)
                {
                    // Very short radii shrink the arrows by (len/2)/ArrowWidth: length 6 with
                    // width 5 gives 0.6, so the width becomes 3 and the height is scaled by 0.6.
                    // This changes arrowFormat itself.
                    arrowR = (float)(len / 2) / arrowFormat.ArrowWidth;
                    arrowFormat.ArrowHeight = arrowFormat.ArrowHeight * arrowR;
                    arrowFormat.ArrowWidth = arrowFormat.ArrowWidth * arrowR;
                }
            }

            arrowLine1 = new ArrowLineDraw(
                startPoint, startPoint2);           
            arrowLine1.SetDrawFormat(this);
            arrowLine1.SetStartArrowFormat(this.arrowFormat);

            arrowLine2 = new ArrowLineDraw(
                endPoint, endPoint2);            
            arrowLine2.SetDrawFormat(this);
            arrowLine2.SetStartArrowFormat(this.arrowFormat);

            // The oval end goes on the second line's end, which in this layout is the centre
            // point.
            if (len <= textSize.Width)
            {
                arrowLine2.SetEndArrowFormat(
                    new BaseArrowFormat(this.arrowFormat.ArrowWidth, this.arrowFormat.ArrowHeight, ArrowStyle.OvalArrow));
            }
            
            Add(arrowLine1);
            Add(arrowLine2);
            
            float rotAngle = (float)(startLine.GetDir.GetRadSignPI * 180 / Math.PI);
            // Angles of 90 and up, or below -90, are turned half a turn, e.g. 135 becomes 315 and
            // -120 becomes 60.
            if (rotAngle >= 90 || rotAngle < -90)
                rotAngle = rotAngle + 180;
            fontFormat.PositiveAlign = true;
            dimensionText = new TextDraw(this.dimText, textPoint, rotAngle, fontFormat);            
            dimensionText.SetDrawFormat(this);
            Add(dimensionText);
        }
        public override void Dimension()
        {
            fillCheck = false;
            lineCheck = true;
            textCheck = true;
            if (dimensionText == null) return;

            this.arrowLine1.Line();
            this.arrowLine2.Line();
            this.dimensionText.Text();            
        }
        public override void NoDimension()
        {
            fillCheck = false;
            lineCheck = false;
            textCheck = false;
            if (dimensionText == null) return;

            arrowLine1.NoLine();
            arrowLine2.NoLine();
            dimensionText.NoText(); 
        }
        //_________________________________로칼 변환
        public override void RotateToBasePoint(Point2D CenterPoint,
            Vector2D RotationAngle)
        {            
            base.RotateToBasePoint(CenterPoint, RotationAngle);
            // The stored points are rotated along with the base, so a later ReSetting rebuilds
            // from the rotated positions.
            centerPoint = centerPoint.Rotate(CenterPoint, RotationAngle);
            defPoint = defPoint.Rotate(CenterPoint, RotationAngle);
        }      
    }
}
