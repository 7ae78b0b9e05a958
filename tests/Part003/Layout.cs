/*
 * Builds a throwaway layout assembly for the handler tests. The constructor registers the
 * handlers, creates a temp folder with a unique name and saves a new assembly there as Plant.iam.
 * Tests then place saved parts into it with Place, optionally tagging them with factory object
 * data, call Reopen to load the assembly again from its file, and fetch handlers with Handler.
 * Dispose deletes the folder.
 */
using System;
using System.IO;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.InventorFDMUtility.DataModel;
using Inventor;

namespace Factory.Tests.InventorFDM
{
    /// <summary>A layout assembly made in the Inventor stand-in, in a temp folder, with the handlers registered.</summary>
    internal sealed class Layout : IDisposable
    {
        public readonly InventorServerClass Server = new InventorServerClass();
        /// <summary>
        /// A new GUID in N format gives each instance its own folder, so tests never share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "p003" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Not readonly, because Reopen replaces it with the document opened from the file.
        /// </summary>
        public AssemblyDocument Doc;

        public Layout()
        {
            // Handler reads the current registry that Register sets, so the handlers are in place
            // before any test asks for one.
            Register();
            Directory.CreateDirectory(Folder);
            Doc = (AssemblyDocument)Server.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            // The assembly is saved straight away so it has a full file name for Reopen, and sits
            // in the same folder as the parts placed later.
            Doc.SaveAs(Path.Combine(Folder, "Plant.iam"), false);
        }

        /// <summary>The registration the add-in's start does (README, Part 003).</summary>
        public static void Register()
        {
            // The handlers go into the cache entry for the Inventor host name, and that entry then
            // becomes the current registry.
            var inventorHandlers = EntityHandlerRegistry.RegistryCache[EntityHandlerRegistry.InventorHostName];
            inventorHandlers.RegisterHandler(typeof(FactoryAssetInstanceModel), new AssetInstanceHandler());
            inventorHandlers.RegisterHandler(typeof(FactorySublayoutInstanceModel), new SublayoutInstanceHandler());
            inventorHandlers.RegisterHandler(typeof(DWGUnderlayEntity), new DWGUnderlayHandler());
            inventorHandlers.RegisterHandler(typeof(PointCloudEntity), new PointCloudHandler());
            inventorHandlers.RegisterHandler(typeof(FactoryLayerModel), new LayerHandler());
            inventorHandlers.RegisterHandler(typeof(FactoryFloor), new FloorHandler());
            EntityHandlerRegistry.CurrentHostHandlerRegistry = inventorHandlers;
        }

        public static IEntityHandler Handler(Type entityType) => EntityHandlerRegistry.CurrentHostHandlerRegistry.GetHandler(entityType);

        /// <summary>Saves, closes and reopens the layout from its file.</summary>
        public void Reopen()
        {
            // The file name is read before Close, and the document is then opened again from that
            // path.
            string file = Doc.FullFileName;
            Doc.Close(false);
            Doc = (AssemblyDocument)Server.Documents.Open(file);
        }

        /// <summary>Places a saved part with the given factory instance data (no data when id is null).</summary>
        public ComponentOccurrence Place(string name, string id, string componentType)
        {
            var part = Server.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            // The part is saved under Folder and closed, and the occurrence is then added from
            // that file with a new transient matrix.
            string file = Path.Combine(Folder, name + ".ipt");
            part.SaveAs(file, false);
            part.Close(true);
            var occ = Doc.ComponentDefinition.Occurrences.Add(file, Server.TransientGeometry.CreateMatrix());
            // With a null id no attribute set is added, which gives an occurrence without factory
            // data; otherwise the ObjectData XML carries the id and the component type as VAL
            // attributes.
            if (id != null)
                occ.AttributeSets.Add("com.autodesk.inventor.NWMFactory").Add("ObjectData", ValueTypeEnum.kStringType,
                    "<Inventor_Factory><ObjectData Type=\"38\" Version=\"3\"><Id VAL=\"" + id + "\"/><ComponentType VAL=\"" +
                    componentType + "\"/></ObjectData></Inventor_Factory>");
            return occ;
        }

        public void Dispose()
        {
            // An IOException while deleting the folder is swallowed so disposal does not fail the
            // test.
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
