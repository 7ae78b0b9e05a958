/*
 * Exercises helpers for Inventor document data: text stored in a named document property, the
 * mapping from a document's length units to an asset unit type, and key-parameter lookup in a
 * component definition. Each test makes its own server and new document.
 */
using System;
using System.IO;
using Autodesk.Factory.Common.IO;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.Data.FactoryDataModel.Models;
using Inventor;
using Xunit;

namespace Factory.Tests.Part008
{
    public class DocumentDataTests
    {
        [Fact]
        public void Property_text_writer_and_reader_round_trip()
        {
            var doc = new InventorServerClass().Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            using (var writer = new InventorPropertyTextWriter(doc, "set", "text"))
            {
                // The newline splits the text so the reader can be checked line by line; Save
                // stores it before the writer is disposed.
                writer.Write("line1\nline2");
                writer.Save();
            }
            using (var reader = new InventorPropertyTextReader(doc, "set", "text"))
            {
                // True because the named property now exists in the set.
                Assert.True(reader.TryReadProperty());
                Assert.Equal("line1", reader.ReadLine());
                // ReadToEnd returns what is left after the first line.
                Assert.Equal("line2", reader.ReadToEnd());
            }
            // A property name that was never written reads as false.
            Assert.False(new InventorPropertyTextReader(doc, "set", "other").TryReadProperty());
        }

        [Theory]
        [InlineData(UnitsTypeEnum.kMillimeterLengthUnits, UnitType.Metric)]
        [InlineData(UnitsTypeEnum.kMicronLengthUnits, UnitType.Metric)]
        [InlineData(UnitsTypeEnum.kInchLengthUnits, UnitType.English)]
        public void Length_units_map_to_unit_type(UnitsTypeEnum units, UnitType expected)
        {
            var doc = new InventorServerClass().Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            doc.UnitsOfMeasure.LengthUnits = units;
            Assert.Equal(expected, DocumentUtils.GetAssetUnitType(doc));
            // A null document maps to Unknown rather than throwing.
            Assert.Equal(UnitType.Unknown, DocumentUtils.GetAssetUnitType(null));
        }

        [Fact]
        public void Key_parameter_lookup_ignores_case_and_needs_IsKey()
        {
            var part = (PartDocument)new InventorServerClass().Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            var p = part.ComponentDefinition.Parameters.UserParameters;
            p.AddByValue("Length", 1.0, "mm").IsKey = true;
            p.AddByValue("Width", 1.0, "mm");
            // The lowercase name still finds Length; Width fails only because IsKey was not set on
            // it.
            Assert.True(ComponentUtils.HasKeyParameter(part.ComponentDefinition, "length"));
            Assert.False(ComponentUtils.HasKeyParameter(part.ComponentDefinition, "Width"));
            // GetParameterByName finds Width even though it is not a key.
            Assert.NotNull(ComponentUtils.GetParameterByName(part.ComponentDefinition, "Width"));
        }
    }
}
