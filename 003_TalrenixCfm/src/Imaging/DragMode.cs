/*
 * Which line is being dragged, if any; None is zero.
 */
namespace Talrenix.Cfm.Imaging
{
    public enum DragMode { None=0, HorizontalLine, VerticalLine };
}
