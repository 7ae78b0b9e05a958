// Stand-in for the Inventor API: a set of objects the host shows highlighted.
namespace Inventor
{
    public interface HighlightSet
    {
        Color Color { get; set; }
        int Count { get; }
        void AddItem(object Item);
        void Clear();
    }
}
