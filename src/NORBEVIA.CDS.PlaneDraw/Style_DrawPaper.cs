using NORBEVIA.CDS.BaseData;
using System.Windows.Forms;

namespace NORBEVIA.CDS.PlaneDraw
{
    /// <summary>
    /// 도면지의 여러 외형을 구성하기 위한 구조체이다.
    /// </summary>
    public struct DrawSpace
    {
        /// <summary>
        /// 도면지 영역의 표시범위 계산시 기준이 되는 영역을 정보를 정의한다.
        /// </summary>
        public ViewSpaceMode viewSpaceMode;
        /// <summary>
        /// 개체의 선택표시에 대한 모양 정보를 정의한다.
        /// </summary>
        public SelectedType selectedType;
        /// <summary>
        /// 선택과 관련된 개체의 x축, y축 만큼 확장된 영역이다. 선은 개체의 x축, y축 길이를 0으로 인식하기에, 선택창이 선 생성과 함께 생성되지만 선이 보이지 않게된다. 이러한 문제를 해결하기 위한 방법이다.
        /// </summary>
        public int lineSelectSpaceExpansion;
        /// <summary>
        /// 배경, 그리드, 눈금판, 작업영역 등의 외곽영역 계산에 적용되는 도면지 기본 영역을 정의한다.
        /// </summary>
        public Rect2D baseSpace;
        /// <summary>
        /// baseSpace 영역을 사용자의 논리적 판단과 Arc, Curve 등의 표시영역 계산을 예외처리로서 사용될 수 있도록 정의한다.
        /// </summary>
        public Rect2D workSpaceMinimum;
        /// <summary>
        /// 실제 물리적 작업 도면지 영역을 정의한다.
        /// </summary>
        public Rect2D workSpace;
        /// <summary>
        /// RulerBar를 영역을 계산하기 전에 논리적 판단을 할때를 제외하고는 적용되지 않는다.
        /// </summary>
        public Margin margins;
        /// <summary>
        /// 인쇄용여백과의 연계시 도면화면 진행시 계산에 활용되기 위한 변수로, 별다른 의미를 갖지는 않는변수이다.
        /// </summary>
        public System.Drawing.Printing.Margins marginsPixel;
        /// <summary>
        /// 도면지의 x축의 방향성을 정의한다. XDirection을 이용한다. Right: x축 우측 방향이 x축 증가, Left: x축 우측 방향이 x축 감소
        /// </summary>
        public XDirection xDirection;
        /// <summary>
        /// 도면지의 y축의 방향성을 정의한다. YDirection을 이용한다. Up: y축 상향 방향이 y축 증가, Down: y축 상향 방향이 y축 감소
        /// </summary>
        public YDirection yDirection;
        /// <summary>
        /// 도면지의 x축, y축의 배율이다. 높이, 넓이에 상관없이 x축, y축은 동일한 길이 단위를 가지며, x,y축의 배율은 동일한 값을 갖는다.
        /// </summary>
        public double scale;
        /// <summary>
        /// 도면지의 x축 방향 배율이다.
        /// </summary>
        public double scaleX;
        /// <summary>
        /// 도면지의 y축 방향 배율이다.
        /// </summary>
        public double scaleY;
        /// <summary>
        /// Like every DrawSpace field, this starts false in a default DrawSpace, and scale, scaleX
        /// and scaleY start at 0, so a scale must be set before it can serve as a divisor.
        /// DrawSpace is a struct, so assigning it copies every field and changing the copy leaves
        /// the original as it was.
        /// </summary>
        public bool lineScaleApply;
        /// <summary>
        /// workSpace가 baseSpace 영역에 논리적으로 포함될 수 있도록, 이동벡터를 구한다.
        /// </summary>
        public Vector2D moveVector;
        /// <summary>
        /// 스크롤바에 대한 논리를 판단하여, 스크롤바의 값이 full scroll 일때 보정되는 벡터값을 구한다.
        /// </summary>
        public Vector2D moveVector_Sub;
    }

    /// <summary>
    /// 도면지의 휠에 대한 반응 값을 열거한다. Normal 은 Normal이며, Pan은 Hand 모양의 대응값, Select는 기존의 개체들을 선택되게 검사하는 휠 상태이다.
    /// </summary>
    public enum DrawingMode { Normal, Pan, Select, Move, Selected, ReSelecting }

    /// <summary>
    /// 도면지의 단위의 물리적인 값을 조정하기 위한 열거자이다.
    /// </summary>
    public enum ScaleType
    {
        /// <summary>
        /// ManualScale is 0, so an unset ScaleType means manual scaling. Members are numbered
        /// implicitly, so inserting one shifts the values of those below it.
        /// </summary>
        ManualScale,
        AutoScale_Iso,
        AutoScale_Aniso,
    }

    /// <summary>
    /// XDraw의 단위 색인시 x,y축의 방향을 정의할때 사용되는 열거형이다.
    /// </summary>
    public enum SignalDirection { Right, Reverse }

    /// <summary>
    /// drawPaperStyle에서 도면지의 모양을 변경하기 위해 사용하는 열거형이다.
    /// </summary>
    public enum DrawPaperStyle
    {
        /// <summary>
        /// 경계선 및 면 색으로 칠하지 않는 도면지 스타일
        /// </summary>
        None,
        /// <summary>
        /// 사용하지 않음
        /// </summary>
        FixedSingle
    }

    /// <summary>
    /// RulerBar 의 방향을 정의하기 위한 열거형이다.
    /// </summary>
    public enum RulerDirection
    {
        /// <summary>
        /// Virtical
        /// </summary>
        Vertical = 0,
        /// <summary>
        /// Horizontal
        /// </summary>
        Horizontal,
    }

    /// <summary>
    /// WheelDrawProcess의 Wheel_WorkBringToCenter_Method 에 대한 값을 지정해주기 위한 열거형이다.
    /// </summary>
    public enum WorkType
    {
        /// <summary>
        /// Normal is 0 and is the default of any WorkType field. Values are implicit: Esc is 11 and
        /// ScaleChange is 12, and adding a member in the middle renumbers every later one.
        /// </summary>
        Normal = 0,
        Select,
        SelectAdd,
        SelectRect,
        SelectAddRect,
        ReSelect,
        SelectRemove,
        Pan,
        Move,
        Copy,
        Del,
        Esc,
        ScaleChange
    }

    /// <summary>
    /// 도면지 눈금 단위의 간격 모드를 정의하는 열거형이다.
    /// </summary>
    public enum SpaceUnitMode
    {
        /// <summary>
        /// The value is an index, not the step size: Unit2 is 1 and Unit5 is 2, so casting this
        /// enum does not give the step.
        /// </summary>
        Unit1 = 0,
        Unit2,
        Unit5,
        Custom
    }
}
