// Stand-in for the Inventor API: a client feature held in memory.
namespace Inventor
{
    internal class ClientFeatureItem : ClientFeature
    {
        internal ClientFeatureItem(string name) { Name = name; }
        public string Name { get; set; }
        public AttributeSets AttributeSets { get; } = new AttributeSetsObject();
    }
}
