/*
 * Plain serializable data for the floor section of the preferences; Size holds length and width as
 * strings and stays null until assigned or read from XML.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class FloorSettings
	{
		public bool Visible { get; set; }
		public bool Border { get; set; }
		public FloorSize Size { get; set; }
		public int Color { get; set; }
	}

	public sealed class FloorSize
	{
		public string Length { get; set; }
		public string Width { get; set; }
	}
}
