// Stand-in for the Inventor API: how a translator is driven.
namespace Inventor
{
    public enum IOMechanismEnum
    {
        kUnspecifiedIOMechanism = 13057,
        kDataDropIOMechanism,
        kFileBrowseIOMechanism,
        kPasteSpecialIOMechanism
    }
}
