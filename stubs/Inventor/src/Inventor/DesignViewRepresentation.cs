// Stand-in for the Inventor API: a design view representation.

namespace Inventor
{
    public interface DesignViewRepresentation
    {
        string Name { get; }
        DesignViewTypeEnum DesignViewType { get; }
    }
}
