// Stands for part 008's Utility/PointCloudUtils.cs, which is kept out of 008's build until 008
// references part 002 (it uses 002's XDataUtilities and AnnotationUtils). Only the one member part 003
// calls, as 008 has it. This file goes when 008's file joins.
using System;
using System.IO;

namespace Autodesk.Factory.Common.Utility
{
    public static class PointCloudUtils
    {
        public static bool IsReCapPointCloud(Inventor.PointCloud invPc)
        {
            if (invPc == null)
                throw new ArgumentNullException(nameof(invPc));
            string ext = Path.GetExtension(invPc.SourceFullFileName);
            return string.Equals(ext, ".RCP", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(ext, ".RCS", StringComparison.OrdinalIgnoreCase);
        }
    }
}
