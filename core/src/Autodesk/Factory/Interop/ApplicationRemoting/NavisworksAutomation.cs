// Stand-in for the product's Navisworks automation (a remote host program): a plain stand-in.
using System.Collections.Generic;

namespace Autodesk.Factory.Interop.ApplicationRemoting
{
    /// <summary>Drives a Navisworks program. It stands for an installed one; the layouts asked for are recorded.</summary>
    public class NavisworksAutomation
    {
        public bool IsNavisworksIntalled { get; set; } = true;
        public List<string> OpenedLayouts { get; } = new List<string>();
        public void OpenLayout(string layoutPath) { lock (OpenedLayouts) OpenedLayouts.Add(layoutPath); }
    }
}
