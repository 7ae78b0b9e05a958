using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    public static class Representation2DDataExtensions
    {
        /// <summary>The entities of the resource's 2D representation, as stored now.</summary>
        public static IEnumerable<ObjectId> GetObjectIdsFromRepresentationData(this Representation2DData data) => data.ObjectIds;
    }
}
