// The product's own layout exchange API implementation (missing from the sources), written from its
// callers: the layout of a host document through the host's data-model handler (Host).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.FDSAPI.Currency;
using Autodesk.Factory.PublicAPI.Currency;

namespace Autodesk.Factory.Core.PublicAPIImpl
{
    /// <summary>
    /// Turns a host document's layout into flat rows and writes edited rows back. Both public
    /// methods reach the layout through the host's data-model handler for the Layout domain. ToRow
    /// builds each row that GetLayoutModel returns, and UpdateLayout reads the same fields back.
    /// </summary>
    public class FactoryFDSAPI : IFactoryFDSAPI, IFactoryAPI
    {
        /// <summary>The document's asset instances as flat rows: asset, layer (visible when the layer is
        /// on), position, key parameters and the custom instance properties.</summary>
        public IFDSLayout GetLayoutModel(object document)
        {
            // A document without a factory model or layout model yields null rather than an empty
            // layout.
            FactoryModel model = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(document, DomainType.Layout);
            FactoryLayoutModel layout = model == null ? null : model.GetLayoutModel();
            if (layout == null)
                return null;
            // A null layer list counts as empty, so ToRow's lookup finds no layer and marks every
            // instance visible.
            List<FactoryLayerModel> layers = layout.FactoryLayerList ?? new List<FactoryLayerModel>();
            // A null instance list gives an empty row array. Rows keep the layout's instance
            // order.
            return new FDSLayout
            {
                LayoutFilePath = layout.LayoutFilePath,
                AssetInstanceList = (layout.AssetInstanceList ?? new List<FactoryAssetInstanceModel>())
                    .Select(instance => (IFDSAssetInstance)ToRow(instance, layers)).ToArray()
            };
        }

