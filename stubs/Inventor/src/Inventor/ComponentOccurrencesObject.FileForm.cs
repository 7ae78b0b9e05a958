// Stand-in for the Inventor API: an assembly's occurrences in the stand-in's file form (file, name, placement and
// attribute sets), placed again when the assembly is read; an occurrence whose file is gone is read unresolved.
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class ComponentOccurrencesObject
    {
        /// <summary>
        /// Inventor stores assemblies in its binary format; here occurrences are XML, and each 4×4
        /// placement is sixteen round-trip ("R") invariant-culture numbers, so reading them gives
        /// back the same doubles.
        /// </summary>
        internal XElement ToXml() => new XElement("Occurrences", Items.Cast<ComponentOccurrenceObject>().Select(o =>
        {
            double[] m = new double[16];
            o.Transformation.GetMatrixData(ref m);
            return new XElement("Occurrence", new XAttribute("Name", o.Name), new XAttribute("File", o.DocumentFileName),
                new XAttribute("Transformation", string.Join(" ", m.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))),
                ((AttributeSetsObject)o.AttributeSets).ToXml());
        }));

        internal void ReadXml(XElement e, ComponentDefinitionObject owner)
        {
            if (e == null) return;
            Owner = owner;
            DocumentsObject documents = ((DocumentObject)owner.Document).Owner;
            foreach (XElement x in e.Elements("Occurrence"))
            {
                string file = (string)x.Attribute("File");
                DocumentObject doc = File.Exists(file) ? (DocumentObject)documents.Open(file, false)
                    : DocumentObject.New(documents, Path.GetExtension(file).ToLowerInvariant() == ".iam" ? DocumentTypeEnum.kAssemblyDocumentObject : DocumentTypeEnum.kPartDocumentObject, file);
                double[] m = ((string)x.Attribute("Transformation")).Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                var position = new MatrixObject();
                position.PutMatrixData(ref m);
                var occurrence = new ComponentOccurrenceObject(this, doc, position) { Name = (string)x.Attribute("Name") };
                ((AttributeSetsObject)occurrence.AttributeSets).ReadXml(x.Element("AttributeSets"));
                Items.Add(occurrence);
            }
        }
    }

    internal partial class ComponentOccurrenceObject
    {
        internal string DocumentFileName => m_document.FullFileName;
    }
}
