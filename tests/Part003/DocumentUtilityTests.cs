/*
 * Checks that GetCADDataContainer returns an Inventor document itself as its data container, and
 * returns null for a value that is not a document, such as a file name string.
 */
using Autodesk.Factory.InventorFDMUtility;
using Inventor;
using Xunit;

namespace Factory.Tests.InventorFDM
{
    public class DocumentUtilityTests
    {
        [Fact]
        public void The_document_is_its_own_data_container()
        {
            var utility = new InventorFactoryDocumentUtility();
            var doc = new InventorServerClass().Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            Assert.Same(doc, utility.GetCADDataContainer(doc));
            Assert.Null(utility.GetCADDataContainer("Plant.iam"));
        }
    }
}
