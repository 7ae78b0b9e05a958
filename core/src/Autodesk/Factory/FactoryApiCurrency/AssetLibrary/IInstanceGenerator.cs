// The product's own asset library contract (missing from the sources), from its implementer: the CAD
// host makes instances of other parameter values for the library.
using System.Collections.Generic;
using Autodesk.Factory.AssetLibrary;

namespace Autodesk.Factory.FactoryApiCurrency.AssetLibrary
{
    public interface IInstanceGenerator
    {
        /// <summary>One instance; null when it could not be made.</summary>
        IRepresentationInstance CreateInstance(AssetInstanceServiceOptions instanceServiceOptions);

        /// <summary>The instances made, by instance id.</summary>
        IDictionary<string, IRepresentationInstance> CreateInstances(IList<AssetInstanceServiceOptions> instanceServiceOptions);
    }
}
