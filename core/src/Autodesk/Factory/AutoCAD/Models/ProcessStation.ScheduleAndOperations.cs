using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    public partial class ProcessStation
    {
        private ProcessOperation m_operation;
        private List<float> m_scheduleTimes = new List<float>(), m_scheduleQuantities = new List<float>();
        private Dictionary<long, float> m_travelTimes = new Dictionary<long, float>();

        public string Identifier { get; set; }
        public string ImageFilePath { get; set; }
        public double PosX { get; set; }
        public double PosY { get; set; }
        public double PosZ { get; set; }
        public double SizeX { get; set; }
        public double SizeY { get; set; }
        public double SizeZ { get; set; }
        public ColorRGBA Color { get; set; }
        public StationArrivalStyle ArrivalStyle { get; set; }
        public bool IsRepeatSchedule { get; set; }
        public bool IsSequentialOperations { get; set; }
        public TimeUnitMgd SourceScheduleTimeUnit { get; set; }
        public TimeUnitMgd OperatorTravelTimeUnit { get; set; }

        /// <summary>The station's own IO operation, which lists the operations the station hosts.</summary>
        public ProcessOperation Operation => m_operation ?? (m_operation = new ProcessOperation());

        /// <summary>Operations of a station that runs them one after the other, in order.</summary>
        public List<ProcessOperation> SequentialOperations { get; } = new List<ProcessOperation>();

        public float[] SourceScheduleTimes => m_scheduleTimes.ToArray();
        public float[] SourceScheduleQuantities => m_scheduleQuantities.ToArray();

        /// <summary>Adds a release: the quantity released at the time.</summary>
        public void AddSourceSchedule(float time, float quantity)
        {
            m_scheduleTimes.Add(time);
            m_scheduleQuantities.Add(quantity);
        }

        /// <summary>The operator's travel time from location i to j (0 when not set).</summary>
        public float GetOperatorTravelTimeCell(int i, int j) => m_travelTimes.TryGetValue(((long)i << 32) | (uint)j, out var t) ? t : 0f;
        public void SetOperatorTravelTimeCell(int i, int j, float time) => m_travelTimes[((long)i << 32) | (uint)j] = time;

        /// <summary>Hosts the operation on this station.</summary>
        public void AssignOperation(ObjectId operationId) =>
            Operation.AddStationOperation(Database, new ProcessStationOperation { Op = new ObjectId<ProcessOperation>(operationId) });
    }
}
