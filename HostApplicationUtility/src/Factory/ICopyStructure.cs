// 009's own missing code: a job-data object that takes over another one's data.
namespace Factory
{
    internal interface ICopyStructure
    {
        bool Copy(ICopyStructure from);
    }
}
