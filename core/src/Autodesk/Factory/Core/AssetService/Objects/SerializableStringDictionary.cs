using System.Collections.Generic;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>Name-to-text data of an asset (the definition property defaults).</summary>
    public class SerializableStringDictionary : Dictionary<string, string>
    {
    }
}
