// Missing from the sources: the annotation settings a document's 2D output uses. Documents keep no
// settings of their own here, so each gets the current settings.
using Autodesk.Factory.Core.Settings;
using Inventor;

namespace Autodesk.Factory.Common
{
    public static class FactoryAnnotationUtils
    {
        public static AnnotationSettings GetAnnotationSettings(Document document)
        {
            return AnnotationSettings.CurrentSettings;
        }
    }
}
