/*
 * Compares two lists of CAD entity models matched by entity handle, and fills three
 * caller-supplied lists with what to add to, update in, or delete from the target so that it
 * mirrors the source.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;

namespace Autodesk.Factory.DwgUtils
{
    public static partial class FDSModelExtensions
    {
        private static void FindDifference(IList<ICADEntityModel> source, IList<ICADEntityModel> target,
            IList<ICADEntityModel> toAddInTarget, IList<ICADEntityModel> toUpdateInTarget, IList<ICADEntityModel> toDeleteInTarget)
        {
            foreach (var sourceModel in source)
            {
                // Only the first target with the same handle is compared, so any later duplicates
                // of that handle in the target are ignored here.
                var targetModel = target.FirstOrDefault(s => s.CADEntityHandle == sourceModel.CADEntityHandle);
                if (targetModel == null)
                {
                    toAddInTarget.Add(sourceModel);
                }
                else if (!sourceModel.EqualsByDeepComparison(targetModel))
                {
                    // The source version of the entity is queued, not the target one.
                    toUpdateInTarget.Add(sourceModel);
                }
            }
            foreach (var targetModel in target)
            {
                // Each lookup scans the whole source list, so this pass makes up to source count
                // times target count comparisons.
                var sourceModel = source.FirstOrDefault(n => n.CADEntityHandle == targetModel.CADEntityHandle);
                if (sourceModel == null)
                    toDeleteInTarget.Add(targetModel);
            }
        }
    }
}
