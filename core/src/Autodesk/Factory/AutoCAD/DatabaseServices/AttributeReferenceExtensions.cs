using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.DatabaseServices
{
    public static class AttributeReferenceExtensions
    {
        /// <summary>The attribute's text, from its multi-line text when it is one.</summary>
        public static string GetAttributeValue(this AttributeReference attribute) =>
            attribute.IsMTextAttribute ? attribute.MTextAttribute.Contents : attribute.TextString;
    }
}
