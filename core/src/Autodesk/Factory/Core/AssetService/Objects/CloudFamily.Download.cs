using System.Threading.Tasks;
using Autodesk.Factory.Core.AssetService.Adapters;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class CloudFamily
    {
        private Task m_download;

        /// <summary>Starts fetching the family from its cloud adapter (in the background).</summary>
        public void DownloadAsync()
        {
            CloudAssetDataAdapter adapter = DataAdapter as CloudAssetDataAdapter;
            m_download = Task.Run(() =>
            {
                if (adapter != null)
                    adapter.DownloadFamilyInfo(this);
            });
        }

        /// <summary>Waits until the download DownloadAsync started has ended (at once when none was started).</summary>
        public void WaitDownloadAsyncComplete()
        {
            if (m_download != null)
                m_download.Wait();
        }
    }
}
