using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// Base of the domains a FactoryModel holds (layout, process, material-flow analysis), with
    /// the properties of the domain itself.
    /// </summary>
    [XmlInclude(typeof(FactoryLayoutModel))]
    [XmlInclude(typeof(FactoryProcessModel))]
    [XmlInclude(typeof(FactoryMFAModel))]
    public abstract class FactoryDomainModel
    {
        protected FactoryDomainModel()
        {
            DomainProperties = new List<Property>();
        }

        public List<Property> DomainProperties { get; set; }

        /// <summary>The host document the domain was read from.</summary>
        [XmlIgnore]
        public object NativeObject { get; set; }
    }
}
