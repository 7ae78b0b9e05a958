using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models.API;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The resources of a drawing: its factory model, made on first use.</summary>
    [Serializable]
    public class ResourceService
    {
        [NonSerialized] private FactoryDWGModel m_factoryModel;

        public ResourceService(Database database) { Database = database; }

        public Database Database { get; }

        public FactoryDWGModel FactoryModel => m_factoryModel ?? (m_factoryModel = new FactoryDWGModel(Database, string.Empty));
    }
}
