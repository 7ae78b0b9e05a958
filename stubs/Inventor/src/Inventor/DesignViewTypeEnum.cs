// Stand-in for the Inventor API: kinds of design view representation.
namespace Inventor
{
    public enum DesignViewTypeEnum
    {
        kMasterDesignViewType = 62209,
        kPublicDesignViewType = 62210,
        kPrivateDesignViewType = 62211
    }
}
