// Stand-in for the Inventor API: a colour.
namespace Inventor
{
    public interface Color
    {
        byte Red { get; set; }
        byte Green { get; set; }
        byte Blue { get; set; }
    }
}
