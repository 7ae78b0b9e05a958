/*
 * Writes the embedded BOM customization XML to a new file with an .xml extension in the temp
 * folder and returns its path. A missing resource raises InvalidDataException.
 */
using System.IO;
using System.Reflection;

namespace Autodesk.Factory.Common.Utility
{
	public static class BOMUtil
	{
		public static string MakeTemporaryBOMXML()
		{
			string tempFileName = Path.ChangeExtension(Path.GetTempFileName(), "xml");
			Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
				"Autodesk.Factory.Common.Resources.FactoryBOMCustomization.xml");
			if (resourceStream == null)
			{
				throw new InvalidDataException();
			}
			using (FileStream xmlFile = File.Create(tempFileName, (int)resourceStream.Length))
			{
				byte[] buffer = new byte[resourceStream.Length];
				resourceStream.Read(buffer, 0, buffer.Length);
				xmlFile.Write(buffer, 0, buffer.Length);
			}
			return tempFileName;
		}
	}
}
