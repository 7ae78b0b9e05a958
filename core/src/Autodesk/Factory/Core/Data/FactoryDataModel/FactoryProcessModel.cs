using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// The process domain: stations with their operations, the connections between operations,
    /// and the process document's settings, options, background and underlay settings as text.
    /// </summary>
    public class FactoryProcessModel : FactoryDomainModel
    {
        public FactoryProcessModel()
        {
            StationList = new List<DMStation>();
            OperationConnectionList = new List<DMOperationConnection>();
        }

        public List<DMStation> StationList { get; set; }

        public List<DMOperationConnection> OperationConnectionList { get; set; }

        public string PADocumentSettingsString { get; set; }

        public string PADocumentOptionsString { get; set; }

        public string CurrentSequenceNumber { get; set; }

        public string DWGUnderlaySettingsString { get; set; }

        /// <summary>The background image, base64 encoded.</summary>
        public string BackgroundImage { get; set; }
    }
}
