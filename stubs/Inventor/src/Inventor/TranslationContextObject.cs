// Stand-in for the Inventor API: a translation context.
namespace Inventor
{
    internal partial class TranslationContextObject : TranslationContext
    {
        public IOMechanismEnum Type { get; set; }
    }
}
