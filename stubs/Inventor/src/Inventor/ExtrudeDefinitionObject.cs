// Stand-in for the Inventor API: an extrusion's profile, operation and distance (cm).
using System;
using System.Globalization;
namespace Inventor
{
    internal class ExtrudeDefinitionObject : ExtrudeDefinition
    {
        internal ExtrudeDefinitionObject(ProfileObject profile, PartFeatureOperationEnum operation) { Profile = profile; Operation = operation; }
        internal ProfileObject Profile { get; }
        internal PartFeatureOperationEnum Operation { get; }
        internal double Distance { get; private set; }
        internal PartFeatureExtentDirectionEnum Direction { get; private set; }

        public void SetDistanceExtent(object Distance, PartFeatureExtentDirectionEnum ExtentDirection)
        {
            // Unlike Inventor, this stub takes no unit expressions such as "5 mm": only a number,
            // read as cm.
            this.Distance = Convert.ToDouble(Distance, CultureInfo.InvariantCulture);
            Direction = ExtentDirection;
        }
    }
}
