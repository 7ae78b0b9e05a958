/*
 * Builds a Family by loading the folder's Family.xml and then replacing its parameters with those
 * of one component model opened in an Inventor server. The constructor only stores the server and
 * the two paths. Read does all the work and can be called again, reopening the model each time.
 */
using System.Collections.ObjectModel;
using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.AssetVariant.Utilities;
using Inventor;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    /// <summary>Reads a family from its folder's Family.xml and the parameters of one of its models.</summary>
    public class AssetFamilyReader
    {
        private readonly InventorServer m_server;
        private readonly string m_assetFolderPath;
        private readonly string m_componentPath;

        public AssetFamilyReader(InventorServer server, string assetFolderPath, string componentPath)
        {
            m_server = server;
            m_assetFolderPath = assetFolderPath;
            m_componentPath = componentPath;
        }

        /// <summary>The folder's family (FilePath: its Family.xml) with the parameters of the model.</summary>
        public Family Read()
        {
            string familyXml = Path.Combine(m_assetFolderPath, "Family.xml");
            // A null result becomes a FileNotFoundException that names the expected Family.xml
            // path.
            Family family = FamilySerializer.LoadFromFamilyXml(familyXml);
            if (family == null)
                throw new FileNotFoundException("No readable Family.xml in " + m_assetFolderPath, familyXml);

            // The model is opened without being shown; it must be a part or an assembly, because
            // any other document kind fails the cast below.
            _Document document = m_server.Documents.Open(m_componentPath, false);
            try
            {
                ComponentDefinition definition = document is PartDocument part ? (ComponentDefinition)part.ComponentDefinition
                    : ((AssemblyDocument)document).ComponentDefinition;
                // Parameters read from Family.xml are dropped; only the model's parameters are
                // kept, in the model's order.
                family.FamilyParameters = new Collection<InventorParameter>();
                foreach (Parameter parameter in definition.Parameters)
                    family.FamilyParameters.Add(AssetVariantsHelper.FamilyParameter(parameter));
            }
            finally
            {
                // Closes without saving, in finally so the document is released even when reading
                // a parameter throws.
                document.Close(true);
            }
            return family;
        }
    }
}
