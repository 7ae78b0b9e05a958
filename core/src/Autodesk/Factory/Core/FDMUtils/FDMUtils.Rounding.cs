using System;

namespace Autodesk.Factory.Core.FDMUtils
{
    public static partial class FDMUtils
    {
        /// <summary>Decimal places the data model keeps for positions and matrix values.</summary>
        public const int FDMDecimals = 6;

        /// <summary>The value rounded to the data model's precision (so that noise such as 1e-17 reads as 0).</summary>
        public static double GetFDMRoundedValue(double value) => Math.Round(value, FDMDecimals);
    }
}
