// The product's own camera helpers (missing from the sources; a native-side namespace), from their callers.
using Autodesk.Factory.Core.Main;

namespace FactoryCommonUtility
{
    public static class CameraUtils
    {
        /// <summary>Looks at the origin along the matrix's Z axis, with its Y axis up, and fits the active view.</summary>
        public static void FitActiveView(Inventor.Matrix matrix)
        {
            Inventor.Application app = FactoryCore.InventorApplication;
            Inventor.View view = app == null ? null : app.ActiveView;
            if (view == null)
                return;
            double[] m = new double[16];
            matrix.GetMatrixData(ref m);
            Inventor.TransientGeometry geometry = app.TransientGeometry;
            Inventor.Camera camera = view.Camera;
            camera.Target = geometry.CreatePoint(0, 0, 0);
            camera.Eye = geometry.CreatePoint(m[2], m[6], m[10]);
            camera.UpVector = geometry.CreateUnitVector(m[1], m[5], m[9]);
            camera.Apply();
            view.Fit();
        }
    }
}
