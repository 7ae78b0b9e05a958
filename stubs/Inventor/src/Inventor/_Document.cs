// Stand-in for the Inventor API: the document interface that Documents.Add and Open return.
namespace Inventor
{
    public interface _Document : Document
    {
    }
}
