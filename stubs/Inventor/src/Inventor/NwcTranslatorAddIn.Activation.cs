// Stand-in for the Inventor API: the NWC translator is always active and has no automation object.
namespace Inventor
{
    internal partial class NwcTranslatorAddIn
    {
        public object Automation => null;
        public bool Activated => true;
        public void Activate() { }
    }
}
