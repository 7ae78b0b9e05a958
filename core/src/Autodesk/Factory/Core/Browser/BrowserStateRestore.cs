// The product's own browser state keeper (missing from the sources): notes which nodes are expanded
// before a data source update and expands them again when disposed.
using System;
using System.Collections.Generic;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;

namespace Autodesk.Factory.Core.Browser
{
    public sealed class BrowserStateRestore : IDisposable
    {
        private readonly BrowserViewModel m_browser;
        private readonly List<string> m_expanded;

        public BrowserStateRestore(BrowserViewModel browser)
        {
            m_browser = browser;
            m_expanded = browser == null ? new List<string>() : new List<string>(browser.ExpandedNodes);
        }

        public void Dispose()
        {
            if (m_browser == null)
                return;
            foreach (string node in m_expanded)
                m_browser.ExpandedNodes.Add(node);
        }
    }
}
