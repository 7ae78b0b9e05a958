// The product's own custom properties tab view model (missing from the sources), in its plainest form.
using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.ViewModels
{
    public class CustomPropertiesViewModel : PropertyGroupViewModel
    {
        public CustomPropertiesViewModel() : base("Custom") { }

        public bool DisplayInCADSupported { get; set; }
        public Dictionary<string, FactoryParameter> ParametersDict { get => Parameters; set => AddParameters(value); }
        public IEnumerable<Property> CustomProperties => Properties;
    }
}
