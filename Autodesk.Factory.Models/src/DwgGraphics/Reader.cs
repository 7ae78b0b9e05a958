/*
 * Abstract base holding a drawing Database and an IGraphics target, both of which must be
 * non-null. On construction it derives Conversion, a factor to centimetres, from the drawing's
 * insertion units. Subclasses may change Conversion through its protected setter.
 * HasUnsupportedPrimitives is a public flag with no logic here.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;

namespace Autodesk.Factory.Models.DwgGraphics
{
    public abstract class Reader
    {
        private readonly Database m_database;
        private readonly IGraphics m_graphics;

        protected Reader(Database database, IGraphics graphics)
        {
            if (database == null)
                throw new ArgumentNullException("database");

            if (graphics == null)
                throw new ArgumentNullException("graphics");

            m_database = database;
            m_graphics = graphics;

            // This 1.0 is only a starting value, because every branch of SetUnits assigns
            // Conversion.
            Conversion = 1.0;
            SetUnits();
        }

        public Database Database
        {
            get { return m_database; }
        }

        public IGraphics Graphics
        {
            get { return m_graphics; }
        }

        public double Conversion { get; protected set; }
        public bool HasUnsupportedPrimitives {get; set;}

        private void SetUnits()
        {
            UnitsValue unitsValue = Database.Insunits;

            // Lengths are multiplied by this factor; for example, 10 feet × 30.48 = 304.8 cm.
            switch (unitsValue)
            {
                case UnitsValue.Meters: Conversion = 100;    break;  /* meters to cms */
                case UnitsValue.Inches: Conversion = 2.54;   break;  /* inches to cms */
                case UnitsValue.Centimeters: Conversion = 1.0;    break;
                case UnitsValue.Millimeters: Conversion = 0.1;    break;
                case UnitsValue.Microns: Conversion = 0.0001; break;     /* microns to cms */
                case UnitsValue.Feet: Conversion = 30.48; break;  /* feet to cms */
                // Any other units, including unitless, fall back on the Measurement setting:
                // English assumes inches (2.54) and metric assumes millimetres (0.1).
                default:
                    MeasurementValue measureValue = Database.Measurement;
                    Conversion = (measureValue == MeasurementValue.English)
                        ? 2.54 // inches are default
                        : 0.1; // mm are default
                    break;
            }
        }
    }
}
