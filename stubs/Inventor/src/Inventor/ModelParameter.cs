// Stand-in for the Inventor API: a model parameter.

namespace Inventor
{
    public interface ModelParameter : Parameter
    {
    }
}
