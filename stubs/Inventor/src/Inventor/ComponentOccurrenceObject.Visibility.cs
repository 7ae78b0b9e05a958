// Stand-in for the Inventor API: a placed component: its visibility.
namespace Inventor
{
    internal partial class ComponentOccurrenceObject
    {
        public bool Visible { get; set; } = true;

    }
}
