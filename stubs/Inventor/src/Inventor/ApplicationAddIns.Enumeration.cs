// Stand-in for the Inventor API: the loaded add-ins can be listed.
using System.Collections;

namespace Inventor
{
    public partial interface ApplicationAddIns : IEnumerable
    {
        int Count { get; }
    }
}
