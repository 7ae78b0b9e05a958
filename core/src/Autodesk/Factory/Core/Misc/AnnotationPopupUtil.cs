// Stand-in for the product's annotation popup (missing from the sources): the popup is a window the
// native add-in shows over the host's view, and neither is here, so no popup is ever shown.
namespace Autodesk.Factory.Core.Misc
{
    public static class AnnotationPopupUtil
    {
        /// <summary>Hides the annotation popup; none is shown here, so there is nothing to hide.</summary>
        public static void HidePopup()
        {
        }
    }
}
