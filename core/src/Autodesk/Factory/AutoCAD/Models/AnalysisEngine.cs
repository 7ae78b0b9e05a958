using System;
using System.Collections.Generic;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The jobs (routings through operations) the analysis runs.</summary>
    [Serializable]
    public class AnalysisEngine
    {
        public IList<ObjectId<Job>> Jobs { get; } = new List<ObjectId<Job>>();
    }
}
