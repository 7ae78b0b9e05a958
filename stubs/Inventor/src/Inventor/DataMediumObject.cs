// Stand-in for the Inventor API: a file target for translators.
namespace Inventor
{
    internal class DataMediumObject : DataMedium
    {
        public string FileName { get; set; }
    }
}
