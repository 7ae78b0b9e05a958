using Autodesk.Factory.Common.Utility;

/// <summary>
/// Declares no members beyond a public parameterless constructor.
/// </summary>
public sealed class MgdSimplificationUtility : ISimplificationUtilities
{
    public MgdSimplificationUtility()
    {
    }
}
