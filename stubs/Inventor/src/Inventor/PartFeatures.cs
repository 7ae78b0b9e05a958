// Stand-in for the Inventor API: a part's features (only the client features are held).

namespace Inventor
{
    public partial interface PartFeatures
    {
        ClientFeatures ClientFeatures { get; }
    }
}
