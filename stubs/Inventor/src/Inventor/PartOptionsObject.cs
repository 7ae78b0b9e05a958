// Stand-in for the Inventor API: part options (kept; the IGES stand-in imports into the part itself either way).
namespace Inventor
{
    internal class PartOptionsObject : PartOptions
    {
        public bool EnableConstructionEnvironment { get; set; } = true;
    }
}
