/*
 * Plain serializable data for the grid section; Visible is typed as GridSpacing, an object with an
 * integer Major and a string Minor, not a flag.
 */
namespace Autodesk.Factory.Design.AppData.Settings
{
	public sealed class GridSettings
	{
		public GridSpacing Visible { get; set; }
		public bool Major { get; set; }
		public bool Minor { get; set; }
		public bool XYAxes { get; set; }
		public bool CoordinateSystem { get; set; }
		public int MajorColor { get; set; }
		public int MinorColor { get; set; }
	}

	public sealed class GridSpacing 
	{ 
		public int Major { get; set; }
		public string Minor { get; set; }
	}
}
