using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Inventor;

namespace Autodesk.Factory.Common.Utility
{
    /// <summary>
    /// Makes .nwc models from Inventor models: opens each model with the Inventor server and saves a
    /// copy through the NWC translator add-in.
    /// </summary>
    public class OutputNWCUtility
    {
        private const string NwcTranslatorClientId = "{29415E95-C03F-4974-BCB3-C12821DBB04D}";

        private readonly string m_inputAssetInstancesPath;
        private readonly string m_targetFolder;
        private readonly bool m_inputIsList;

        /// <summary>
        /// One model path, or a .txt file listing one model path a line; each .nwc is written beside
        /// its model.
        /// </summary>
        public OutputNWCUtility(string inputAssetInstancesPath)
        {
            m_inputAssetInstancesPath = inputAssetInstancesPath;
            m_inputIsList = string.Equals(Path.GetExtension(inputAssetInstancesPath), ".txt", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// One model whose .nwc is written into targetFolder.
        /// </summary>
        public OutputNWCUtility(string inventorFullFileName, string targetFolder)
        {
            m_inputAssetInstancesPath = inventorFullFileName;
            m_targetFolder = targetFolder;
        }

        /// <summary>
        /// The name of the mutex that marks a folder as being converted; the same for any spelling of
        /// the folder's path (a mutex name may not hold a backslash).
        /// </summary>
        public static string GetMutexName(string folder)
        {
            string fullPath = Path.GetFullPath(folder).TrimEnd('\\', '/').ToLowerInvariant();
            return "FactoryAssetInstanceNWC_" + fullPath.Replace('\\', '_').Replace('/', '_').Replace(':', '_');
        }

        /// <summary>
        /// Converts every model; a model that fails is traced and the rest still run. True when all
        /// were converted.
        /// </summary>
        public bool CreateNWCModel()
        {
            IEnumerable<string> models = m_inputIsList
                ? File.ReadAllLines(m_inputAssetInstancesPath).Where(line => line.Trim().Length != 0)
                : new[] { m_inputAssetInstancesPath };

            InventorServer server = new InventorServerClass();
            TranslatorAddIn translator = (TranslatorAddIn)server.ApplicationAddIns.get_ItemById(NwcTranslatorClientId);
            bool allDone = true;
            foreach (string model in models)
            {
                try
                {
                    Document doc = server.Documents.Open(model, false);
                    try
                    {
                        DataMedium target = server.TransientObjects.CreateDataMedium();
                        target.FileName = Path.Combine(m_targetFolder ?? Path.GetDirectoryName(Path.GetFullPath(model)), Path.GetFileNameWithoutExtension(model) + ".nwc");
                        TranslationContext context = server.TransientObjects.CreateTranslationContext();
                        context.Type = IOMechanismEnum.kFileBrowseIOMechanism;
                        translator.SaveCopyAs(doc, context, server.TransientObjects.CreateNameValueMap(), target);
                    }
                    finally
                    {
                        doc.Close(true);
                    }
                }
                catch (System.Exception e)
                {
                    Trace.WriteLine("CreateNWCModel failed for " + model + ": " + e.Message);
                    allDone = false;
                }
            }
            return allDone;
        }

        /// <summary>
        /// The one model's .nwc made by the NWC creator program in its own process, beside the model
        /// (the publish's target folder).
        /// </summary>
        public Task CreateNWCModelAsync()
        {
            return new OutofProcessAssetInstanceNWCUtility(OutofProcessAssetInstanceNWCUtility.Mode.eSingleAssetInstance, m_inputAssetInstancesPath, true).CreateNWCModelAsync();
        }
    }
}
