/*
 * Holds the descriptor texts, working directory and thumbnail path that the publish utilities
 * read.
 */
namespace Autodesk.Factory.InvAssetCreator
{
	public class ACADPublisherContext
	{
		public ACADPublisherContext()
		{
			;
		}

		public string Descriptor { get; set; }

		public string ExtendedDescriptor { get; set; }

		public string CurrentWorkingDirectory{ get; set; }

		public string OutputThumbnailFullpath { get; set; }
	}
}
