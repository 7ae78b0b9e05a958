using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.Interfaces;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// An asset instance of a layout: which family and version it comes from (Recipe), its
    /// variant, its key and non-key parameters, its instance properties, its placement, bounding
    /// box and pivot.
    /// </summary>
    public partial class FactoryAssetInstanceModel : FactoryInstance
    {
        private IStringValueConverter propertiesEvaluator;

        public FactoryAssetInstanceModel()
        {
            Recipe = new RecipeDefinition();
            KeyParameterList = new List<AssetKeyParameter>();
            NonKeyParameterList = new List<AssetKeyParameter>();
            InstanceProperties = FactoryAssetInstancePropertyModel.Create();
            BoundingBox = Rect3D.Empty;
            Pivot = Matrix3D.Identity;
        }

        public string VariantID { get; set; }

        public RecipeDefinition Recipe { get; set; }

        public List<AssetKeyParameter> KeyParameterList { get; set; }

        public List<AssetKeyParameter> NonKeyParameterList { get; set; }

        public FactoryAssetInstancePropertyModel InstanceProperties { get; set; }

        /// <summary>Non-parallel link data; null when the instance has none.</summary>
        public AssetNPLSModel NPLS_Model { get; set; }

        public Rect3D BoundingBox { get; set; }

        public Matrix3D Pivot { get; set; }

        /// <summary>
        /// Keeps the converter used to show this instance's parameter and property values in the
        /// document's units.
        /// </summary>
        public void InitPropertiesEvaluator(IStringValueConverter converter)
        {
            propertiesEvaluator = converter;
        }

        /// <summary>
        /// True when both instances have the same key parameters (same names with the same value
        /// and expression), in any order.
        /// </summary>
        public bool EqualKeyParameterList(FactoryAssetInstanceModel other)
        {
            if (other == null)
            {
                return false;
            }
            List<AssetKeyParameter> mine = KeyParameterList ?? new List<AssetKeyParameter>();
            List<AssetKeyParameter> theirs = other.KeyParameterList ?? new List<AssetKeyParameter>();
            if (mine.Count != theirs.Count)
            {
                return false;
            }
            foreach (AssetKeyParameter parameter in mine)
            {
                AssetKeyParameter match = theirs.FirstOrDefault(p => p.Name == parameter.Name);
                if (match == null || match.Value != parameter.Value || match.Expression != parameter.Expression)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
