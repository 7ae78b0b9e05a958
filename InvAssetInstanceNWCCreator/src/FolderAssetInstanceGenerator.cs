/*
 * Converts every .iam and .ipt file found under a folder tree, reusing the list-based generator
 * for the actual conversion. PreConvert checks the folder, takes a named system mutex to keep a
 * second process off the same folder, then fills the inherited path list before the base emptiness
 * check runs. DoConvert runs the base conversion and releases the mutex in a finally block,
 * whatever the conversion does.
 */
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

using Autodesk.Factory.Common.Utility;
using System.Threading;

namespace InvAssetInstanceNWCCreator
{
    public class FolderAssetInstanceGenerator : MultipleAssetInstanceGenerator
    {
        /// <summary>
        /// Held from PreConvert until DoConvert finishes; null whenever this instance owns no
        /// mutex.
        /// </summary>
        private Mutex m_global_Mutex;

        /// <summary>
        /// Passes null to the base because the file list is only built in PreConvert, after the
        /// folder checks and the mutex are in place.
        /// </summary>
        public FolderAssetInstanceGenerator(string strAssetInstancesFolderath) : base(null)
        {
            AssetInstancesFolderPath = strAssetInstancesFolderath;
        }

        public string AssetInstancesFolderPath { get; private set; }

        protected override bool PreConvert()
        {
            // checking file path validation
            if (!Directory.Exists(AssetInstancesFolderPath))
                return false;

            // Rejects a path that exists but whose attributes lack the Directory flag.
            if (0 == (File.GetAttributes(AssetInstancesFolderPath) & FileAttributes.Directory))
                return false;

            //use mutex to prevent two program working on same folder
            string mutexName = OutputNWCUtility.GetMutexName(AssetInstancesFolderPath);
            // If another process already created this mutex, the run gives up at once instead of
            // waiting for it.
            if (Mutex.TryOpenExisting(mutexName, out m_global_Mutex) && m_global_Mutex != null)
            {
                m_global_Mutex = null;
                return false;
            }

            // Created with initial ownership, so this process holds it until DoConvert closes it.
            m_global_Mutex = new Mutex(true, mutexName);

            AssetInstancesFilePaths = GetAllValidInstanceFilesInFolder(AssetInstancesFolderPath);

            return base.PreConvert();
        }

        private static IEnumerable<string> GetAllValidInstanceFilesInFolder(string strFolder)
        {
            // Walks all subfolders; the match is a case-insensitive suffix test on the full path,
            // so both Part.IPT and Sub\Asm.iam are picked up.
            return Directory.EnumerateFiles(strFolder, "*.*", SearchOption.AllDirectories)
                        .Where(file => file.ToLower().EndsWith("iam") || file.ToLower().EndsWith("ipt")).ToList();
        }

        protected override void DoConvert()
        {
            try
            {
                // Exceptions from the conversion are swallowed here so the finally block always
                // gets to release the mutex.
                base.DoConvert();
            }
            catch (Exception)
            {
            }
            finally
            {
                if (null != m_global_Mutex)
                {
                    m_global_Mutex.Close();
                    m_global_Mutex = null;
                }
            }
        }

        protected override void PostConvet()
        {
            base.PostConvet();
        }
    }
}
