// Stand-in for the Inventor API: a sketch constraint that keeps entities in a pattern.
namespace Inventor
{
    public interface PatternConstraint
    {
    }
}
