// Stand-in for the iLogic API: the loaded iLogic add-in and its automation interface.
using Autodesk.iLogic.Interfaces;

namespace iLogic
{
    public class StandardAddInServer
    {
        private static StandardAddInServer s_instance;

        public static StandardAddInServer Instance => s_instance ?? (s_instance = new StandardAddInServer());

        public IiLogicAutomation ExternalApi { get; } = new Autodesk.iLogic.Automation.iLogicAutomation();
    }
}
