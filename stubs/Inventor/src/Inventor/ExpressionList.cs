// Stand-in for the Inventor API: the list of values a parameter may take.
namespace Inventor
{
    public interface ExpressionList
    {
        int Count { get; }
    }
}
