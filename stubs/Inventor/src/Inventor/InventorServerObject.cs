// Stand-in for the Inventor API: the server application object (no Inventor server here).
namespace Inventor
{
    public partial interface InventorServerObject
    {
        Documents Documents { get; }
        ApplicationAddIns ApplicationAddIns { get; }
        TransientObjects TransientObjects { get; }
        SoftwareVersion SoftwareVersion { get; }
        string LicenseChallenge();
        void LicenseResponse(string Response);
    }
}
