// The product's own string dictionary (missing from the sources): name-to-text pairs that serialize to XML.
using Autodesk.Factory.Collections;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class SerializableStringDictionary : SerializableDictionary<string, string>
    {
    }
}
