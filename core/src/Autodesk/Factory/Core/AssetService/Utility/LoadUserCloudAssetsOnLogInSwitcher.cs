// The product's own switch (missing from the sources), from its callers: while it lives, a login does
// or does not load the user's cloud assets; disposing it brings back the earlier setting.
using System;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public sealed class LoadUserCloudAssetsOnLogInSwitcher : IDisposable
    {
        private readonly bool m_previous;

        public LoadUserCloudAssetsOnLogInSwitcher(bool loadUserCloudAssetsOnLogIn)
        {
            m_previous = LoadUserCloudAssetsOnLogIn;
            LoadUserCloudAssetsOnLogIn = loadUserCloudAssetsOnLogIn;
        }

        /// <summary>Whether a login loads the user's cloud assets.</summary>
        public static bool LoadUserCloudAssetsOnLogIn { get; private set; } = true;

        public void Dispose()
        {
            LoadUserCloudAssetsOnLogIn = m_previous;
        }
    }
}
