using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The factory data model of one layout document: its domains (layout, process, material-flow
    /// analysis), at most one of each kind is looked up.
    /// </summary>
    public class FactoryModel
    {
        public FactoryModel()
        {
            Domains = new List<FactoryDomainModel>();
        }

        public List<FactoryDomainModel> Domains { get; set; }

        /// <summary>The layout domain, or null.</summary>
        [XmlIgnore]
        public FactoryDomainModel LayoutDomain
        {
            get { return Domains.OfType<FactoryLayoutModel>().FirstOrDefault(); }
        }

        /// <summary>The process domain, or null.</summary>
        [XmlIgnore]
        public FactoryDomainModel ProcessDomain
        {
            get { return Domains.OfType<FactoryProcessModel>().FirstOrDefault(); }
        }

        public FactoryLayoutModel GetLayoutModel()
        {
            return Domains.OfType<FactoryLayoutModel>().FirstOrDefault();
        }

        public FactoryProcessModel GetProcessModel()
        {
            return Domains.OfType<FactoryProcessModel>().FirstOrDefault();
        }
    }
}
