// Stand-in for the Inventor API: where a translator reads or writes.
namespace Inventor
{
    public interface DataMedium
    {
        string FileName { get; set; }
    }
}
