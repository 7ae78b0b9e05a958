using System.Collections.Generic;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The layout domain: the layout file and its units and Inventor project, and the lists of its
    /// asset instances, sub-layout instances, layers, floors, DWG underlays and point clouds.
    /// </summary>
    public class FactoryLayoutModel : FactoryDomainModel
    {
        public string LayoutFilePath { get; set; }

        public string LayoutName { get; set; }

        /// <summary>The document's length unit, as the name of a LengthUnit value.</summary>
        public string DocumentUnit { get; set; }

        public string InventorProjectName { get; set; }

        public List<FactoryAssetInstanceModel> AssetInstanceList { get; set; }

        public List<FactorySublayoutInstanceModel> SublayoutInstanceList { get; set; }

        public List<FactoryLayerModel> FactoryLayerList { get; set; }

        public List<FactoryFloor> FactoryFloorList { get; set; }

        public List<DWGUnderlayEntity> DWGUnderlayInstanceList { get; set; }

        public List<PointCloudEntity> PointCloudInstanceList { get; set; }
    }
}
