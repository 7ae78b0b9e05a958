using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Common.Utility.Inv;
using Inventor;
using Xunit;

namespace Factory.Tests.Part008
{
    public class UtilityTests
    {
        /// <summary>An assembly's occurrences, by name.</summary>
        private sealed class Occurrences : ComponentOccurrences
        {
            private readonly List<ComponentOccurrence> m_items;
            public Occurrences(params string[] names) { m_items = names.Select(n => (ComponentOccurrence)new Occurrence { Name = n }).ToList(); }
            public int Count => m_items.Count;
            public ComponentOccurrence this[int index] => m_items[index - 1];
            public IEnumerator GetEnumerator() => m_items.GetEnumerator();
            public ComponentOccurrence Add(string FullDocumentName, Matrix Position) => throw new NotSupportedException();
        }

        private sealed class Occurrence : ComponentOccurrence
        {
            public string Name { get; set; }
            public ComponentOccurrencesEnumerator OccurrencePath => null;
            public ComponentOccurrence ParentOccurrence => null;
            public DocumentDescriptor ReferencedDocumentDescriptor => null;
            public bool Suppressed => false;
            public ComponentDefinition Definition => null;
            public void CreateGeometryProxy(object Geometry, out object Result) => Result = null;
            public bool HasAssociativeImportedComponent => false;
            public ImportedComponent ImportedComponent => null;
            public Asset Appearance { get; set; }
            public AttributeSets AttributeSets => null;
            // Members part 003 added to the stand-in's interfaces; these doubles do not need them.
            public Matrix Transformation { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public bool IsPatternElement => false;
            public DocumentTypeEnum DefinitionDocumentType => DocumentTypeEnum.kUnknownDocumentObject;
            public AssemblyComponentDefinition Parent => null;
            public Box RangeBox => null;
            public void Delete() => throw new NotSupportedException();
            public void Replace(string FileName, bool ReplaceAll) => throw new NotSupportedException();
        }

        [Theory]
        [InlineData("Tube:11", "Tube:1", "Tube:2", "Tube:10", "TubeX:30")]
        [InlineData("Tube:1", "Other:4")]
        [InlineData("", "Tube:1a")]
        public void Next_occurrence_name_follows_the_highest_number(string expected, params string[] existing)
        {
            Assert.Equal(expected, ComponentUtils.GetNextOccurrenceName(new Occurrences(existing), "Tube"));
        }

        [Fact]
        public void Descriptor_parameters_are_made_then_kept()
        {
            var part = (PartDocument)new InventorServerClass().Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            Assert.Equal("Conveyor 2m", DescriptorUtils.SetupDescriptorParameter(part, "Conveyor 2m"));
            Assert.Equal("Conveyor 2m", DescriptorUtils.SetupDescriptorParameter(part, "=<Factory_Descriptor>"));
            Assert.Equal(string.Empty, DescriptorUtils.SetupDescriptorExtParameter(part, "=<Factory_Descriptor_Ext>"));
            DescriptorUtils.SetDescriptorData(part, "A", "B");
            Assert.Equal("A", DescriptorUtils.GetDescriptorParameter(part).Value);
            Assert.Equal("B", DescriptorUtils.GetDescriptorExtParameter(part).Value);
        }
    }
}
