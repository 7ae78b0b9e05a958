/*
 * Holds the analysis model's products and stations in lists created empty, so callers can add to
 * them without first checking for null.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The data model: products and stations.</summary>
    [Serializable]
    public partial class FactoryMFAModel : FactoryDomainModel
    {
        public List<MFAProduct> ProductList { get; set; } = new List<MFAProduct>();
        public List<MFAStation> StationList { get; set; } = new List<MFAStation>();
    }
}
