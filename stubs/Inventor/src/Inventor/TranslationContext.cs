// Stand-in for the Inventor API: how a translation is started.
namespace Inventor
{
    public interface TranslationContext
    {
        IOMechanismEnum Type { get; set; }
    }
}
