// The product's own variant failure arguments (missing from the sources), from their handler: the
// variants that failed, and the handler's answer whether the publish stops.
using System;
using System.Collections.Generic;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public class VariantGenerationErrorArgs : EventArgs
    {
        public VariantGenerationErrorArgs(IEnumerable<VariantParallelProcessData> failedVariantList)
        {
            FailedVariantList = failedVariantList;
        }

        public IEnumerable<VariantParallelProcessData> FailedVariantList { get; }

        public bool CancelPublish { get; set; }
    }
}
