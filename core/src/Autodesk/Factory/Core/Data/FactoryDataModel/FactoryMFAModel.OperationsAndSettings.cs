/*
 * Extends the analysis model with operations, operation connections, operation-product links and
 * analysis settings; the three lists start empty, while Settings has no initializer and starts
 * null.
 */
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class FactoryMFAModel
    {
        public List<MFAOperation> OperatationList { get; set; } = new List<MFAOperation>();
        public List<MFAOperationConnection> OperationConnectionList { get; set; } = new List<MFAOperationConnection>();
        public List<MFAOperationProduct> OperationProductList { get; set; } = new List<MFAOperationProduct>();
        public AnalysisSetting Settings { get; set; }
    }
}
