using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Common.Automation;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.AddIn;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    /// <summary>The add-in's automation object as Activate makes it, on stand-in documents.</summary>
    public class DesignApiTests : IDisposable
    {
        private readonly string m_dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "p010" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly InventorServerClass m_app = new InventorServerClass();
        private readonly FactoryAutomation m_automation;

        public DesignApiTests()
        {
            FactoryCore.InventorApplication = m_app;
            m_automation = new FactoryAutomation(new FactoryDesignApi(m_app));
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void CreateSketch_adds_a_sketch_to_the_layout()
        {
            var layout = (AssemblyDocument)m_app.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);

            PlanarSketch sketch = m_automation.CreateSketch((Document)layout);

            Assert.Same(sketch, layout.ComponentDefinition.Sketches[1]);
            Assert.Equal(1, layout.ComponentDefinition.Sketches.Count);
        }

        [Fact]
        public void A_dwg_comes_into_the_active_assembly_as_solids_or_as_2D_graphics()
        {
            string dwg = Path.Combine(m_dir, "Press.dwg");
            System.IO.File.WriteAllText(dwg, "");
            var layout = (AssemblyDocument)m_app.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);

            m_automation.ImportDwgSolidsAsset(dwg, true);
            m_automation.ImportAsset(dwg);

            var imported = layout.ComponentDefinition.ImportedComponents.Cast<ImportedDWGComponent>().Select(c => c.Definition).ToList();
            Assert.Equal(2, imported.Count);
            Assert.True(imported[0].ImportSolids && imported[0].SolidsToSinglePart);
            Assert.False(imported[1].ImportSolids);
        }

        [Fact]
        public void The_2D_view_and_the_thumbnail_are_written_to_the_target_files()
        {
            string model = Path.Combine(m_dir, "Press.ipt");
            var part = m_app.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            part.SaveAs(model, false);

            m_automation.GenerateThumbnail((Document)part, Path.Combine(m_dir, "Press.png"));
            m_automation.Generate2DView((Document)part, Path.Combine(m_dir, "Press.dwg"));

            Assert.True(System.IO.File.Exists(Path.Combine(m_dir, "Press.png")));
            Assert.True(System.IO.File.Exists(Path.Combine(m_dir, "Press.dwg")));
        }

        [Fact]
        public void The_thumbnail_pictures_the_given_document_when_the_host_shows_none()
        {
            var part = new InventorServerClass().Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", false);   // the host has no active view

            m_automation.GenerateThumbnail((Document)part, Path.Combine(m_dir, "Press.png"));

            Assert.True(System.IO.File.Exists(Path.Combine(m_dir, "Press.png")));
        }
    }
}
