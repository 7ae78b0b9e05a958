// Stand-in for the Inventor API: an assembly's features (only the client features are held).

namespace Inventor
{
    public interface AssemblyFeatures
    {
        ClientFeatures ClientFeatures { get; }
    }
}
