// Stand-in for the iLogic API: the iLogic forms stored in a document. The stand-in keeps each form as
// an attribute of the document's attribute set "iLogicForms" (attribute name = form name).
using System.Collections.Generic;
using Inventor;

namespace Autodesk.iLogic.Core.UiBuilderStorage
{
    public class UiAttributeStorage
    {
        internal const string AttributeSetName = "iLogicForms";
        private readonly Document m_document;

        public UiAttributeStorage(Document document) { m_document = document; }

        public List<string> FormNames
        {
            get
            {
                var names = new List<string>();
                if (m_document.AttributeSets.get_NameIsUsed(AttributeSetName))
                    foreach (Attribute a in m_document.AttributeSets[AttributeSetName])
                        names.Add(a.Name);
                return names;
            }
        }
    }
}
