// Stand-in for the Inventor API: a definition's parameters (model and user), held in memory.
using System;
using System.Collections;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    internal class ParametersObject : Parameters
    {
        internal readonly NamedItems<ParameterObject> Items = new NamedItems<ParameterObject>(p => p.Name);

        public ModelParameters ModelParameters => new ParameterView(this, false);
        public UserParameters UserParameters => new ParameterView(this, true);
        public int Count => Items.Count;
        public Parameter this[object Index] => Items.Get(Index);
        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        internal ParameterObject AddParameter(string name, object value, object units, bool isUser)
        {
            if (Items.Find(name) != null)
                throw new ArgumentException("Parameter " + name + " already exists");
            var p = new ParameterObject(name, value, units as string, isUser);
            Items.Items.Add(p);
            return p;
        }

        internal XElement ToXml()
        {
            var e = new XElement("Parameters");
            foreach (var p in Items.Items)
            {
                var x = StoredValue.Write("Parameter", p.Name, p.Value);
                x.Add(new XAttribute("User", p.IsUser), new XAttribute("IsKey", p.IsKey), new XAttribute("Units", p.Units ?? ""));
                x.Add(p.AttributeSets is AttributeSetsObject a ? a.ToXml() : null);
                e.Add(x);
            }
            return e;
        }

        internal void ReadXml(XElement e)
        {
            if (e == null) return;
            foreach (var x in e.Elements("Parameter"))
            {
                var p = AddParameter((string)x.Attribute("Name"), StoredValue.Read(x), (string)x.Attribute("Units"), (bool)x.Attribute("User"));
                p.IsKey = (bool)x.Attribute("IsKey");
                ((AttributeSetsObject)p.AttributeSets).ReadXml(x.Element("AttributeSets"));
            }
        }

        /// <summary>The model or the user parameters of the list.</summary>
        private class ParameterView : ModelParameters, UserParameters
        {
            private readonly ParametersObject m_all;
            private readonly bool m_user;
            internal ParameterView(ParametersObject all, bool user) { m_all = all; m_user = user; }
            private ParameterObject[] Mine => m_all.Items.Items.Where(p => p.IsUser == m_user).ToArray();
            public int Count => Mine.Length;
            private ParameterObject Get(object index) => index is string s ? Mine.First(p => p.Name == s) : Mine[Convert.ToInt32(index) - 1];
            ModelParameter ModelParameters.this[object Index] => Get(Index);
            UserParameter UserParameters.this[object Index] => Get(Index);
            /// <summary>
            /// A parameter added with no Name keeps the empty name here. Inventor instead assigns a
            /// default name when Name is omitted.
            /// </summary>
            public ModelParameter AddByValue(object Value, object UnitsSpecifier, string Name = "") => m_all.AddParameter(Name, Value, UnitsSpecifier, false);
            public UserParameter AddByValue(string Name, object Value, object UnitsSpecifier) => m_all.AddParameter(Name, Value, UnitsSpecifier, true);
            /// <summary>The expression is kept as text (the stand-in evaluates none).</summary>
            public UserParameter AddByExpression(string Name, string Expression, object UnitsSpecifier) => m_all.AddParameter(Name, Expression, UnitsSpecifier, true);
            public IEnumerator GetEnumerator() => Mine.GetEnumerator();
        }
    }
}
