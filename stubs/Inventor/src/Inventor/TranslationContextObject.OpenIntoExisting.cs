// Stand-in for the Inventor API: the object an import goes into.
namespace Inventor
{
    internal partial class TranslationContextObject
    {
        public object OpenIntoExisting { get; set; }
    }
}
