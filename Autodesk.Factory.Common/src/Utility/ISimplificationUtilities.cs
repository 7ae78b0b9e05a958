/*
 * Contract for simplification steps on Inventor documents: making a derived part using an options
 * file, copying asset data or a named sketch, and deleting temporary publish files.
 */
using Inventor;
namespace Autodesk.Factory.Common.Utility
{
    public interface ISimplificationUtilities
    {
        bool CreateDerivedPartForContentBuilderDocument(Document document, string derivedPartFilePath, string simplifyOptionFilePath);

        bool CopyAssetData(Document sourceDoc, Document targetDoc, bool isShrinkwrapAssembly);

        bool CopySketch(Document sourceDoc, Document targetDoc, string sketchName);

        void DeleteOriginalFilesInTempPublishDirectory(string derivedPartFilePath);
    }
}
