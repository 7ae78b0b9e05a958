// The product's own publish context (missing from the sources), written from its callers.
using System;
using System.IO;
using System.Threading;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    /// <summary>
    /// One publish run: its input, settings and output names, a temporary folder the asset is built
    /// in, progress reporting, cancellation, and the final copy into the target library folder.
    /// </summary>
    public partial class PublishContext
    {
        public PublishContext(string targetLibraryDirectory)
        {
            m_targetLibraryDirectory = targetLibraryDirectory;
            TemporaryPublishDirectory = Path.Combine(Path.GetTempPath(), "FactoryPublish", Guid.NewGuid().ToString("N"));
            CancelToken = CancelSource.Token;
            UpdateProgressStepLabel = ReportStepLabel;
            StepForwardProgress = ReportStepForward;
            EnablePublishCancel = enable => CanCancel = enable;
        }

        private readonly string m_targetLibraryDirectory;

        /// <summary>The folder given at creation, else the target category folder of the input.</summary>
        public string TargetLibraryDirectory => m_targetLibraryDirectory ?? PublishInput.TargetCategoryPath;
        public string TemporaryPublishDirectory { get; set; }
        public PublishInput PublishInput { get; } = new PublishInput();
        public PublishSettings PublishSettings { get; set; } = new PublishSettings();
        public PublishOutput PublishOutput { get; } = new PublishOutput();
        public CancellationTokenSource CancelSource { get; } = new CancellationTokenSource();
        public CancellationToken CancelToken { get; set; }
        public bool CanCancel { get; private set; } = true;
        public double Progress { get; private set; }
        public string ProgressStepLabel { get; private set; }

        public event EventHandler ProgressChanged;

        /// <summary>Progress reports; a host with a progress window sets its own.</summary>
        public Action<string> UpdateProgressStepLabel { get; set; }
        public Action<double, object> StepForwardProgress { get; set; }
        public Action<bool> EnablePublishCancel { get; set; }

        private void ReportStepLabel(string label) { ProgressStepLabel = label; ProgressChanged?.Invoke(this, EventArgs.Empty); }

        private void ReportStepForward(double fraction, object message)
        {
            Progress = Math.Min(1.0, Progress + fraction);
            if (message is string text) ProgressStepLabel = text;
            ProgressChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Throws when the target library folder can't be written.</summary>
        public void CheckPublishDirectoryAccess()
        {
            Directory.CreateDirectory(TargetLibraryDirectory);
            string probe = Path.Combine(TargetLibraryDirectory, ".publish-access-" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
        }

        /// <summary>Copies the built asset folder into the library (folder named after the asset); true when done.
        /// A folder built in place (it already is the target) has nothing to copy.</summary>
        public bool PublishAsset(string sourceDirectory, PublishProcessArg arg, Family family)
        {
            string target = Path.Combine(TargetLibraryDirectory, family.Name ?? PublishInput.AssetName);
            Directory.CreateDirectory(target);
            if (!string.Equals(Path.GetFullPath(sourceDirectory).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(target).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                foreach (string file in Directory.GetFiles(sourceDirectory, "*", SearchOption.AllDirectories))
                {
                    string dest = Path.Combine(target, file.Substring(sourceDirectory.Length).TrimStart(Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    File.Copy(file, dest, true);
                }
            }
            PublishOutput.FamilyDirectory = target;
            arg?.StepForwardProgressHandler?.Invoke(arg.CurrentFraction, null);
            return true;
        }
    }
}
