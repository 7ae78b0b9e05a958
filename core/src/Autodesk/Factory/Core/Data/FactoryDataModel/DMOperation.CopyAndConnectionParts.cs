/*
 * Makes a copy of an operation by reflection and adds the connection-part lists and a few more
 * values to it. The constructor first runs the parameterless constructor. It then copies every
 * public readable and writable property, so new properties are copied with no extra code. Generic
 * lists get a new list, and the station reference is kept only on request.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Media;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    public partial class DMOperation
    {
        /// <summary>
        /// A copy of the operation: every value, its lists copied; the station it belongs to only
        /// when <paramref name="keepStation"/> is set.
        /// </summary>
        public DMOperation(DMOperation source, bool keepStation) : this()
        {
            // Indexers need arguments and one-way properties can't be copied, so the filter skips
            // them; the OutputRateTimeUnit alias and Station still pass.
            foreach (var property in typeof(DMOperation).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                object value = property.GetValue(source);
                // A List<T> is rebuilt through its IEnumerable constructor, so the copy gets its
                // own list, but the items are shared. A null list fails the IList test and is
                // copied as null.
                if (value is IList list && value.GetType().IsGenericType)
                    value = System.Activator.CreateInstance(value.GetType(), list);
                property.SetValue(this, value);
            }
            // Station was copied as a reference above; it is cleared here.
            if (!keepStation) Station = null;
        }

        public List<string> InputConnectionPartIds { get; set; } = new List<string>();
        public List<string> InputConnectionPartNames { get; set; } = new List<string>();
        public List<string> OutputConnectionPartIds { get; set; } = new List<string>();
        public List<string> OutputConnectionPartNames { get; set; } = new List<string>();
        public double ProcessTime { get; set; }
        public double PercentOperational { get; set; }
        public int Shape { get; set; }
        public Color RgbaColor { get; set; }
    }
}
