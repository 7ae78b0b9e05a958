// Stand-in for the Inventor API: an attached point cloud's range box.
namespace Inventor
{
    internal partial class PointCloudItem
    {
        /// <summary>The stand-in reads no points: the box is the cloud's placed origin.</summary>
        public Box RangeBox
        {
            get
            {
                var o = new PointObject();
                o.TransformBy(m_transform);
                return new BoxObject { MinPoint = o, MaxPoint = new PointObject { X = o.X, Y = o.Y, Z = o.Z } };
            }
        }
    }
}
