// Stand-in for the Inventor API: the point clouds of a definition (none are held).
using System.Collections;

namespace Inventor
{
    public partial interface PointClouds : IEnumerable
    {
        int Count { get; }
    }
}
