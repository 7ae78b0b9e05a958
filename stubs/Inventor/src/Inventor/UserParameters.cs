// Stand-in for the Inventor API: a definition's user parameters.
using System.Collections;

namespace Inventor
{
    public interface UserParameters : IEnumerable
    {
        int Count { get; }
        UserParameter this[object Index] { get; }
        UserParameter AddByValue(string Name, object Value, object UnitsSpecifier);
        UserParameter AddByExpression(string Name, string Expression, object UnitsSpecifier);
    }
}
