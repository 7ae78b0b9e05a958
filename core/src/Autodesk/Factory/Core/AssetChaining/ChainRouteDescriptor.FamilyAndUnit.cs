using System;
using Autodesk.Factory.Core.Data.FactoryDataModel.Models;

namespace Autodesk.Factory.Core.AssetChaining
{
    public partial class ChainRouteDescriptor
    {
        public string Name { get; set; }

        /// <summary>The asset chain family whose members are placed along the route.</summary>
        public Guid AssetChainFamilyId { get; set; }

        /// <summary>The units the route's lengths are given in.</summary>
        public UnitType UnitType { get; set; }
    }
}
