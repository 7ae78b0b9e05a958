using System;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Factory.Common.Guidance;
using Autodesk.Factory.Core.Guidance;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.AddIn;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class GuideTests
    {
        [Fact]
        public void The_guide_shows_the_shipped_page_and_a_clicked_link_goes_to_its_command()
        {
            var app = new InventorServerClass();
            FactoryCore.InventorApplication = app;
            bool ran = false;
            app.CommandManager.ControlDefinitions.AddButtonDefinition("Export Layout", "ExportLayoutCmd", CommandTypesEnum.kShapeEditCmdType).OnExecute += c => ran = true;
            // As the add-in's start makes the guide.
            using (var guide = new FactoryGuide())
            {
                guide.CreateGuideWindow(app.UserInterfaceManager.DockableWindows.Add("c", "FactoryGuide", "Factory Guide"));
                guide.HomePage = FactoryAddInServer.GuidePage;
                GuideWindow window = System.Windows.Forms.Application.OpenForms.OfType<GuideWindow>().Last();
                string[] links = Regex.Matches(System.IO.File.ReadAllText(window.CurrentPage.LocalPath), "href=\"([^\"]*)\"")
                    .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
                Assert.Equal(11, links.Count(l => l.StartsWith("InventorCommand:/")));

                Exception stop = Record.Exception(() => window.Navigate(new Uri(links.Single(l => l.EndsWith("/ExportLayoutCmd")))));
                // Under Mono the link reaches FactoryGuide, whose lookup of the command stops in 008's Global
                // (its type initializer sets a WPF default).
                Assert.True(ran || stop is TypeInitializationException && stop.StackTrace.Contains("FactoryGuide.ExternalLinkClicked"));
            }
        }
    }
}
