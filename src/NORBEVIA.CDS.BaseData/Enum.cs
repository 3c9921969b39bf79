/*
 * Declares the shared enumerations for selection display, axis direction, selection state, line
 * type, marker shape, path kind and view-space mode. Some members pin explicit values; for
 * example, SelectedType runs from ColorChange = 0 to None = 5.
 */
namespace NORBEVIA.CDS.BaseData
{
    public enum SelectedType
    {
        ColorChange = 0,
        BoundLine = 1,
        ColorChangeAndBoundLine = 2,
        ColorChangeAndRotateCenterPoint = 3,
        BoundLineAndRotateCenterPoint = 4,
        None = 5
    }

    public enum XDirection
    {
        Right, Left
    }

    public enum YDirection
    {
        Down, Up
    }

    public enum SelectCondition { Select = 0, NoSelect, ReSelect }

    public enum LType { ByLayer=0, Continuous, Dashed, Center }

    public enum MarkerStyle { NoMarker = 0, Square, Diamond, Triangle, Circle }
    public enum PathType { Line = 0, Curve }



    public enum ViewSpaceMode { WorkSpace = 0, BaseSpace, WorkSpaceIncludeOrigin }
}
