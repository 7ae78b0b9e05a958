using System;
using Autodesk.Factory.Design.AddIn;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class ValueConverterTests
    {
        /// <summary>What the asset properties dialog asks of the converter the add-in sets (the dialog itself needs WPF).</summary>
        [Fact]
        public void DatabaseValuesAreShownInTheActiveDocumentsUnitsAndReadBack()
        {
            var server = new InventorServerClass();
            var document = (Document)server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            var converter = new InventorStringValueConverter(server);

            Assert.Equal("25 mm", converter.ValueAsString(null, "2.5", "mm", true, true));
            Assert.Equal("180 deg", converter.ValueAsString(null, Math.PI.ToString("R"), "Angularity", true, true));
            Assert.Equal("4", converter.ValueAsString(null, "4", "ul", true, true));
            Assert.Equal("d0*2", converter.ValueAsString(null, "d0*2", "Length", true, true));
            document.UnitsOfMeasure.LengthUnits = UnitsTypeEnum.kInchLengthUnits;
            Assert.Equal("1", converter.ValueAsString(null, "2.54", "Length", true, false));
            Assert.Equal("2.54", converter.ValueAsString(null, "1", "Length", false, false));
        }
    }
}
