// The product's own publish destination view model (missing from the sources), written from its
// callers: where an asset is published (target kind, data source, category folder, sharing), and the
// cloud login hook the command injects.
using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public partial class PublishDestinationViewModel : IDisposable
    {
        public PublishDestinationViewModel(PublishContext context)
        {
            PublishTarget = context.PublishInput.PublishTargetType;
            TargetCategoryPath = context.PublishInput.TargetCategoryPath;
            TargetDataSource = context.PublishInput.TargetDataSource ?? LocalLibraryOf(TargetCategoryPath);
            Shared = context.PublishInput.Shared;
        }

        /// <summary>The local library (of those added to the asset data service) the category folder is in, or null.</summary>
        public static AssetDataSource LocalLibraryOf(string categoryPath)
        {
            if (string.IsNullOrEmpty(categoryPath))
                return null;
            string category = Path.GetFullPath(categoryPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            LibraryInfo library = AssetDataService.GetAllAssetLibraries().FirstOrDefault(l =>
                category.StartsWith(Path.GetFullPath(l.Path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
            return library == null ? null : new AssetDataSource(DataSourceType.Local, new LocalAssetDataAdapter(library.Path), false);
        }

        /// <summary>Signs the user in to the cloud library; true when signed in.</summary>
        public Func<bool> LogUserIn { get; set; }

        public bool TermsOfUseAccepted { get; set; }

        public PublishTargetType PublishTarget { get; set; }

        public AssetDataSource TargetDataSource { get; set; }

        public string TargetCategoryPath { get; set; }

        public bool Shared { get; set; }

        /// <summary>The category folder relative to the local library it is in, or as it is.</summary>
        public string TargetCategoryRelativePath
        {
            get
            {
                string root = (TargetDataSource?.DataAdapter as LocalAssetDataAdapter)?.RootPath;
                if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(TargetCategoryPath))
                    return TargetCategoryPath;
                string full = Path.GetFullPath(TargetCategoryPath);
                string fullRoot = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar);
                return full.StartsWith(fullRoot, StringComparison.OrdinalIgnoreCase)
                    ? full.Substring(fullRoot.Length).TrimStart(Path.DirectorySeparatorChar)
                    : TargetCategoryPath;
            }
        }

        public void Dispose()
        {
            LogUserIn = null;
        }
    }
}
