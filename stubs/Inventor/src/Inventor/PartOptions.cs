// Stand-in for the Inventor API: application options for parts.
namespace Inventor
{
    public interface PartOptions
    {
        bool EnableConstructionEnvironment { get; set; }
    }
}