        /// <summary>Applies the rows to the document: an instance with a known InstanceID gets the row's
        /// layer, position, key-parameter values and custom property values; layers the rows name and
        /// the document lacks are added first.</summary>
        public void UpdateLayout(IFDSLayout layout, object document)
        {
            FactoryModel model = Host.FactoryDataModelHandler.GetFactoryModelFromCADLayout(document, DomainType.Layout);
            FactoryLayoutModel current = model == null ? null : model.GetLayoutModel();
            // Nothing changes when the document has no layout or the caller passes no rows.
            if (current == null || layout == null || layout.AssetInstanceList == null)
                return;

            List<FactoryLayerModel> layers = current.FactoryLayerList ?? new List<FactoryLayerModel>();
            // Collects the layer names the rows use and the document lacks, once each, skipping
            // empty names, and creates them switched on. For example, rows naming "A", "A", "B"
            // and "" against a document holding "B" create one layer, "A".
            List<FactoryLayerModel> newLayers = layout.AssetInstanceList
                .Select(row => row.LayerName).Where(name => !string.IsNullOrEmpty(name)).Distinct()
                .Where(name => !layers.Any(l => l.LayerName == name))
                .Select(name => new FactoryLayerModel { LayerName = name, LayerOn = true }).ToList();
            // New layers are added before any instance is updated.
            if (newLayers.Count > 0)
                Host.FactoryDataModelHandler.AddLayers(document, newLayers);

            List<FactoryAssetInstanceModel> sources = new List<FactoryAssetInstanceModel>();
            List<FactoryAssetInstanceModel> targets = new List<FactoryAssetInstanceModel>();
            foreach (IFDSAssetInstance row in layout.AssetInstanceList)
            {
                // Rows are matched to instances by InstanceID against EntityId; a row without a
                // match is skipped. With duplicate ids the first instance wins.
                FactoryAssetInstanceModel target = current.AssetInstanceList.FirstOrDefault(i => i.EntityId == row.InstanceID);
                if (target == null)
                    continue;
                // The source starts as a copy of the target's fields. Key parameters are rebuilt
                // as new objects, so setting values below leaves the target's own key parameter
                // list unchanged.
                FactoryAssetInstanceModel source = new FactoryAssetInstanceModel
                {
                    EntityId = target.EntityId,
                    Name = target.Name,
                    NativeObject = target.NativeObject,
                    Recipe = target.Recipe,
                    // What the row does not carry stays as the target has it.
                    InstanceName = target.InstanceName,
                    VariantID = target.VariantID,
                    NPLS_Model = target.NPLS_Model,
                    BoundingBox = target.BoundingBox,
                    Pivot = target.Pivot,
                    NonKeyParameterList = target.NonKeyParameterList,
                    KeyParameterList = target.KeyParameterList.Select(k => new AssetKeyParameter { Name = k.Name, FactoryName = k.FactoryName, GroupName = k.GroupName, ParameterTips = k.ParameterTips, Value = k.Value, Expression = k.Expression, Values = k.Values, AllowCustomValue = k.AllowCustomValue, Type = k.Type, UnitsType = k.UnitsType }).ToList(),
                    InstanceProperties = new FactoryAssetInstancePropertyModel
                    {
                        InstancePropertyGroups = target.InstanceProperties.InstancePropertyGroups.Select(g => new PropertyGroup(g)).ToList()
                    }
                };
                // Layer and position are taken from the row as they stand, including null.
                source.LayerName = row.LayerName;
                source.Position = row.Position;
                // Parameters are matched by name; names the instance lacks are ignored, and a null
                // list counts as empty.
                foreach (IFDSAssetParameter parameter in row.ParameterList ?? new IFDSAssetParameter[0])
                {
                    AssetKeyParameter key = source.KeyParameterList.FirstOrDefault(k => k.Name == parameter.Name);
                    if (key != null)
                        key.Value = parameter.Value;
                }
                PropertyGroup custom = source.InstanceProperties.CustomPropertiesGroup(false);
                foreach (IFDSInstanceProperty property in row.InstancePropertyList ?? new IFDSInstanceProperty[0])
                {
                    Property existing = custom == null ? null : custom.GetProperty(property.Name);
                    // A custom property changes only when it already exists and the row marks it
                    // editable. ToRow sets that flag from the group's PropertySetEditable.
                    if (existing != null && property.EditableByUser)
                        existing.Value = property.Value;
                }
                // Sources and targets stay parallel: the same index holds the edited copy and the
                // instance it replaces.
                sources.Add(source);
                targets.Add(target);
            }
            // One handler call applies every matched row, and it is made only when at least one
            // row matched.
            if (sources.Count > 0)
                Host.FactoryDataModelHandler.UpdateAssetInstances(document, sources, targets);
        }

        /// <summary>
        /// An instance counts as visible when its layer is switched on or is not in the layer list.
        /// The instance's Recipe must not be null.
        /// </summary>
        private static FDSAssetInstance ToRow(FactoryAssetInstanceModel instance, List<FactoryLayerModel> layers)
        {
            FactoryLayerModel layer = layers.FirstOrDefault(l => l.LayerName == instance.LayerName);
            PropertyGroup custom = instance.InstanceProperties == null ? null : instance.InstanceProperties.CustomPropertiesGroup(false);
            return new FDSAssetInstance
            {
                InstanceID = instance.EntityId,
                Visible = layer == null || layer.LayerOn,
                AssetID = instance.Recipe.AssetID,
                AssetVersion = instance.Recipe.Version,
                LayerName = instance.LayerName,
                Position = instance.Position,
                ParameterList = instance.KeyParameterList
                    .Select(k => (IFDSAssetParameter)new FDSAssetParameter { Name = k.Name, Value = k.Value }).ToArray(),
                InstancePropertyList = (custom == null ? new List<Property>() : custom.Properties)
                    .Select(p => (IFDSInstanceProperty)new FDSAssetInstanceProperty
                    {
                        // InvariantName is used as the row's name because UpdateLayout looks the
                        // property up again by that name through GetProperty.
                        Name = p.InvariantName,
                        Value = p.Value,
                        DataType = p.DataType,
                        Category = p.Category,
                        EditableByUser = custom.PropertySetEditable
                    }).ToArray()
            };
        }
    }
}
