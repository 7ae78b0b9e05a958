using System.Runtime.Serialization;
using Autodesk.Factory.Design.AddIn;
using Autodesk.Factory.Design.ViewModels;
using Inventor;
using Xunit;

namespace Factory.Tests.Part010
{
    public class ConvertFloorPlaneTests
    {
        [Fact]
        public void A_picked_face_gives_the_floor_measure_offsets_it_flip_turns_it_and_esc_picks_nothing()
        {
            var app = new InventorServerClass();
            TransientGeometry geometry = app.TransientGeometry;
            // The view model's constructor reads the host through 008's Global, which needs WPF; the
            // floor actions only use its floor properties.
            var vm = (ConvertFactoryViewModel)FormatterServices.GetUninitializedObject(typeof(ConvertFactoryViewModel));
            FactoryAddInServer.SetFloorPlaneActions(app, vm);

            // No pick answer is set, so nothing is picked and no floor is selected.
            vm.DoSelectFloorPlane();
            Assert.False(vm.FloorPlaneSelected);

            app.PickAnswer = geometry.CreatePlane(geometry.CreatePoint(1, 2, 3), geometry.CreateVector(0, 0, 2));
            vm.DoSelectFloorPlane();
            Assert.True(vm.FloorPlaneSelected);
            // The normal (0, 0, 2) is stored normalised, so its Z is 1.
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 1.0 }, new[] { vm.FloorPlanePosition.X, vm.FloorPlanePosition.Y, vm.FloorPlanePosition.Z, vm.FloorPlaneNormal.Z });

            app.PickAnswer = geometry.CreatePlane(geometry.CreatePoint(5, 5, 10), geometry.CreateVector(0, 0, 1));
            vm.DoMeasure();
            // The floor is at z 3 and the measured face at z 10, so the offset is 7 and the
            // position moves to z 10.
            Assert.Equal(7.0, vm.FloorPlaneOffsetValue);
            Assert.Equal(10.0, vm.FloorPlanePosition.Z);

            vm.DoFlipFloorPlane();
            Assert.Equal(-1.0, vm.FloorPlaneNormal.Z);
            // The flip negates the normal. The position then ends below the picked z 3, at z -4.
            Assert.Equal(-4.0, vm.FloorPlanePosition.Z);
        }
    }
}
