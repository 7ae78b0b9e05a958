// The product's own key parameter group (missing from the sources).
namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class Group
    {
        public string GroupName { get; set; }
    }
}
