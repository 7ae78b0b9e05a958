// Stand-in for the Inventor API: makes colours, object collections and cameras.
using System.Collections;

namespace Inventor
{
    internal partial class TransientObjectsObject
    {
        public Color CreateColor(byte Red, byte Green, byte Blue) => new ColorObject { Red = Red, Green = Green, Blue = Blue };

        public Camera CreateCamera() => new CameraObject();

        public ObjectCollection CreateObjectCollection(object Collection = null)
        {
            var collection = new ObjectCollectionObject();
            if (Collection is IEnumerable items)
                foreach (object item in items)
                    collection.Add(item);
            return collection;
        }
    }
}
