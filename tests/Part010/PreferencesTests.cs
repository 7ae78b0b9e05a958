using Autodesk.Factory.Design.AppData;
using Xunit;

namespace Factory.Tests.Part010
{
    public class PreferencesTests
    {
        [Fact]
        public void Preferences_are_saved_and_read_back()
        {
            var preferences = new FactoryPreferences { UseFactoryOnlyInterface = true };
            preferences.GridSettings.Visible = new Autodesk.Factory.Design.AppData.Settings.GridSpacing { Major = 250 };
            preferences.SnapSettings.GridDistance = 25;
            preferences.FloorSettings.Size = new Autodesk.Factory.Design.AppData.Settings.FloorSize { Length = "40 m" };

            string xml = FactoryPreferences.SerializeToXmlString(preferences);
            Assert.Contains("uri:schemas.autodesk.com/Manufacturing/Factory/Design/Preferences/2009/11/16/", xml);
            FactoryPreferences read = FactoryPreferences.DeserializeFromXmlString(xml);

            Assert.True(read.UseFactoryOnlyInterface);
            Assert.Equal(250, read.GridSettings.Visible.Major);
            Assert.Equal(25, read.SnapSettings.GridDistance);
            Assert.Equal("40 m", read.FloorSettings.Size.Length);
        }

        [Fact]
        public void Preferences_written_under_another_namespace_are_not_read()
        {
            string other = FactoryPreferences.SerializeToXmlString(new FactoryPreferences())
                .Replace("Preferences/2009/11/16/", "Preferences/2010/");
            Assert.Throws<System.InvalidOperationException>(() => FactoryPreferences.DeserializeFromXmlString(other));
        }
    }
}
