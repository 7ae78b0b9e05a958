/*
 * Wraps a drawing Database and exposes its ModelsContainer, which ModelsContainer.Get fetches and
 * caches in a private field. ContainerId reads the id through that property. GetContainerId first
 * checks HasModelsContainer and returns null when the database has no container. SaveModel writes
 * the container to a tab-indented XML file with DataContractSerializer.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Autodesk.Factory.Models.API
{
    public class FactoryDWGModel
    {
        private readonly string m_factorySuiteCommonPath;
        private readonly Database m_database;
        private ModelsContainer m_modelsContainer;//内部存储 container 的地方

        public FactoryDWGModel(Database realDwgDB, string factorySuiteCommonPath)
        {
            if (realDwgDB == null)
                throw new ArgumentNullException("realDwgDB");

            m_database = realDwgDB;
            m_factorySuiteCommonPath = factorySuiteCommonPath;
        }

        public Database Database
        {
            get { return m_database; }
        }

        public ModelsContainer ModelsContainer
        {
            get
            {
                // The cache field is passed by ref, so Get can fill it on the first call and reuse
                // it afterwards.
                return Autodesk.Factory.Models.ModelsContainer.Get(this, m_database, ref m_modelsContainer);
            }
        }

        public ObjectId<Container> ContainerId
        {
            get
            {
                return ModelsContainer.ObjectId;
            }
        }

        public ObjectId<Container>? GetContainerId()
        {
            // Checking first lets a database without a container yield null instead of reaching
            // the ContainerId property.
            if (!HasModelsContainer(Database))
                return null;

            return ContainerId;
        }

        public static bool HasModelsContainer(Database database)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            return Autodesk.Factory.Models.ModelsContainer.Has(database);
        }

        public void SaveModel(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);

            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.Indent = true;
            xmlSettings.IndentChars = "\t";
            // The using block disposes the writer, which flushes the XML to the file before the
            // method returns.
            using (var writer = XmlWriter.Create(fileName, xmlSettings))
            {
                // The serializer is created for the ModelsContainer type, so the XML follows that
                // type's data contract.
                DataContractSerializer oDataContractSerializer = new DataContractSerializer(typeof(ModelsContainer));
                oDataContractSerializer.WriteObject(writer, ModelsContainer);
            }
        }
    }
}
