using System;

using NORBEVIA.CDS.BaseData;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 정렬된 길이 치수선을 그리는 클래스
    /// </summary>
    public class DimAlignedDraw : DimensionBaseDraw
    {
        //# 기하를 정의하는 도형인자
        private Point2D extLine1Point;
        private Point2D extLine2Point;
        private Point2D linePosition;
        //# 기하를 구성하는 객체
        private LineDraw guideLine1;
        private LineDraw guideLine2;
        private ArrowLineDraw arrowLine1;
        private ArrowLineDraw arrowLine2;
        private TextDraw dimensionText;

        /// <summary>
        /// Leaves every field unset and builds nothing, so Dimension and NoDimension only set their
        /// flags and return while dimensionText is null.
        /// </summary>
        public DimAlignedDraw()
        { }

        #region 생성자
        /// <summary>
        /// 치수선 그리기의 생성자
        /// </summary>
        /// <param name="ExtLine1Point">첫번째 확장선 점</param>
        /// <param name="ExtLine2Point">두번째 확장선 점</param>
        /// <param name="LinePosition">치수선 위치</param>
        public DimAlignedDraw(Point2D ExtLine1Point, Point2D ExtLine2Point, Point2D LinePosition)
        {
            extLine1Point = ExtLine1Point;
            extLine2Point = ExtLine2Point;
            linePosition = LinePosition;

            ReSetting();
        }
        /// <summary>
        /// 치수선 그리기의 생성자
        /// </summary>
        /// <param name="ExtLine1Point">첫번째 확장선 점</param>
        /// <param name="ExtLine2Point">두번째 확장선 점</param>
        /// <param name="LinePosition">치수선 위치</param>
        /// <param name="text">텍스트</param>
        public DimAlignedDraw(Point2D ExtLine1Point, Point2D ExtLine2Point, Point2D LinePosition, String text)
        {
            extLine1Point = ExtLine1Point;
            extLine2Point = ExtLine2Point;
            linePosition = LinePosition;

            // inText has to be in place before ReSetting runs, because a non-empty value replaces
            // the measured length as the label.
            inText = text;
            ReSetting();
        }
        #endregion 생성자

        #region 기하관련
        /// <summary> 기하 재구축 </summary>
        protected override void ReSetting()
        {
            // 기하 초기화
            Clear();

            // 길이가 0일 경우 판정하지 않음
            if (extLine1Point == extLine2Point) return;
            
            // 도형 구성
            Point2D baseExtPoint1, baseExtPoint2, extPoint1, extPoint2, guidePoint1, guidePoint2;
            Line2D extLine = new Line2D(extLine1Point, extLine2Point);
            // The arrow lines and guide lines are offset along this left-hand normal of the
            // measured line.
            Vector2D extTrans = (extLine.GetDir).RotateL90;

            // 중심으로부텨 부호를 만든다.
            double extSign = extLine.GetDisSign(linePosition);
            // extSign is used as a signed offset along extTrans, not only as a sign, so the arrow
            // lines land on linePosition's side of the measured line.
            double extLength = (extLine2Point - extLine1Point).AbsoluteValue;
            
            // 인자
            if (inText == "")
            {
                // Only an exact empty string gives the measured label; any other inText, null
                // included, is used as given. For example, 12.345 with Decimals 1 gives 12.3,
                // written in the current culture.
                dimText = System.Math.Round(extLength, fontFormat.Decimals).ToString();
            }
            else
            {
                dimText = inText;
            }

            // 기본적인 치수선 위치를 구성한다.
            baseExtPoint1 = extLine1Point + extTrans * extSign;
            baseExtPoint2 = extLine2Point + extTrans * extSign;

            // 확장기준선 위치
            double basePointPosition;
            // Guide lines reach half a font size past the arrow line on the same side: extSign 10
            // with Size 4 gives 12, and extSign -10 gives -12. An extSign of exactly 0 takes the
            // negative branch.
            if (extSign > 0)
                basePointPosition = extSign + fontFormat.Size / 2;
            else
                basePointPosition = extSign - fontFormat.Size / 2;

            guidePoint1 = extLine1Point + extTrans * basePointPosition;
            guidePoint2 = extLine2Point + extTrans * basePointPosition;

            // 가이드 선을 만든다.
            guideLine1 = new LineDraw(extLine1Point, guidePoint1);
            guideLine2 = new LineDraw(extLine2Point, guidePoint2);

            // 포맷을 갖는다.
            guideLine1.SetDrawFormat(this);
            guideLine2.SetDrawFormat(this);

            // 치수선 확장선을 갖는다.
            Add(guideLine1);
            Add(guideLine2);

            //# 치수선을 처리할 최적의 표시를 계산한다.
            // 텍스트 크기 측정
            System.Drawing.Font _font = new System.Drawing.Font(fontFormat.Name, fontFormat.Size , fontFormat.Style);
            // The font exists only to measure dimText and is disposed once the width is known.
            // textSize.Width is then compared directly with the model length.
            System.Drawing.SizeF textSize = ChartData.Util.StringUtil.GetSize(dimText, _font);

            // 텍스트가 표시될 위치 계산
            Point2D textPosition = new Point2D((baseExtPoint1.x + baseExtPoint2.x) / 2,(baseExtPoint1.y + baseExtPoint2.y) / 2);
            _font.Dispose();

            // 중앙에 텍스트가 우선 표시되도록 화살표의 길이가 정해진다.
            if (extLength > textSize.Width + arrowFormat.ArrowWidth*2)
            {
                // 화살표 위치 조정 계산
                extPoint1 = baseExtPoint1 + extLine.GetDir * ((extLength - textSize.Width) / 2);
                // Each arrow line stops (extLength - width) / 2 in from its end, which leaves a
                // gap exactly as wide as the text. A length of 100 with a width of 20 gives two
                // 40-long lines around a 20 gap.
                extPoint2 = baseExtPoint2 - extLine.GetDir * ((extLength - textSize.Width) / 2);
            }
            else
            {
                // 화살표 위치 조정 계산
                extPoint1 = baseExtPoint1 - extLine.GetDir * (arrowFormat.ArrowWidth * 2);
                // When the text plus two arrow widths does not fit, the arrow lines point outward,
                // 2 × ArrowWidth past each end, and the text stays centred between them.
                extPoint2 = baseExtPoint2 + extLine.GetDir * (arrowFormat.ArrowWidth * 2);
            }

            // 화살 선을 만든다.
            arrowLine1 = new ArrowLineDraw(baseExtPoint1, extPoint1);
            arrowLine1.SetDrawFormat(this);           // 포멧을 갖는다.
            // The arrow head goes on the start point, which is the extension point, so both heads
            // mark the measured ends.
            arrowLine1.SetStartArrowFormat(arrowFormat);

            arrowLine2 = new ArrowLineDraw(baseExtPoint2, extPoint2);
            arrowLine2.SetDrawFormat(this);           // 포멧을 갖는다.
            arrowLine2.SetStartArrowFormat(arrowFormat);

            // 치수선 화살선을 갖는다.
            Add(arrowLine1);
            Add(arrowLine2);

            // 텍스트 각도 계산
            float textAngle = (float)(extLine.GetDir.GetRadSignPI * 180.0f / Math.PI);

            // 90도를 넘어가면 텍스트가 거꾸로 표현되기 때문에  180도만큼 회전시킴
            if (textAngle >= 90 || textAngle < -90)
                textAngle += 180;

            // 텍스트 위치는 양의 Y축으로 표시
            fontFormat.PositiveAlign = true;

            // 텍스트 도형 생성
            dimensionText = new TextDraw(dimText, textPosition, textAngle, fontFormat);
            // textAngle is the line direction in degrees, turned by 180 outside [-90, 90) so the
            // label never reads upside down: -120 becomes 60 and 180 becomes 360. PositiveAlign
            // stays set on this object's fontFormat after ReSetting.
            dimensionText.SetDrawFormat(this);
            Add(dimensionText);
        }
        /// <summary> 선과 텍스트를 표현하는 함수</summary>
        public override void Dimension()
        {
            fillCheck = false;
            lineCheck = true;
            textCheck = true;
            // The flags are stored before the null check, so they hold even when no geometry was
            // built.
            if (dimensionText == null) return;
            // 치수선 긋기(가이드선)
            guideLine1.Line();
            guideLine2.Line();
            // 치수선 그리기
            arrowLine1.Line();
            arrowLine2.Line();
            dimensionText.Text();
        }
        /// <summary> 선과 텍스트를 표현하지 않는 함수</summary>
        public override void NoDimension()
        {
            fillCheck = false;
            lineCheck = false;
            textCheck = false;
            if (dimensionText == null) return;
            guideLine1.NoLine();
            guideLine2.NoLine();
            arrowLine1.NoLine();
            arrowLine2.NoLine();
            dimensionText.NoText();
        }
        /// <summary> 기준 좌표를 기준으로 회전</summary>
        public override void RotateToBasePoint(Point2D CenterPoint, Vector2D RotationAngle)
        {
            // The base call turns the built children. The defining points are turned too, so a
            // later ReSetting rebuilds in the rotated place; ReSetting is not called here.
            base.RotateToBasePoint(CenterPoint, RotationAngle);

            // 인자 회전
            extLine1Point = extLine1Point.Rotate(CenterPoint, RotationAngle);
            extLine2Point = extLine2Point.Rotate(CenterPoint, RotationAngle);
            linePosition = linePosition.Rotate(CenterPoint, RotationAngle);
        }
        #endregion 기하관련
    }
}
