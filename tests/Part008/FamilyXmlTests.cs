/*
 * Round-trips a family's layer and simulation settings through Family.xml. The family is saved
 * with FamilySerializer to a uniquely named temporary file and read back into a new object. The
 * file is deleted before any check runs.
 */
using System;
using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetService.Utility;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Enumerations;
using Xunit;

namespace Factory.Tests.Part008
{
    public class FamilyXmlTests
    {
        /// <summary>The publish (IInventorPublishIO.Write) puts its layer and simulation settings on the family
        /// and writes Family.xml through FamilySerializer; they read back from the file.</summary>
        [Fact]
        public void FamilyXml_KeepsTheLayerAndTheSimulationCategory()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "Family.xml");
            var family = new Family { Id = Guid.NewGuid(), LayerProperty = new FactoryLayer { Name = "Belts", ColorIndex = 3 } };
            // Values uses a collection initializer, so it fills the dictionary that
            // SimulationCategoryData already holds instead of assigning a new one.
            family.SimulationProperty = new SimulationProperties { CurrentCategory = new SimulationCategoryData { Category = SimulationCategory.Buffer, Values = { ["Capacity"] = "12" } } };

            FamilySerializer.SaveFamilyToXml(family, file);
            Family read = FamilySerializer.LoadFromFamilyXml(file);
            // Deleting before the asserts means a failed check does not leave the file behind.
            File.Delete(file);

            Assert.Equal("Belts", read.LayerProperty.Name);
            Assert.Equal(3, read.LayerProperty.ColorIndex);
            Assert.Equal(SimulationCategory.Buffer, read.SimulationProperty.CurrentCategory.Category);
            Assert.Equal("12", read.SimulationProperty.CurrentCategory.Values["Capacity"]);
        }
    }
}
