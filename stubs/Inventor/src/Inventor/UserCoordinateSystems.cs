// Stand-in for the Inventor API: the user coordinate systems of a component definition (an asset names
// its connectors' frames this way).
using System.Collections;

namespace Inventor
{
    public interface UserCoordinateSystems : IEnumerable
    {
        UserCoordinateSystemDefinition CreateDefinition();
        UserCoordinateSystem Add(UserCoordinateSystemDefinition Definition);
    }
}
