using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Autodesk.Factory.Common.Utility
{
    /// <summary>
    /// Makes the NWC models of asset instances in a separate process, the NWC creator program
    /// (InvAssetInstanceNWCCreator.exe, beside the running program): one model, or every model named
    /// in a list file.
    /// </summary>
    public class OutofProcessAssetInstanceNWCUtility
    {
        public enum Mode
        {
            /// <summary>The path is one model file.</summary>
            eSingleAssetInstance,
            /// <summary>The path is a text file listing model files, one a line.</summary>
            eAssetInstance
        }

        public const string CreatorProgramName = "InvAssetInstanceNWCCreator.exe";

        private readonly Mode m_mode;
        private readonly string m_path;
        private readonly bool m_force;

        public OutofProcessAssetInstanceNWCUtility(Mode mode, string path, bool forceRegenerate)
        {
            m_mode = mode;
            m_path = path;
            m_force = forceRegenerate;
        }

        /// <summary>Runs the creator program, waits for it and gives its exit code (5 is success).</summary>
        public int CreateNWCModel()
        {
            string arguments = (m_mode == Mode.eSingleAssetInstance ? "-file" : "-files") + " \"" + m_path + "\"" + (m_force ? " -force" : "");
            var startInfo = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, CreatorProgramName), arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true
            };
            using (Process process = Process.Start(startInfo))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>Runs the creator program in the background.</summary>
        public Task<int> CreateNWCModelAsync()
        {
            return Task.Run(() => CreateNWCModel());
        }
    }
}
