
/*
 * Power units; PropertyUnitConverter multiplies Kilowatts by 1000 to get watts.
 */
namespace Autodesk.Factory.Core.Utilities
{
    public enum EnergyConsumptionRateUnit { Watts = 0, Kilowatts = 1 }
}
