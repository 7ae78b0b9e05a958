// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System.Threading;
namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class PointCloudItem
    {
        private static int s_lastItemId;

        /// <summary>The item's number, by which regions are shown or hidden.</summary>
        public int ItemId { get; } = Interlocked.Increment(ref s_lastItemId);
    }
}
