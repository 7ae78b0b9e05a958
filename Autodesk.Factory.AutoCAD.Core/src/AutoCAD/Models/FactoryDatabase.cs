using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>The factory objects of a drawing that are not drawing entities: the analysis engine and the resources.</summary>
    /// <remarks>Kept in part 002 (not core/): its resource service hands out part 011's model, which core cannot reference.</remarks>
    [Serializable]
    public class FactoryDatabase
    {
        public FactoryDatabase(Database database) { Database = database; }

        public Database Database { get; }

        /// <summary>True while an optimisation run of the analysis engine is active.</summary>
        public bool IsOptimizationActive { get; set; }

        public AnalysisEngine AnalysisEngine { get; } = new AnalysisEngine();

        private ResourceService m_resourceService;

        /// <summary>The drawing's resources: its factory model (the models container of part 011).</summary>
        public ResourceService ResourceService => m_resourceService ?? (m_resourceService = new ResourceService(Database));
    }
}
