/*
 * Extension method that copies the cost and energy rates, the uptime and the identifier from a
 * station record onto a ResourceInstance; a null station leaves the instance untouched.
 */
#region Namespaces
using Ata = Autodesk.Factory.AutoCAD.DatabaseServices;
using Common = Autodesk.Factory.Common;
using Acdb = Autodesk.Factory.AutoCAD.DatabaseServices;
using Aco = Autodesk.Factory.AutoCAD.DatabaseServices;
using Fdm = Autodesk.Factory.Core.Data.FactoryDataModel;
#endregion
namespace Autodesk.Factory.Models
{
    public static class ResourceInstanceExtension
    {
        public static void SetBasicProperties(this ResourceInstance resourceInstance,
            Fdm.MFAStation mfaStation)
        {
            // Returns silently instead of throwing, so callers cannot tell a null station from a
            // completed copy.
            if (mfaStation == null)
                return;
            resourceInstance.SetupCostRate = mfaStation.SetupCostRate;
            resourceInstance.ProcessingCostRate = mfaStation.ProcessingCostRate;
            resourceInstance.IdleCostRate = mfaStation.IdleCostRate;
            resourceInstance.EnergyConsumptionRate = mfaStation.EnergyConsumptionRate;

            resourceInstance.PercentUptime = mfaStation.PercentageUptime;
            resourceInstance.Identifier = mfaStation.Identifier;
        } // end of SetBasicProperties
    } // end of static class ResourceInstanceExtension
}
