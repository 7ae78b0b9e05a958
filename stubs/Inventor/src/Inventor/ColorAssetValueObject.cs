// Stand-in for the Inventor API: a colour value of an asset.
namespace Inventor
{
    internal class ColorAssetValueObject : ColorAssetValue
    {
        public ColorAssetValueObject(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public Color Value { get; set; }
    }
}
