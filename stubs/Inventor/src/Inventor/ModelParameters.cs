// Stand-in for the Inventor API: a definition's model parameters.
using System.Collections;

namespace Inventor
{
    public interface ModelParameters : IEnumerable
    {
        int Count { get; }
        ModelParameter this[object Index] { get; }
        ModelParameter AddByValue(object Value, object UnitsSpecifier, string Name = "");
    }
}
