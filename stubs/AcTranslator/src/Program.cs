// Stand-in for the drawing-side translator program (no such translator here): `-i <drawing> -o <igs>`
// reads a drawing in the AutoCAD stand-in's file form and writes the straight lines of its model space
// (lines, straight polyline segments) as IGES line entities (110), in the drawing's length unit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace AcTranslator
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int i = Array.IndexOf(args, "-i"), o = Array.IndexOf(args, "-o");
            if (i < 0 || o < 0 || i + 1 >= args.Length || o + 1 >= args.Length)
            {
                Console.Error.WriteLine("usage: AcTranslator -i <drawing> -o <file.igs>");
                return 1;
            }
            try
            {
                var db = new Database(false, true);
                db.ReadDwgFile(args[i + 1], FileShare.Read, false, null);
                File.WriteAllText(args[o + 1], Iges(Lines(db), UnitFlag(db.Insunits), Path.GetFileName(args[o + 1])));
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 2;
            }
        }

        private static List<Point3d[]> Lines(Database db)
        {
            var result = new List<Point3d[]>();
            var blocks = (BlockTable)db.BlockTableId.GetObject(OpenMode.ForRead);
            var model = (BlockTableRecord)blocks[BlockTableRecord.ModelSpace].GetObject(OpenMode.ForRead);
            foreach (ObjectId id in model)
            {
                DBObject entity = id.GetObject(OpenMode.ForRead);
                if (entity is Line line)
                    result.Add(new[] { line.StartPoint, line.EndPoint });
                else if (entity is Polyline pl)
                {
                    int n = pl.Closed ? pl.NumberOfVertices : pl.NumberOfVertices - 1;
                    for (int k = 0; k < n; k++)
                        result.Add(new[] { pl.GetPoint3dAt(k), pl.GetPoint3dAt((k + 1) % pl.NumberOfVertices) });
                }
            }
            return result;
        }

        /// <summary>IGES unit flag of the drawing's unit (millimetres when it has none).</summary>
        private static int UnitFlag(UnitsValue units)
        {
            switch (units)
            {
                case UnitsValue.Inches: return 1;
                case UnitsValue.Feet: return 4;
                case UnitsValue.Miles: return 5;
                case UnitsValue.Meters: return 6;
                case UnitsValue.Kilometers: return 7;
                case UnitsValue.Mils: return 8;
                case UnitsValue.Microns: return 9;
                case UnitsValue.Centimeters: return 10;
                default: return 2;
            }
        }

        private static string Iges(List<Point3d[]> lines, int unitFlag, string fileName)
        {
            string F(double d) => d.ToString("0.0##########", CultureInfo.InvariantCulture);
            string H(string s) => s.Length + "H" + s;
            var text = new StringBuilder();
            void Line(string data, char section, int seq) => text.Append(data.PadRight(72)).Append(section).Append(seq.ToString(CultureInfo.InvariantCulture).PadLeft(7)).Append("\r\n");

            Line("IGES written by the AcTranslator stand-in.", 'S', 1);
            string date = DateTime.UtcNow.ToString("yyyyMMdd.HHmmss", CultureInfo.InvariantCulture);
            string[] global = { "1H,", "1H;", H("AcTranslator"), H(fileName), H("AcTranslator stand-in"), H("1.0"),
                "32", "38", "6", "308", "15", H("AcTranslator"), "1.0", unitFlag.ToString(CultureInfo.InvariantCulture),
                H(new[] { "", "INCH", "MM", "", "FT", "MI", "M", "KM", "MIL", "UM", "CM" }[unitFlag]), "1", "0.0", H(date), "1.0E-6", "0.0",
                H(""), H(""), "11", "0", H(date) };
            // One field is not split over two lines.
            int g = 0;
            string globalLine = "";
            for (int k = 0; k < global.Length; k++)
            {
                string field = global[k] + (k == global.Length - 1 ? ";" : ",");
                if (globalLine.Length + field.Length > 72)
                {
                    Line(globalLine, 'G', ++g);
                    globalLine = "";
                }
                globalLine += field;
            }
            Line(globalLine, 'G', ++g);

            var parameterLines = new List<string>();
            int d = 0;
            foreach (Point3d[] l in lines)
            {
                int de = 2 * d + 1;
                string record = "110," + string.Join(",", new[] { l[0].X, l[0].Y, l[0].Z, l[1].X, l[1].Y, l[1].Z }.Select(F)) + ";";
                int first = parameterLines.Count + 1;
                for (int k = 0; k < record.Length; k += 64)
                    parameterLines.Add(record.Substring(k, Math.Min(64, record.Length - k)).PadRight(64) + " " + de.ToString(CultureInfo.InvariantCulture).PadLeft(7));
                int count = parameterLines.Count - first + 1;
                Line(string.Concat(new[] { 110, first, 0, 0, 0, 0, 0, 0 }.Select(v => v.ToString(CultureInfo.InvariantCulture).PadLeft(8))) + "00000000", 'D', de);
                Line(string.Concat(new[] { 110, 0, 0, count, 0 }.Select(v => v.ToString(CultureInfo.InvariantCulture).PadLeft(8))), 'D', de + 1);
                d++;
            }
            for (int k = 0; k < parameterLines.Count; k++)
                Line(parameterLines[k], 'P', k + 1);
            Line("S" + "1".PadLeft(7) + "G" + g.ToString(CultureInfo.InvariantCulture).PadLeft(7) + "D" + (2 * d).ToString(CultureInfo.InvariantCulture).PadLeft(7)
                + "P" + parameterLines.Count.ToString(CultureInfo.InvariantCulture).PadLeft(7), 'T', 1);
            return text.ToString();
        }
    }
}
