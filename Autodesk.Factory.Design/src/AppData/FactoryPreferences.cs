/*
 * Holds the factory design preferences (floor, grid and snap settings plus one interface flag) and
 * converts them to and from an XML string with XmlSerializer. The two static methods are inverses
 * that both use the root namespace set by the XmlRoot attribute.
 */
using Autodesk.Factory.Design.AppData.Settings;
using System.IO;
using System.Xml.Serialization;

namespace Autodesk.Factory.Design.AppData
{
	[XmlRoot(Namespace = "uri:schemas.autodesk.com/Manufacturing/Factory/Design/Preferences/2009/11/16/")]
	public sealed class FactoryPreferences
	{
		/// <summary>
		/// XmlSerializer calls this parameterless constructor when deserializing, so a section
		/// missing from the XML keeps this fresh default object instead of becoming null.
		/// </summary>
		public FactoryPreferences()
		{
			this.FloorSettings = new FloorSettings();
			this.GridSettings = new GridSettings();
			this.SnapSettings = new SnapSettings();
		}

		public FloorSettings FloorSettings { get; set; } 
		public GridSettings GridSettings { get; set; }
		public SnapSettings SnapSettings { get; set; }
		
		public bool UseFactoryOnlyInterface { get; set; } 

		public static string SerializeToXmlString(FactoryPreferences preferences)
		{
			// Invariant culture keeps the writer's formatting independent of the user's locale.
			// StringWriter reports UTF-16, so the XML declaration names that encoding.
			using(StringWriter stringWriter = new StringWriter(System.Globalization.CultureInfo.InvariantCulture))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(FactoryPreferences));
				xmlSerializer.Serialize(stringWriter, preferences);
				return stringWriter.ToString();
			}
		}

		public static FactoryPreferences DeserializeFromXmlString(string value)
		{
			using (StringReader stringReader = new StringReader(value))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(FactoryPreferences));
				// Throws InvalidOperationException when the text is not valid XML for this root
				// and namespace; a null value fails earlier, in the StringReader constructor.
				return (FactoryPreferences)xmlSerializer.Deserialize(stringReader);
			}
		}
	}
}
