// The product's own asset instance model: the parameters its property expressions may use.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class FactoryAssetInstanceModel
    {
        /// <summary>Parameter values by name that the instance's property expressions can refer to.</summary>
        [XmlIgnore]
        public Dictionary<string, string> EvaluationParameters { get; } = new Dictionary<string, string>();
    }
}
