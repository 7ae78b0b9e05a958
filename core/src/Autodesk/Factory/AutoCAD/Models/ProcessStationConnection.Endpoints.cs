using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class ProcessStationConnection
    {
        public ObjectId<ProcessStation> FromStation { get; set; }
        public ObjectId<ProcessStation> ToStation { get; set; }
        public ObjectId<ProcessOperationConnection> OperationConnection { get; set; }
    }
}
