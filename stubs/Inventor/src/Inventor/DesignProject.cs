// Stand-in for the Inventor API: a design project (.ipj).
namespace Inventor
{
    public interface DesignProject
    {
        string FullFileName { get; }
    }
}
