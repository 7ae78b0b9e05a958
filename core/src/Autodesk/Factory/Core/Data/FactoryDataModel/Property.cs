namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A named property value of an asset; the value is kept in its invariant-culture form.</summary>
    public class Property
    {
        public string InvariantName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// The value as shown to the user. Only string values are held here, and a string reads the
        /// same in every culture.
        /// </summary>
        public string ValueInCurrentCulture
        {
            get { return Value; }
        }
    }
}
