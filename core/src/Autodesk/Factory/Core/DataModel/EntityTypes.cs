using System;
using System.Runtime.CompilerServices;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.DataModel
{
    /// <summary>
    /// The layout's entity types, each named in a method of its own. Mono resolves typeof() when
    /// it compiles a method, and the types with WPF members cannot load under Mono, so code that
    /// works on layers or floors must not name the other types in the same method.
    /// </summary>
    internal static class EntityTypes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type Layer() { return typeof(FactoryLayerModel); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type Floor() { return typeof(FactoryFloor); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type DWGUnderlay() { return typeof(DWGUnderlayEntity); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type PointCloud() { return typeof(PointCloudEntity); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type SublayoutInstance() { return typeof(FactorySublayoutInstanceModel); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type AssetInstance() { return typeof(FactoryAssetInstanceModel); }
    }
}
