// Stand-in for the Inventor API: the IGES import translator add-in. It reads the IGES file's lines
// (entity 110) and points (116) into a 3D sketch of a new part (ImportWire), in the file's length unit
// (global parameter 14) converted to cm. Surfaces and solids of the file are not read by the stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Inventor
{
    internal class IgesTranslatorAddIn : TranslatorAddIn
    {
        internal const string Id = "{90AF7F44-0C01-11D5-8E83-0010B541CD80}";
        private readonly DocumentsObject m_documents;

        internal IgesTranslatorAddIn(DocumentsObject documents) { m_documents = documents; }

        public string ClientId => Id;
        public object Automation => null;
        public bool Activated => true;
        public void Activate() { }

        public void SaveCopyAs(object SourceObject, TranslationContext Context, NameValueMap Options, DataMedium TargetData)
        {
            // Inventor's IGES translator also exports through SaveCopyAs, but this stub can only
            // open files.
            throw new NotSupportedException("The IGES translator stand-in only imports.");
        }

        /// <summary>Imports into the part given as OpenIntoExisting, else into a new part document.</summary>
        public void Open(DataMedium SourceData, TranslationContext Context, NameValueMap Options, out object TargetObject)
        {
            var part = (Context.OpenIntoExisting as PartDocumentObject) ?? (PartDocumentObject)m_documents.Add(DocumentTypeEnum.kPartDocumentObject);
            if (Option(Options, "ImportWire", true))
            {
                var sketch = new Sketch3DObject();
                foreach (object entity in Read(SourceData.FileName))
                    sketch.Entities.Items.Add(entity);
                if (sketch.Entities.Count > 0)
                    ((ComponentDefinitionObject)part.ComponentDefinition).Sketches3DHeld.Items.Add(sketch);
            }
            TargetObject = part;
        }

        private static bool Option(NameValueMap options, string name, bool missing)
        {
            for (int i = 1; options != null && i <= options.Count; i++)
                if (options.get_Name(i) == name)
                    return Convert.ToBoolean(options.get_Value(name), CultureInfo.InvariantCulture);
            return missing;
        }

        /// <summary>The lines and points of the file, in cm.</summary>
        internal static List<object> Read(string fileName)
        {
            string[] lines = File.ReadAllLines(fileName);
            string Section(char letter) => string.Concat(lines.Where(l => l.Length >= 73 && l[72] == letter).Select(l => l.Substring(0, 72)));
            // The delimiters here are always ',' and ';'. An IGES file may declare others in its
            // first two global fields, which a full IGES reader honours but this stub does not.
            List<string> global = Fields(Section('G'));
            double toCm = CentimetresPerUnit(global.Count > 13 ? int.Parse(global[13], CultureInfo.InvariantCulture) : 2);

            var parameters = new StringBuilder();
            foreach (string l in lines.Where(l => l.Length >= 73 && l[72] == 'P'))
                parameters.Append(l.Substring(0, 64));
            var result = new List<object>();
            foreach (string record in parameters.ToString().Split(';'))
            {
                // This stub parses every field as a number, so a parameter record holding
                // Hollerith text throws FormatException. A full IGES reader would read or skip
                // such an entity.
                double[] v = record.Split(',').Select(f => f.Trim()).Where(f => f.Length > 0)
                    .Select(f => double.Parse(f.Replace('D', 'E'), CultureInfo.InvariantCulture)).ToArray();
                if (v.Length >= 7 && v[0] == 110)
                    result.Add(new SketchLine3DObject { X1 = v[1] * toCm, Y1 = v[2] * toCm, Z1 = v[3] * toCm, X2 = v[4] * toCm, Y2 = v[5] * toCm, Z2 = v[6] * toCm });
                else if (v.Length >= 4 && v[0] == 116)
                    result.Add(new SketchPoint3DObject { X = v[1] * toCm, Y = v[2] * toCm, Z = v[3] * toCm });
            }
            return result;
        }

        /// <summary>The global section's fields (comma-separated, strings as nH Hollerith text).</summary>
        private static List<string> Fields(string text)
        {
            var fields = new List<string>();
            int i = 0;
            while (i < text.Length && text[i] != ';')
            {
                while (i < text.Length && text[i] == ' ') i++;
                int end = i;
                while (end < text.Length && char.IsDigit(text[end])) end++;
                if (end > i && end < text.Length && text[end] == 'H')
                {
                    int n = int.Parse(text.Substring(i, end - i), CultureInfo.InvariantCulture);
                    fields.Add(text.Substring(end + 1, n));
                    i = end + 1 + n;
                }
                else
                {
                    end = i;
                    while (end < text.Length && text[end] != ',' && text[end] != ';') end++;
                    fields.Add(text.Substring(i, end - i).Trim());
                    i = end;
                }
                if (i < text.Length && text[i] == ',') i++;
            }
            return fields;
        }

        /// <summary>IGES unit flags: 1 inch, 2 mm, 4 foot, 5 mile, 6 m, 7 km, 8 mil, 9 micron, 10 cm.</summary>
        private static double CentimetresPerUnit(int flag)
        {
            switch (flag)
            {
                case 1: return 2.54;
                case 4: return 30.48;
                case 5: return 160934.4;
                case 6: return 100;
                case 7: return 100000;
                case 8: return 0.00254;
                case 9: return 0.0001;
                case 10: return 1;
                default: return 0.1;
            }
        }
    }
}
