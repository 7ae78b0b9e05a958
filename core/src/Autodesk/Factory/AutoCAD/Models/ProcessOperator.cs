/*
 * Plain data for a process-analysis operator: cost rate, grade level, identifier and uptime
 * percentage, with identity and name inherited from Object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.DatabaseServices;

namespace Autodesk.Factory.AutoCAD.Models
{
    /// <summary>An operator of the process analysis.</summary>
    [Serializable]
    public class ProcessOperator : Object
    {
        public double CostRate { get; set; }
        public int GradeLevel { get; set; }
        public string Identifier { get; set; }
        public double PercentUptime { get; set; }
    }
}
