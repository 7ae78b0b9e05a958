// Stand-in for the Inventor API: a drawing document and its sheet's views.
namespace Inventor
{
    public interface DrawingDocument : _Document
    {
        Sheet ActiveSheet { get; }
    }

    public interface Sheet
    {
        DrawingViews DrawingViews { get; }
    }

    /// <summary>
    /// This stub has only two members; Inventor's collection also has Item and methods such as
    /// AddProjectedView.
    /// </summary>
    public interface DrawingViews
    {
        int Count { get; }
        DrawingView AddBaseView(_Document Model, Point2d Position, double Scale, ViewOrientationTypeEnum ViewOrientation, DrawingViewStyleEnum ViewStyle,
            string ModelViewName = "", object ArbitraryCamera = null, object AdditionalOptions = null);
    }

    public interface DrawingView
    {
        string Name { get; }
        void SetIncludeStatus(object Object, bool Include);
    }

    public enum ViewOrientationTypeEnum
    {
        kFrontViewOrientation = 10764,
        kTopViewOrientation = 10765
    }

    public enum DrawingViewStyleEnum
    {
        kHiddenLineDrawingViewStyle = 32257,
        kHiddenLineRemovedDrawingViewStyle = 32258,
        kShadedDrawingViewStyle = 32259
    }
}
