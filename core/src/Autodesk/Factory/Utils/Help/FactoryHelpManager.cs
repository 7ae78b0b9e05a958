// The product's own help launcher (missing from the sources): opens the help page of a topic in the
// system's browser. The help location is the installation's "Help" folder.
using System;
using System.Diagnostics;
using System.IO;

namespace Autodesk.Factory.Utils.Help
{
    public static class FactoryHelpManager
    {
        /// <summary>The help start page of the installation.</summary>
        public static string GetHelpPath() =>
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "index.html");

        /// <summary>Opens the help page of the topic (its id is passed as contextId).</summary>
        public static void ShowFactoryHelp(string topicId)
        {
            var uri = new UriBuilder(new Uri(GetHelpPath())) { Query = "contextId=" + Uri.EscapeDataString(topicId ?? string.Empty) }.Uri;
            Process.Start(uri.AbsoluteUri);
        }
    }
}
