// Stand-in for the Inventor API: what an add-in offers the host (activation, its automation object).
namespace Inventor
{
    public interface ApplicationAddInServer
    {
        void Activate(ApplicationAddInSite AddInSiteObject, bool FirstTime);
        void Deactivate();
        void ExecuteCommand(int CommandID);
        object Automation { get; }
    }
}
