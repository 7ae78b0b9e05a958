namespace Autodesk.Factory.Core.Misc
{
    /// <summary>Extension methods of the product (015 names the class through an alias and calls none of them).</summary>
    public static class Extensions
    {
    }
}
