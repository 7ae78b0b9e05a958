// The product's own families downloader (missing from the sources), written from its caller (part
// 007's CFamiliesDownloader glue: Download, DownloadAsync, CancelDownloadAsync,
// WaitDownloadAsyncComplete). A cloud family is downloaded through its cloud adapter; other
// families are local already.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Factory.Core.AssetService.Adapters;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public class FamiliesDownloader
    {
        private readonly List<Family> m_families;
        private CancellationTokenSource m_cancellation;
        private Task m_download;

        public FamiliesDownloader(IEnumerable<Family> families)
        {
            m_families = families.ToList();
        }

        /// <summary>Downloads the families that are not complete yet, one after another.</summary>
        public void Download() => Download(CancellationToken.None);

        /// <summary>Starts the download in the background.</summary>
        public void DownloadAsync()
        {
            m_cancellation = new CancellationTokenSource();
            CancellationToken token = m_cancellation.Token;
            m_download = Task.Run(() => Download(token));
        }

        /// <summary>Stops the background download before its next family.</summary>
        public void CancelDownloadAsync() => m_cancellation?.Cancel();

        /// <summary>Blocks until the background download has ended.</summary>
        public void WaitDownloadAsyncComplete() => m_download?.Wait();

        private void Download(CancellationToken token)
        {
            foreach (CloudFamily family in m_families.OfType<CloudFamily>())
            {
                if (token.IsCancellationRequested)
                    return;
                if (!family.HasFullInfo)
                    (family.DataAdapter as CloudAssetDataAdapter)?.DownloadFamilyInfo(family);
            }
        }
    }
}
