using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.API;

namespace Autodesk.Factory.DwgUtils
{
    internal static class DatabaseModelsExtensions
    {
        /// <summary>Runs the function on the drawing's models container (part 011's).</summary>
        internal static R Use<R>(this Database database, Func<ModelsContainer, R> function) =>
            function(new FactoryDWGModel(database, string.Empty).ModelsContainer);
    }
}
