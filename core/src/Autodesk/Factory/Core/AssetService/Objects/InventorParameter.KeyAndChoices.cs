namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class InventorParameter
    {
        /// <summary>Key parameters tell instances apart (they enter the block name's hash).</summary>
        public bool IsKey { get; set; }
        public string ParameterTips { get; set; }
        public string GroupName { get; set; }
        /// <summary>The values a user may pick from.</summary>
        public System.Collections.Generic.List<string> ParameterValueList { get; set; } = new System.Collections.Generic.List<string>();
        public bool AllowCustomValue { get; set; }
    }
}
