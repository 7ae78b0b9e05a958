using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The factory objects of a drawing that are not drawing entities: here the analysis engine.</summary>
    [Serializable]
    public class FactoryDatabase
    {
        public FactoryDatabase(Database database) { Database = database; }

        public Database Database { get; }

        /// <summary>True while an optimisation run of the analysis engine is active.</summary>
        public bool IsOptimizationActive { get; set; }

        public AnalysisEngine AnalysisEngine { get; } = new AnalysisEngine();
    }
}
