/*
 * Sets a drawing database's insertion units and measurement system from an Inventor document's
 * length units, and gets the Inventor project file for a drawing on disk. The lookup loads the
 * drawing, passes the database to a helper for the project file, and disposes the database
 * afterwards.
 */
using Inventor;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.DwgUtils;

namespace Autodesk.Factory.Common.Dwg
{
  public static class LayoutUtilities
  {  
    public static void InventorUnitsToDwgUnits(Inventor.Document invDoc, Autodesk.AutoCAD.DatabaseServices.Database database)
    {
      // Centimeters, millimeters, meters and microns pair with the metric measurement system,
      // while feet, yards and miles pair with English; any other Inventor unit, inches included,
      // falls to the default of inches and English.
      switch (invDoc.UnitsOfMeasure.LengthUnits)
      {
        case UnitsTypeEnum.kCentimeterLengthUnits:
          database.Insunits = UnitsValue.Centimeters;
          database.Measurement = MeasurementValue.Metric;
          break;
        case UnitsTypeEnum.kMillimeterLengthUnits:
          database.Insunits = UnitsValue.Millimeters;
          database.Measurement = MeasurementValue.Metric;
          break;
        case UnitsTypeEnum.kMeterLengthUnits:
          database.Insunits = UnitsValue.Meters;
          database.Measurement = MeasurementValue.Metric;
          break;
        case UnitsTypeEnum.kMicronLengthUnits:
          database.Insunits = UnitsValue.Microns;
          database.Measurement = MeasurementValue.Metric;
          break;
        case UnitsTypeEnum.kFootLengthUnits:
          database.Insunits = UnitsValue.Feet;
          database.Measurement = MeasurementValue.English;
          break;
        case UnitsTypeEnum.kYardLengthUnits:
          database.Insunits = UnitsValue.Yards;
          database.Measurement = MeasurementValue.English;
          break;
        case UnitsTypeEnum.kMileLengthUnits:
          database.Insunits = UnitsValue.Miles;
          database.Measurement = MeasurementValue.English;
          break;
        default:
          database.Insunits = UnitsValue.Inches;
          database.Measurement = MeasurementValue.English;
          break;
      }
    }


    public static string GetInventorProjectFile(string dwgFilePath)
    {
      // Stays empty when the drawing cannot be loaded, so callers get an empty string rather than
      // null.
      string projFile = string.Empty;

      // The using block disposes the loaded database once the path is read; a null result is
      // skipped by the check below.
      using (Autodesk.AutoCAD.DatabaseServices.Database database = DatabaseUtilities.LoadDwg(dwgFilePath, true, false))
      { 
        if (database != null)
          projFile = DwgInvUtils.GetInventorProjectFile(database);
      }

      return projFile;
    }

  }
}
