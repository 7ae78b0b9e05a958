namespace Autodesk.Factory.Core.AssetInstance
{
    /// <summary>Whether and how the NWC review model of an instance is made.</summary>
    public class AssetInstanceNWCOption
    {
        public bool GenerateNWC { get; set; }

        /// <summary>Wait for the model (else it is made in the background).</summary>
        public bool IsSynchronous { get; set; }

        /// <summary>Make the model even when one already exists.</summary>
        public bool ForceRegenerate { get; set; }
    }
}
