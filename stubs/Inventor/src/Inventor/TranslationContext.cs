// Stand-in for the Inventor API: how a translation is started.
namespace Inventor
{
    public partial interface TranslationContext
    {
        IOMechanismEnum Type { get; set; }
    }
}
