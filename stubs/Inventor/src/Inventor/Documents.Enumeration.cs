// Stand-in for the Inventor API: the open documents can be listed.
using System.Collections;

namespace Inventor
{
    public partial interface Documents : IEnumerable
    {
        int Count { get; }
    }
}
