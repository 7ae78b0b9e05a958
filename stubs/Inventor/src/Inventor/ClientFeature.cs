// Stand-in for the Inventor API: a client feature (a named holder of attribute sets).

namespace Inventor
{
    public interface ClientFeature
    {
        string Name { get; set; }
        AttributeSets AttributeSets { get; }
    }
}
