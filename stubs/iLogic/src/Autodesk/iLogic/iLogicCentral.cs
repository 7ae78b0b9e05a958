// Stand-in for the iLogic API: the loaded add-in's entry; Instance is null until the host loads iLogic.
using Autodesk.iLogic.Interfaces;

namespace Autodesk.iLogic
{
    public class iLogicCentral
    {
        public static iLogicCentral Instance { get; set; }

        public IiLogicAutomation ExternalApi { get; set; } = new Automation.iLogicAutomation();
    }
}
