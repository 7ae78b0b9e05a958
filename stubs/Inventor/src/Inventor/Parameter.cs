// Stand-in for the Inventor API: a model parameter (name, expression and units).
namespace Inventor
{
    public interface Parameter
    {
        string Name { get; }
        string Expression { get; set; }
        object Units { get; }
    }
}
