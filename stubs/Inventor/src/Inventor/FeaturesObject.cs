// Stand-in for the Inventor API: the features of a definition; only client features are held.
using System.Collections;
using System.Xml.Linq;

namespace Inventor
{
    internal partial class FeaturesObject : PartFeatures, AssemblyFeatures, ClientFeatures
    {
        internal readonly NamedItems<ClientFeatureItem> Items = new NamedItems<ClientFeatureItem>(f => f.Name);

        public ClientFeatures ClientFeatures => this;
        public int Count => Items.Count;
        public ClientFeature this[object Index] => Items.Get(Index);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        /// <summary>Adds a client feature (the host's own add-ins create them; the stand-in keeps them).</summary>
        internal ClientFeatureItem AddClientFeature(string name)
        {
            var f = new ClientFeatureItem(name);
            Items.Items.Add(f);
            return f;
        }

        internal XElement ToXml()
        {
            var e = new XElement("ClientFeatures");
            foreach (var f in Items.Items)
                e.Add(new XElement("ClientFeature", new XAttribute("Name", f.Name), ((AttributeSetsObject)f.AttributeSets).ToXml()));
            return e;
        }

        internal void ReadXml(XElement e)
        {
            if (e == null) return;
            foreach (var x in e.Elements("ClientFeature"))
                ((AttributeSetsObject)AddClientFeature((string)x.Attribute("Name")).AttributeSets).ReadXml(x.Element("AttributeSets"));
        }
    }
}
