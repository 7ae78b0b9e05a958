// The product's own variant row view model (missing from the sources), written from its callers.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Utils.Wpf.MvvmFoundation;

namespace Autodesk.Factory.Core.AssetVariant.ViewModels
{
    /// <summary>One variant as the publish dialog edits it: its name and parameter values.</summary>
    public class VariantViewModel : ObservableObject
    {
        public VariantViewModel(Variant variant)
        {
            Variant = variant;
            Parameters = variant.Parameters.ToDictionary(p => p.Key, p => (object)p.Value);
        }

        public Variant Variant { get; }
        public string VariantName => Variant.VariantName;
        public Dictionary<string, object> Parameters { get; }
    }
}
