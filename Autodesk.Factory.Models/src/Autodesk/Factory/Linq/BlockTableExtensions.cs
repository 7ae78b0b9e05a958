/*
 * Exposes a block table or block table record as a typed ObjectId sequence so LINQ operators such
 * as Aggregate can run over it.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System.Linq;

namespace Autodesk.Factory.Linq
{
    public static class BlockTableExtensions
    {
        public static IEnumerable<ObjectId> AsEnumerable(this BlockTable table)
        {
            if (table == null)
                throw new ArgumentNullException("table");
            // The null check happens at call time, but the ids are read only when the result is
            // enumerated.
            return ((System.Collections.IEnumerable)table).Cast<ObjectId>().Select(id => id);
        }

        public static IEnumerable<ObjectId> AsEnumerable(this BlockTableRecord btr)
        {
            if (btr == null)
                throw new ArgumentNullException("btr");
            return ((System.Collections.IEnumerable)btr).Cast<ObjectId>().Select(id => id);
        }

    }
}
