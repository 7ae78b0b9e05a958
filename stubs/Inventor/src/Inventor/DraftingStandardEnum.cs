// Stand-in for the Inventor API: drafting standards of templates.
namespace Inventor
{
    public enum DraftingStandardEnum
    {
        kDefault_DraftingStandard = 0
    }
}
