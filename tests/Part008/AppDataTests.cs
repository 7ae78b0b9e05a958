/*
 * Tests the factory data objects kept in attribute sets. A point cloud's data is written,
 * rewritten, saved with the assembly and read back after reopening. A component instance reads its
 * family id and version from hand-written ObjectData XML and compares that version with a
 * family's. HostObject provides both the point cloud and the occurrence interfaces but uses a
 * document's attribute sets, so data written through it lands in that document.
 */
using System;
using System.IO;
using Autodesk.Factory.Common.AppData;
using Autodesk.Factory.Common.AppData.Component;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Core.AssetService.Objects;
using Inventor;
using Xunit;

namespace Factory.Tests.Part008
{
    public class AppDataTests
    {
        /// <summary>A point cloud (or occurrence) of the host: its attribute sets are those of a stand-in document.</summary>
        private sealed class HostObject : PointCloud, ComponentOccurrence
        {
            /// <summary>
            /// Because the document's AttributeSets are shared, whatever the data objects write is
            /// saved in the document's file and can be seen by any other HostObject built over the
            /// same document.
            /// </summary>
            public HostObject(Document doc) { AttributeSets = doc.AttributeSets; }
            public AttributeSets AttributeSets { get; }
            /// <summary>
            /// SourceFullFileName is built from this name, which gives cloud.rcp by default.
            /// </summary>
            public string Name { get; set; } = "cloud";
            public ComponentOccurrencesEnumerator OccurrencePath => null;
            public ComponentOccurrence ParentOccurrence => null;
            public DocumentDescriptor ReferencedDocumentDescriptor => null;
            public bool Suppressed => false;
            public ComponentDefinition Definition => null;
            public void CreateGeometryProxy(object Geometry, out object Result) => Result = null;
            public bool HasAssociativeImportedComponent => false;
            public ImportedComponent ImportedComponent => null;
            public Asset Appearance { get; set; }
            // Members part 003 added to the stand-in's interfaces; these doubles do not need them.
            public Matrix Transformation { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public bool IsPatternElement => false;
            public DocumentTypeEnum DefinitionDocumentType => DocumentTypeEnum.kUnknownDocumentObject;
            public AssemblyComponentDefinition Parent => null;
            public Box RangeBox => null;
            public void Delete() => throw new NotSupportedException();
            public void Replace(string FileName, bool ReplaceAll) => throw new NotSupportedException();
            public string SourceFullFileName => Name + ".rcp";
            public bool Visible { get; set; } = true;
            public double Scale { get; set; } = 1.0;
            public double UnitsFactor => 1.0;
            public int Density { get; set; }
            public Matrix Transform { get; set; }
            public PointCloudRegions Regions => null;
            public PointCloudScans Scans => null;
            public void Delete(bool RetainDependents) => throw new NotSupportedException();
        }

        [Fact]
        public void Point_cloud_data_round_trips_through_the_document_file()
        {
            var server = new InventorServerClass();
            var doc = server.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            // The initializer sets every property before the first Write stores them.
            var cloud = new PointCloudObject(new HostObject(doc)) { Id = "scan-7", LayerName = "Scans", Stylization = 3, IntensityGradient = true };
            cloud.Write();
            cloud.Stylization = 4;
            cloud.Write();   // rewrites its own ObjectData node, keeps one
            // The temp file gets a unique name and is deleted in finally whether or not the
            // assertions pass.
            string file = Path.Combine(Path.GetTempPath(), "p008pc" + Guid.NewGuid().ToString("N") + ".iam");
            try
            {
                doc.SaveAs(file, false);
                doc.Close(true);
                var reopened = server.Documents.Open(file);
                // A new HostObject over the reopened document reads from the file, so a
                // Stylization of 4 shows that the second write is the one that was saved.
                var read = new PointCloudObject(new HostObject(reopened));
                Assert.Equal("scan-7", read.Id);
                Assert.Equal("Scans", read.LayerName);
                Assert.Equal(4, read.Stylization);
                Assert.True(read.IntensityGradient);
                // The saved data is recognised as a point cloud; IsFactoryDataObject is true with
                // the flag false and false with it true.
                Assert.Equal(DataObjectType.kDOTPointCloud, AttributeUtils.GetObjectType(new HostObject(reopened)));
                Assert.True(AttributeUtils.IsFactoryDataObject(new HostObject(reopened), false));
                Assert.False(AttributeUtils.IsFactoryDataObject(new HostObject(reopened), true));
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void Component_instance_reads_the_stored_asset_and_compares_versions()
        {
            var doc = new InventorServerClass().Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            Guid family = Guid.NewGuid();
            // The ObjectData XML is written by hand, with a family id and version v2 but no
            // variant node.
            doc.AttributeSets.Add(Constants.FACTORY_ATTRIBUTE_SET_NAME).Add(Constants.FACTORY_XML_NODE_OBJECTDATA, ValueTypeEnum.kStringType,
                "<Inventor_Factory><ObjectData Type=\"38\"><InstanceType VAL=\"1\"/><ComponentType VAL=\"\"/><FamilyId VAL=\"" + family +
                "\"/><FamilyVersion VAL=\"v2\"/></ObjectData></Inventor_Factory>");
            var instance = new ComponentInstance(new HostObject(doc));
            Assert.Equal(family, instance.FamilyId);
            Assert.Equal("v2", instance.FamilyVersion);
            // The XML has no variant, so VariantId reads as Guid.Empty.
            Assert.Equal(Guid.Empty, instance.VariantId);
            // NeedsUpdate is false when the family's version equals the stored v2, and true for
            // v3.
            Assert.False(instance.NeedsUpdate(new Family { Version = "v2" }));
            Assert.True(instance.NeedsUpdate(new Family { Version = "v3" }));
        }
    }
}
