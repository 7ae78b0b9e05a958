// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>An action of an associative network.</summary>
    [Serializable]
    public class AssocAction : DBObject
    {
        public ObjectId OwningNetworkId => OwnerId;
    }
}
