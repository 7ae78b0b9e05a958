using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class MFAStation
    {
        public string Name { get; set; }
        // Kept as object so that the class loads where WPF (PresentationCore) is missing.
        private object m_position;
        public Point3D? Position { get => (Point3D?)m_position; set => m_position = value; }
        public List<long> AssociatedCADEntityHandles { get; set; } = new List<long>();
        public List<string> AssociatedEntityIds { get; set; } = new List<string>();
        public List<string> OperatationIds { get; set; } = new List<string>();
    }
}
