/*
 * Adds a list of product definitions to every station; it is empty, not null, from construction.
 */
using System.Collections.Generic;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class DMStation
    {
        public List<ProductDefinition> ProductDefinitions { get; set; } = new List<ProductDefinition>();
    }
}
