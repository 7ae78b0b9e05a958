using System;
using System.IO;
using Autodesk.Factory.Design.ViewModels;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class ConvertRulesTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"));

        public ConvertRulesTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private string Save(InventorServerClass server, DocumentTypeEnum type, string name, bool layoutTemplate)
        {
            var doc = server.Documents.Add(type);
            if (layoutTemplate)
                doc.DocumentInterests.Add("factory.filetype.factory_layout_template", "Factory layout template");
            string file = Path.Combine(m_dir, name);
            doc.SaveAs(file, false);
            return file;
        }

        [Fact]
        public void Parts_and_plain_assemblies_convert_layout_templates_do_not()
        {
            var server = new InventorServerClass();
            string part = Save(server, DocumentTypeEnum.kPartDocumentObject, "bolt.ipt", false);
            string assembly = Save(server, DocumentTypeEnum.kAssemblyDocumentObject, "cell.iam", false);
            string template = Save(server, DocumentTypeEnum.kAssemblyDocumentObject, "plant.iam", true);
            var top = (AssemblyDocument)server.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            Matrix at = server.TransientGeometry.CreateMatrix();
            ComponentOccurrences occurrences = top.ComponentDefinition.Occurrences;

            Assert.True(ConvertFactoryViewModel.CanConvertOccurrence(occurrences.Add(part, at), null, false));
            Assert.True(ConvertFactoryViewModel.CanConvertOccurrence(occurrences.Add(assembly, at), null, false));
            Assert.False(ConvertFactoryViewModel.CanConvertOccurrence(occurrences.Add(template, at), null, false));
        }
    }
}
