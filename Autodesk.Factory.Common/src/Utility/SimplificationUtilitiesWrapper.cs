/*
 * Holds a settable ISimplificationUtilities implementation, null until something assigns it.
 */
namespace Autodesk.Factory.Common.Utility
{
	public static class SimplificationUtilitiesWrapper
	{
		public static ISimplificationUtilities Implementation { get; set; }
	}
}
