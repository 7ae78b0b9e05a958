/*
 * Command-line entry point that turns the first two or three arguments into one generator and runs
 * it. The mode -file, -files or -folder picks MultipleAssetInstanceGenerator with a one-item list,
 * the same class with paths read from a text file, or FolderAssetInstanceGenerator over a folder;
 * an optional third argument -force sets ForceGenerateNWC. Main parses first, prints usage on bad
 * arguments, then calls GenerateNWC, which delegates to the generator's Convert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Autodesk.Factory.Common.Utility;

namespace InvAssetInstanceNWCCreator
{
    /// <summary>
    /// Common surface for the generators so Program can hold any of them in one field and run it
    /// without knowing the mode.
    /// </summary>
    interface INwcGenerator
    {
        bool ForceGenerateNWC { get; set; }
        void Convert();
    }

    class Program
    {
        private string m_InventorFullFileName = String.Empty;
        private string m_InventorServerManifestFullFileName = String.Empty;
        private string m_NWCFullFileName = String.Empty;

        /// <summary>
        /// Set by ProcessAgrs; stays null when arguments are rejected, which GenerateNWC treats as
        /// nothing to do.
        /// </summary>
        private INwcGenerator m_nwcGenerator;
        private Program(string[] args)
        {

        }

        static int exitCode = 0;
        /// <summary>
        /// Mode and flag strings are compared case-insensitively, so -FILE and -Force also match.
        /// </summary>
        const string SingleAssetInstanceMode = "-file";
        const string MultipleAssetInstancesMode = "-files";
        const string FolderMode = "-folder";
        const string ForceMode = "-force";

        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                Program program = new Program(args);
                // Bad or unknown arguments exit with code 5 after printing usage.
                if (program.ProcessAgrs(args) == false)
                {
                    program.PrintUsage();
                    return 5;    // use 5 to be compatible with old style
                }

                try
                {
                    // 
                    // Generate NWC file
                    //
                    program.GenerateNWC();
                }
                catch (Exception ex1)
                {
                    Console.Error.WriteLine("** Exception occurred during processing:  Generate NWC file:\n" + ex1.ToString());
                    Console.Error.WriteLine(" - InvAssetInstanceNWCCreator returning Exit Code:  0");
                    // Exceptions during generation are reported on stderr and turned into exit
                    // code 0, while a normal run returns 5.
                    exitCode = 0;
                    return exitCode;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from construction and argument parsing, with the same exit code
                // 0.
                Console.Error.WriteLine("** Exception occurred during processing:  program arguments:\n" + ex.ToString());
                Console.Error.WriteLine(" - InvAssetInstanceNWCCreator returning Exit Code:  0");
                exitCode = 0;
                return exitCode;
            }
            // A completed run returns 5, the same value as the usage error.
            return 5;       // use 5 to be compatible with old style 
        }

        /// <summary>
        /// Returns null when the list file is missing, which later makes PreConvert fail; otherwise
        /// keeps only lines whose extension is .iam or .ipt in any case, e.g. C:\a\Desk.IPT is kept
        /// while notes.txt or a blank line is dropped. Lines are not trimmed.
        /// </summary>
        private static IList<string> ReadAssetInstances(string strAssetInstancesFilePath)
        {
            if (!File.Exists(strAssetInstancesFilePath))
                return null;

            var assetInstancesPath = new List<string>();
            foreach (string line in File.ReadLines(strAssetInstancesFilePath))
            {
                var strExt = Path.GetExtension(line);
                if (0 == string.Compare(strExt, ".iam", StringComparison.OrdinalIgnoreCase) || 0 == string.Compare(strExt, ".ipt", StringComparison.OrdinalIgnoreCase))
                    assetInstancesPath.Add(line);
            }
            return assetInstancesPath;
        }

        private bool ProcessAgrs(string[] args)
        {
            // valid length 
            if (args.Length < 2)
                return false;

            string strCommandLine = args[0];
            string strFilePath = args[1];
            // The third argument is optional; when absent, the null never equals -force, so
            // forcing stays off. Arguments past the third are ignored.
            string strForceOption = ((args.GetLength(0) > 2) ? args[2] : null);

            // Empty mode or path strings are rejected just like too few arguments.
            if (String.IsNullOrEmpty(strCommandLine) || String.IsNullOrEmpty(strFilePath))
                return false;

            bool bForceNwcGeneration = EqualString(strForceOption, ForceMode);

            if (EqualString(strCommandLine,SingleAssetInstanceMode))
            {
                // A single file still goes through the list generator, as a one-item list.
                var inputAssetInstancesList = new List<string>() { strFilePath };
                m_nwcGenerator = new MultipleAssetInstanceGenerator(inputAssetInstancesList);
                m_nwcGenerator.ForceGenerateNWC = bForceNwcGeneration;
            }
            else if (EqualString(strCommandLine, MultipleAssetInstancesMode))
            {
                // May yield null or an empty list; both stop the run in PreConvert rather than
                // here.
                var assetInstances = ReadAssetInstances(strFilePath);
                m_nwcGenerator = new MultipleAssetInstanceGenerator(assetInstances);
                m_nwcGenerator.ForceGenerateNWC = bForceNwcGeneration;
            }
            else if(EqualString(strCommandLine, FolderMode))
            {
                // The folder is only checked later, in the generator's PreConvert.
                m_nwcGenerator = new FolderAssetInstanceGenerator(strFilePath);
                m_nwcGenerator.ForceGenerateNWC = bForceNwcGeneration;
            }
            else
            {
                // Any other mode string counts as invalid, so Main prints usage.
                return false;
            }

            return true;
        }
        private bool EqualString(string left,string right)
        {
            return 0 == string.Compare(left, right, StringComparison.OrdinalIgnoreCase);
        }

        private void PrintUsage()
        {
            // Uses the running executable's file name so the printed examples match however the
            // file is named.
            string strExeName = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
            Console.WriteLine();
            Console.WriteLine("Please use this tool as below:");
            Console.WriteLine();

            Console.WriteLine("1. Generate NWC for an asset instance:");
            Console.WriteLine(strExeName + " " + SingleAssetInstanceMode + " <Asset Instance File Path>" + " [" + ForceMode + "]");
            Console.WriteLine("For example: " + strExeName + " " + SingleAssetInstanceMode + " " + "\"" + @"C:\Factory Assets\Conference Table_93D0AE1BE1E7C5C0291121B9DC747774.ipt" + "\"");
            Console.WriteLine();

            Console.WriteLine("2. Generate NWC for multiple asset instances:");
            Console.WriteLine(strExeName + " " + MultipleAssetInstancesMode + " <Text file path which includes multiple Asset Instance File Path>" + " [" + ForceMode + "]");
            Console.WriteLine("For example: " + strExeName + " " + MultipleAssetInstancesMode + " " + "\"" + @"C:\assetinstances.txt" + "\"");
            Console.WriteLine();
            
            Console.WriteLine("3. Generate NWC for asset instances in a folder: ");
            Console.WriteLine(strExeName + " " + FolderMode + " <Asset Instance Folder Path>" + " [" + ForceMode + "]");
            Console.WriteLine("For example: " + strExeName + " " + FolderMode + " " + "\"" + @"C:\Factory Assets\" + "\"");
            Console.WriteLine();
        }

        public void GenerateNWC()
        {
            // Guards against running when ProcessAgrs has not set a generator.
            if (null == m_nwcGenerator)
                return;
            m_nwcGenerator.Convert();
        }
    }
}
