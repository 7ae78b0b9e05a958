// The product's own guide window (missing from the sources), in its plainest form: a window showing
// the guide's current page in a web browser control. Links (navigated to or clicked in the page) whose
// scheme is a registered host name go to that host's handler (with the link's path); others become the
// current page.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Autodesk.Factory.Core.Guidance
{
    public class GuideWindow : Form
    {
        private readonly Dictionary<string, IGuideLinkHandler> m_handlers = new Dictionary<string, IGuideLinkHandler>(StringComparer.OrdinalIgnoreCase);
        private readonly WebBrowser m_page = new WebBrowser { Dock = DockStyle.Fill };
        private Uri m_homePage;

        public GuideWindow()
        {
            FormBorderStyle = FormBorderStyle.None;
            Controls.Add(m_page);
            m_page.Navigating += (s, e) =>
            {
                if (e.Url != null && e.Url.IsAbsoluteUri && m_handlers.ContainsKey(e.Url.Scheme))
                {
                    e.Cancel = true;
                    Navigate(e.Url);
                }
            };
        }

        public Uri HomePage
        {
            get => m_homePage;
            set { m_homePage = value; Navigate(value); }
        }

        public Uri CurrentPage { get; private set; }
        public bool AllowRefresh { get; set; }

        public void RegisterExternalLinkHandler(string hostName, IGuideLinkHandler handler) => m_handlers[hostName] = handler;

        public void Navigate(Uri link)
        {
            if (link != null && link.IsAbsoluteUri && m_handlers.TryGetValue(link.Scheme, out var handler))
            {
                handler.ExternalLinkClicked(link.AbsolutePath);
                return;
            }
            CurrentPage = link;
            if (link != null)
                m_page.Navigate(link.OriginalString);
        }
    }
}
