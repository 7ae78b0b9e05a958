/*
 * Tests the routing queries in OperationUtils on the model built by Routing, where a cut on the
 * saw leads to a weld on the welder through a link that follows an explicit polyline path. The
 * first test looks up connections between the two resources in both directions. It then converts
 * the link to a direct path and checks that the polyline is erased. The second test adds a job
 * rooted at the cut to the analysis engine, and checks that the path counts for analysis only once
 * optimisation is switched on.
 */
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Core.Utilities;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Models;
using Xunit;
using Drawing = Factory.Tests.Part011.Drawing;

namespace Factory.Tests.Part002
{
    public class OperationTests
    {
        /// <summary>Cut (on the saw) -> Weld (on the welder), the link drawn along a polyline.</summary>
        static ModelsContainer Routing(out Database db, out OperationInstance cut, out ResourceInstance saw, out ResourceInstance welder, out ObjectId<Polyline> path)
        {
            var container = Drawing.NewModel(out db).ModelsContainer;
            saw = new ResourceInstance(container.DefaultRootResource, "Saw", container.RootResourceInstance);
            welder = new ResourceInstance(container.DefaultRootResource, "Welder", container.RootResourceInstance);
            Drawing.Routing(container, out cut, out var link);
            cut.PrimaryResourceInstance = saw;
            link.EndOperationInstance.PrimaryResourceInstance = welder;
            // The rectangle is added to model space, and the first id returned is wrapped as a
            // typed polyline id so the link can take it as its explicit path.
            path = new ObjectId<Polyline>(Drawing.AddToModelSpace(db, Drawing.Rectangle(0, 0, 1, 1))[0]);
            link.ExplicitPath = path;
            link.ConnectionPathMode = (int)ConnectionMode.Explicit;
            return container;
        }

        [Fact]
        public void LinksBetweenStationsAreFoundAndAnExplicitOneMadeDirect()
        {
            var container = Routing(out _, out var cut, out var saw, out var welder, out var path);
            // The queries answer with typed Operation ids, so the cut's id is wrapped the same way
            // to compare with them.
            var cutId = new ObjectId<Operation>(cut.ObjectId);

            Assert.Equal(new[] { cutId }, OperationUtils.GetConnectionsBetween2Stations(container, saw.ObjectId, welder.ObjectId));
            // Direction matters here: with start and end stations swapped, no connection is found.
            Assert.Empty(OperationUtils.GetConnectionsBetween2Stations(container, welder.ObjectId, saw.ObjectId));
            Assert.Equal(new[] { cutId }, OperationUtils.GetExplicitPathConnnectionhBetween2Stations(container, saw.ObjectId, welder.ObjectId));
            Assert.Equal(new[] { cutId }, OperationUtils.GetExplicitPathReferences(container, path));

            // After the conversion with the flag set to true, no explicit connection remains
            // between the stations, and the polyline the link used is erased.
            OperationUtils.ConvertToDirectPath(container, cutId, true);
            Assert.Empty(OperationUtils.GetExplicitPathConnnectionhBetween2Stations(container, saw.ObjectId, welder.ObjectId));
            Assert.True(path.IsErased);
        }

        [Fact]
        public void AnExplicitPathCountsForTheAnalysisOnlyWhileOptimisingAJobThroughIt()
        {
            var container = Routing(out var db, out var cut, out _, out _, out var path);
            var factory = new FactoryDatabase(db);
            Job job;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                job = new Job { RootOperation = new ObjectId<Operation>(cut.ObjectId) };
                db.AddDBObject(job);
                tr.Commit();
            }
            // The job is committed in its own transaction first, so it has a database id before
            // that id goes into the engine's job list.
            factory.AnalysisEngine.Jobs.Add(new ObjectId<Job>(job.ObjectId));

            Assert.False(OperationUtils.IsExplicitPathinAnalyzeSelectedJobs(factory, container, path));
            // Switching optimisation on is the only change between the two checks, and it turns
            // the answer from false to true.
            factory.IsOptimizationActive = true;
            Assert.True(OperationUtils.IsExplicitPathinAnalyzeSelectedJobs(factory, container, path));
        }
    }
}
