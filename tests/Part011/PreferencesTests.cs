using System;
using System.Linq;
using Autodesk.Factory.Core.Utilities;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.RealDWG.Core;
using Xunit;

namespace Factory.Tests.Part011
{
    public class PreferencesTests
    {
        [Fact]
        public void OperationPreferences_ChangeSaveReadBack_AndClone()
        {
            Drawing.NewModel(out var db);
            // A fresh drawing has no stored operation preferences, so CreateInstance works from
            // defaults.
            Assert.False(FactoryPreferences.HasPreferences<OperationPreferences>(db));
            var prefs = FactoryPreferences.CreateInstance<OperationPreferences>(db);
            Assert.Equal("Assembly", prefs.CurrentOperation.Name);     // names come from the resource strings
            // AssureOperationExistance adds a missing name and returns true. When the name is
            // already there it returns false and adds nothing.
            Assert.True(prefs.AssureOperationExistance("Paint"));
            Assert.False(prefs.AssureOperationExistance("Paint"));
            // Save writes the preferences into the drawing. HasPreferences only turns true after
            // it.
            prefs.Save();

            Assert.True(FactoryPreferences.HasPreferences<OperationPreferences>(db));
            var readBack = FactoryPreferences.CreateInstance<OperationPreferences>(db);
            Assert.Contains(readBack.Operations, o => o.Name == "Paint");
            // Transportation IDs must survive the save in the same order.
            Assert.Equal(prefs.Transportations.Select(t => t.TransportationID), readBack.Transportations.Select(t => t.TransportationID));

            // Removing an operation from the clone must leave the source's list unchanged.
            var clone = (OperationPreferences)readBack.Clone();
            Assert.True(clone.RemoveOperation("Paint"));
            Assert.Contains(readBack.Operations, o => o.Name == "Paint");
        }

        [Fact]
        public void OperationPreferences_Without_Distributions_CanBeCopiedAndEdited()
        {
            Drawing.NewModel(out var db);
            // The 2012 defaults have no distribution list: it stays an empty list, not null.
            var old = OperationPreferences.Get2012Defaults<OperationPreferences>(db);
            Assert.Empty(old.ConnectionDistributions);
            var current = FactoryPreferences.CreateInstance<OperationPreferences>(db);
            // CopyData from the 2012 defaults must keep the list empty, not leave it null.
            current.CopyData(old);
            Assert.Empty(current.ConnectionDistributions);
            Assert.Equal("Weld", old.AddNewOperation("Weld").Name);
        }

        [Fact]
        public void UnitDefaults_AndMeterPreferences_SaveAndFallBack()
        {
            Drawing.NewModel(out var db);
            var units = FactoryPreferences.CreateInstance<MeterUnitDefaults>(db);
            Assert.Equal(LengthUnit.Meters, units.LengthUnitDefault);
            units.LengthUnitDefault = LengthUnit.Feet;
            units.Save();
            // A new instance reads back the saved Feet. GetDefaults ignores the drawing and gives
            // Meters.
            Assert.Equal(LengthUnit.Feet, FactoryPreferences.CreateInstance<MeterUnitDefaults>(db).LengthUnitDefault);
            Assert.Equal(LengthUnit.Meters, FactoryPreferences.GetDefaults<MeterUnitDefaults>(db).LengthUnitDefault);

            // Stored meter preferences that show neither power nor utilisation are not valid: defaults are used.
            var meter = FactoryPreferences.CreateInstance<MeterPreferences>(db);
            meter.ShowPowerConsumption = meter.ShowUtilizationThreshold = false;
            meter.Save();
            Assert.True(FactoryPreferences.HasPreferences<MeterPreferences>(db));
            // The stored power flag was false, so true here shows that the defaults were used.
            Assert.True(FactoryPreferences.CreateInstance<MeterPreferences>(db).ShowPowerConsumption);
            // PointCloudPreferences was never saved, yet it still gives its default.
            Assert.True(FactoryPreferences.CreateInstance<PointCloudPreferences>(db).ShowRealViewLabel);
        }

        [Fact]
        public void ContainerPreferences_SetNewOperationDefaults()
        {
            var container = Drawing.NewModel(out _).ModelsContainer;
            var resourcePrefs = container.ResourcePreferences;
            resourcePrefs.HoursPerShift = 10;       // a 10-hour working day
            resourcePrefs.NumberOfShifts = 1;
            container.OperationPreferences.CurrentOperationIndex = 5;   // Mill: 10 min setup, 8 min processing
            var op = new OperationInstance(container, "Mill it");
            Assert.Equal("Mill", op.OperationTypeName);
            // 8 minutes over a 10 x 60 = 600-minute working day gives 8/600 of a day.
            Assert.Equal(8.0 / 600.0, op.ProcessingTime, 12);          // days of the working day
            Assert.Equal(100, op.DesiredProductionRateUnitPerDay);     // per-day preference left as is
            // 100 per day over 600 working minutes gives 100/600 per minute.
            Assert.Equal(100.0 / 600.0, op.DesiredProductionRateUnitPerMin.Value, 12);   // the same rate per minute
        }

        [Fact]
        public void DocumentSettings_RoundTrip_AndDistributionRules()
        {
            var settings = new DocumentSettings();
            var normal = settings.CreateDefaultDistribution();
            // Default names are the lower-case type name plus a counter that starts at 1.
            Assert.Equal("normal1", normal.Name);
            Assert.Equal(new[] { "Mean", "StdDev" }, normal.DistributionParameters.Select(p => p.InternalName));
            settings.DistributionSettings.Add(normal);
            settings.DistributionSettings.Add(DocumentSettings.CreateNullDistribution());
            settings.DefaultDistribution = normal.InternalName;
            // With normal1 taken, the next unique name is normal2.
            Assert.Equal("normal2", settings.GetUniqueDefaultName(DistributionType.Normal));
            var localized = settings.CreateDefaultDistribution();
            // The non-ASCII name checks that the string save and load keep these characters.
            localized.Name = "Lärm";
            settings.DistributionSettings.Add(localized);

            var loaded = DocumentSettings.LoadFromString(settings.SaveToString());
            Assert.Equal(normal.InternalName, loaded.DefaultDistributionSetting.InternalName);
            Assert.Equal("Lärm", loaded.GetDistributionByGUID(localized.InternalName).Name);
            Assert.Equal("Null", loaded.GetDistributionByGUID(loaded.NullDistribution).Name);
            // A GUID that matches no distribution still gives true.
            Assert.True(loaded.GetDistributionUnitStatus(Guid.NewGuid()));
        }
    }
}
