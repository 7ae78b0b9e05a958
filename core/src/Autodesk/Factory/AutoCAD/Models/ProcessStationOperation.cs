using System;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>An operation hosted by a station: points at the operation (Op).</summary>
    [Serializable]
    public class ProcessStationOperation : Object
    {
        public ObjectId<ProcessOperation> Op { get; set; }
    }
}
