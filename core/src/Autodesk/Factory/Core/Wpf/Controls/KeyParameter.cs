// The product's own key parameter row of the key parameter palette (missing from the sources).
namespace Autodesk.Factory.Core.Wpf.Controls
{
    public class KeyParameter
    {
        public bool IsKey { get; set; }
        public string ParameterName { get; set; }
        public string FactoryName { get; set; }
        public string FactoryTooltip { get; set; }
        public Group ParameterGroup { get; set; }
    }
}
