// Stand-in for the Inventor API: what a command does to the document.
namespace Inventor
{
    public enum CommandTypesEnum
    {
        kShapeEditCmdType = 1,
        kQueryOnlyCmdType = 2,
        kFilePropertyEditCmdType = 4,
        kNonShapeEditCmdType = 8
    }
}
