// Stand-in for the Inventor API: a definition's user coordinate systems, named UCS1, UCS2, ... when made,
// kept with the document's file as name and 16 matrix values.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Inventor
{
    internal class UserCoordinateSystemsObject : UserCoordinateSystems
    {
        private readonly List<UserCoordinateSystemObject> m_items = new List<UserCoordinateSystemObject>();

        public UserCoordinateSystemDefinition CreateDefinition() => new UserCoordinateSystemDefinitionObject();

        public UserCoordinateSystem Add(UserCoordinateSystemDefinition Definition)
        {
            var ucs = new UserCoordinateSystemObject { Name = "UCS" + (m_items.Count + 1) };
            Definition.Transformation.GetMatrixData(ref ucs.Frame.Data);
            m_items.Add(ucs);
            return ucs;
        }

        public IEnumerator GetEnumerator() => m_items.GetEnumerator();

        /// <summary>
        /// Persistence of this stub only: each system becomes one element holding its name and its
        /// 16 frame values as round-trip text; Inventor keeps user coordinate systems inside its
        /// own document file.
        /// </summary>
        internal IEnumerable<XElement> ToXml() => m_items.Select(u => new XElement("UserCoordinateSystem", new XAttribute("Name", u.Name),
            string.Join(" ", u.Frame.Data.Select(v => v.ToString("R", CultureInfo.InvariantCulture)))));

        internal void ReadXml(IEnumerable<XElement> elements)
        {
            foreach (XElement e in elements)
            {
                var ucs = new UserCoordinateSystemObject { Name = (string)e.Attribute("Name") };
                ucs.Frame.Data = e.Value.Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                m_items.Add(ucs);
            }
        }
    }
}
