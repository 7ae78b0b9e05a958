// Stand-in for the Inventor API: an add-in's automation object and activation.
namespace Inventor
{
    public partial interface ApplicationAddIn
    {
        object Automation { get; }
        bool Activated { get; }
        void Activate();
    }
}
