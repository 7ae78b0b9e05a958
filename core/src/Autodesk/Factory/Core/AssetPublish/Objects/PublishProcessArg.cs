// The product's own publish progress hand-over (missing from the sources), written from its callers.
using System;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    /// <summary>What the last publish step (copying to the library) reports its progress through.</summary>
    public class PublishProcessArg
    {
        public Action<double, string> StepForwardProgressHandler { get; set; }
        public double CurrentFraction { get; set; }
    }
}
