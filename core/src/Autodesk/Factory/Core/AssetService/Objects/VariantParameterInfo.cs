// The product's own variant parameter value (missing from the sources), written from its callers
// (parts 002, 007 and 010 read a variant's parameters as KeyValuePair<string, VariantParameterInfo>
// and take .Value): the value text. It converts from and to that text for the callers that set and
// read the values as text.
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class VariantParameterInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }

        public static implicit operator VariantParameterInfo(string value) => new VariantParameterInfo { Value = value };

        public static implicit operator string(VariantParameterInfo info) => info?.Value;

        public override string ToString() => Value;
    }
}
