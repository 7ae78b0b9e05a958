using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.Commands;
using Xunit;

namespace Factory.Tests.Part010
{
    public class LayoutTemplateTests
    {
        [Fact]
        public void The_start_puts_the_workbook_template_with_the_export_maps_in_place_and_keeps_one_already_there()
        {
            string template = Path.Combine(FactoryCoreSettings.FactorySuiteAppDataPath, "FactoryDataModelTemplate.xlsx");
            byte[] kept = File.Exists(template) ? File.ReadAllBytes(template) : null;
            try
            {
                if (kept != null)
                    File.Delete(template);
                ExportLayoutCommand.InstallTemplate();
                Assert.Equal(new[] { "ExcelLayoutModel_Map", "ExcelKeyParameterModel_Map", "ExcelInstancePropertyModel_Map" },
                    XDocument.Load(template).Root.Elements("XmlMap").Select(m => (string)m.Attribute("Name")));

                File.WriteAllText(template, "<Workbook><XmlMap Name=\"Own_Map\" /></Workbook>");
                ExportLayoutCommand.InstallTemplate();
                Assert.Contains("Own_Map", File.ReadAllText(template));
            }
            finally
            {
                File.Delete(template);
                if (kept != null)
                    File.WriteAllBytes(template, kept);
            }
        }
    }
}
