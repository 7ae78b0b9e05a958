using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>A station of the process analysis, with its tasks.</summary>
    [Serializable]
    public partial class ProcessStation : Object
    {
        public string AssetName { get; set; }
        public OperationCategory Category { get; set; }
        public ObjectId DefaultTask { get; set; }
        public bool IgnoreScheduleWhenUnavailable { get; set; }
        public bool IsOn { get; set; } = true;
        public int Schedule { get; set; }
        private List<ObjectId<ProcessTask>> m_tasks = new List<ObjectId<ProcessTask>>();
        public IEnumerable<ObjectId<ProcessTask>> Tasks => m_tasks.Where(id => !id.IsErased).ToList();
        public void AddTask(ProcessTask task) => m_tasks.Add(Own(task));
    }
}
