using System;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>An analysis job: it starts at a root operation and follows the operations' links.</summary>
    [Serializable]
    public class Job : Object
    {
        public ObjectId<Operation> RootOperation { get; set; }
    }
}
