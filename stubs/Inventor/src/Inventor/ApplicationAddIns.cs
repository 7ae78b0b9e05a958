// Stand-in for the Inventor API: the add-ins loaded in the server.
namespace Inventor
{
    public partial interface ApplicationAddIns
    {
        ApplicationAddIn get_ItemById(string ClientId);
    }
}
