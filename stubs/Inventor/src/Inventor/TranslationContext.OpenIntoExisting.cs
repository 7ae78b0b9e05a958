// Stand-in for the Inventor API: the object an import goes into (null: a new document).
namespace Inventor
{
    public partial interface TranslationContext
    {
        object OpenIntoExisting { get; set; }
    }
}
