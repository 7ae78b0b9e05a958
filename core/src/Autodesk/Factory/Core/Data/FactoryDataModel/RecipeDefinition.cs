
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>Which asset family, and which version of it, an instance was made from.</summary>
    public class RecipeDefinition
    {
        public string AssetID { get; set; }

        public string FamilyName { get; set; }

        public string Version { get; set; }
    }
}
