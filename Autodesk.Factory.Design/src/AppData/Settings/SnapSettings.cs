/*
 * Plain serializable data for the snap section; GridDistance is nullable, and ConnectorSpacing
 * pairs a distance with a preview distance and stays null until assigned.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class SnapSettings
	{
		public bool Enabled { get; set; }
		public int? GridDistance { get; set; }
		public SnapConnectorSpacing ConnectorSpacing { get; set; }
		public int PreviewColor { get; set; }
	}

	public sealed class SnapConnectorSpacing
	{
		public int Distance { get; set; }
		public int PreviewDistance { get; set; }
	}
}
