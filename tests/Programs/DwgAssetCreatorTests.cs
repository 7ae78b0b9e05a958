using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Inventor;
using Xunit;

namespace Factory.Tests.Programs
{
    public class DwgAssetCreatorTests : IDisposable
    {
        private readonly string m_dir = ProgramRunner.TempDir();
        public void Dispose() => Directory.Delete(m_dir, true);

        private ProgramRunner Program() => new ProgramRunner(typeof(Autodesk.Factory.DwgAssetCreator.AssemblyResolver).Assembly,
            "Autodesk.Factory.DwgAssetCreator.Program", Path.Combine(m_dir, "opts.xml"));

        [Fact]
        public void Generate2dAsset_WritesTheVariantDrawingOfTheModel()
        {
            string model = ProgramRunner.Model(Path.Combine(m_dir, "Pump.ipt"));
            File.WriteAllText(Path.Combine(m_dir, "opts.xml"),
                "<Publish2dDWGOptions><AssetName>Pump</AssetName><AssetModelFileName>" + model + "</AssetModelFileName>" +
                "<AssetVariantName>Default</AssetVariantName><AssetVariantBaseFileName>" + Path.Combine(m_dir, "Pump_Default") + "</AssetVariantBaseFileName></Publish2dDWGOptions>");
            ProgramRunner program = Program();
            program.Call("ReadOptionsInformation");
            program.Connect();

            program.Call("Generate2dAsset");

            Document drawing = new InventorServerClass().Documents.Open(Path.Combine(m_dir, "Pump_Default.dwg"));
            Assert.Equal(DocumentTypeEnum.kDrawingDocumentObject, drawing.DocumentType);
            foreach (ReferencedOLEFileDescriptor link in drawing.ReferencedOLEFileDescriptors)
                Assert.Equal(model, link.FullFileName);
            Assert.Equal(1, drawing.ReferencedOLEFileDescriptors.Count);
        }

        [Theory]
        [InlineData("DEU", true, "de-DE")]
        [InlineData("XYZ", false, null)]
        [InlineData(null, false, null)]
        public void UICulture_ComesFromTheInventorIniLanguage(string language, bool set, string culture)
        {
            if (language != null)
                File.WriteAllText(Path.Combine(m_dir, "Inventor.ini"), "[Other]\nDefaultLanguage=ENU\n[Autodesk Inventor Installation Options]\nDefaultLanguage=" + language + "\n");
            ProgramRunner program = Program();
            program.Set("m_InventorServerDir", m_dir);
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Assert.Equal(set, (bool)program.Call("SetUICultureFromInventorIniFile"));
                Assert.Equal(culture ?? before.Name, Thread.CurrentThread.CurrentUICulture.Name);
            }
            finally { Thread.CurrentThread.CurrentUICulture = before; }
        }
    }
}
