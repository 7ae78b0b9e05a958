/*
 * Checks that BOMUtil.MakeTemporaryBOMXML writes a file with an .xml extension whose root element
 * is BOMCustomization.
 */
using System.IO;
using System.Xml.Linq;
using Autodesk.Factory.Common.Utility;
using Xunit;

namespace Factory.Tests.Part008
{
    public class BOMUtilTests
    {
        /// <summary>The embedded BOM customization is copied whole to a temporary .xml file.</summary>
        [Fact]
        public void MakeTemporaryBOMXML_WritesTheCustomizationFile()
        {
            // The returned path is deleted in finally, so a failed assertion leaves no file
            // behind.
            string path = BOMUtil.MakeTemporaryBOMXML();
            try
            {
                Assert.Equal(".xml", Path.GetExtension(path));
                Assert.Equal("BOMCustomization", XDocument.Load(path).Root.Name.LocalName);
            }
            finally { File.Delete(path); }
        }
    }
}
