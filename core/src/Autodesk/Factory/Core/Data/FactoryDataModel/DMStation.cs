using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.Utilities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A station of the process domain (one per asset instance taking part in the process, keyed
    /// by the instance's EntityId): its kind, place and size, release pattern and schedule,
    /// routing, failure data, its operations and, for operators, travel times between the
    /// processors assigned to it.
    /// </summary>
    public partial class DMStation : FactoryEntity
    {
        public DMStation()
        {
            Operations = new List<DMOperation>();
            AssignedProcessors = new List<string>();
            ReleaseSchedulingItems = new List<SchedulingItem>();
        }

        public string AssetId { get; set; }

        public string AssetName { get; set; }

        public long CADEntityHandle { get; set; }

        public StationType StationType { get; set; }

        public string ImageFilePath { get; set; }

        public Point3D Position { get; set; }

        public Size3D Size { get; set; }

        public bool IsOn { get; set; }

        public bool IsSequentialOperations { get; set; }

        public ReleaseType ReleasePattern { get; set; }

        public bool IsReleaseScheduleRepeated { get; set; }

        public List<SchedulingItem> ReleaseSchedulingItems { get; set; }

        public TimeUnit SchedulingItemsUnit { get; set; }

        public int OutputRoutingRule { get; set; }

        public bool IgnoreRoutingRuleWhenUnavailable { get; set; }

        public double MTTR { get; set; }

        public double MTTRDistributionVariability { get; set; }

        public TimeUnit MTTRTimeUnit { get; set; }

        public double MTBF { get; set; }

        public double MTBFDistributionVariability { get; set; }

        public TimeUnit MTBFTimeUnit { get; set; }

        public int TargetQuantity { get; set; }

        public TimeUnit ProductionRateTimeUnit { get; set; }

        public List<DMOperation> Operations { get; set; }

        public List<string> AssignedProcessors { get; set; }

        public double[][] TravelTimes { get; set; }

        public TimeUnit TravelTimeUnit { get; set; }
    }
}
