/*
 * Records which product an operation takes in, by id, and the quantity and batch size it uses.
 */
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The input product of a data-model operation.</summary>
    [Serializable]
    public partial class MFAOperationProduct
    {
        public string ProductId { get; set; }
        public double Quantity { get; set; }
        public double BatchSize { get; set; }
    }
}
