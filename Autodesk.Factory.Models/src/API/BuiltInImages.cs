/*
 * Builds pack URIs for image files stored as resources under the Images folder of the executing
 * assembly. Each public property passes a fixed file name to GetImageUri. GetImageUri resolves
 * that name against a base URI, which is built once on first access and then reused. The "pack"
 * scheme is registered with System.Uri beforehand, so the URIs can be built even where nothing
 * else has registered the scheme.
 */
using System;
using System.Reflection;

namespace Autodesk.Factory.Models.API
{
    public static class BuiltInImages
    {
        private static Uri s_BaseUri;

        private static void InitBaseUri()
        {
            if (s_BaseUri != null)
                return;

            // Registers the scheme only when it is unknown, because UriParser.Register throws if
            // the scheme is already registered; -1 means the scheme has no default port.
            if (!UriParser.IsKnownScheme("pack"))
                UriParser.Register(new GenericUriParser(
                    GenericUriParserOptions.GenericAuthority),
                    "pack", -1);

            string typeAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
            s_BaseUri = new Uri("pack://application:,,,/" + typeAssemblyName + ";component/Images/");
        }

        private static Uri BaseUri
        {
            get
            {
                InitBaseUri();
                return s_BaseUri;
            }
        }

        private static Uri GetImageUri(string fileName)
        {
            // For example, "Cell.bmp" resolves to the base URI followed by Cell.bmp, giving
            // .../component/Images/Cell.bmp.
            return new Uri(BaseUri, fileName);
        }

        public static Uri DefaultUri
        {
            // This property points at Resource.bmp, a generic image, rather than a file named
            // after the property.
            get { return GetImageUri("Resource.bmp"); }
        }

        public static Uri CellUri
        {
            get { return GetImageUri("Cell.bmp"); }
        }

        public static Uri ConnectionUri
        {
            get { return GetImageUri("Connection.png"); }
        }

        public static Uri ConnectionsUri
        {
            get { return GetImageUri("Connections.png"); }
        }

        public static Uri DepartmentUri
        {
            get { return GetImageUri("Department.bmp"); }
        }

        public static Uri FacilityUri
        {
            get { return GetImageUri("Facility.bmp"); }
        }

        public static Uri OperationUri
        {
            get { return GetImageUri("Operation.png"); }
        }

        public static Uri JobUri
        {
            get { return GetImageUri("Job.png"); }
        }

        public static Uri PartUri
        {
            get { return GetImageUri("Part.png"); }
        }

        public static Uri ProductUri
        {
            get { return GetImageUri("Product.png"); }
        }

        public static Uri StationUri
        {
            get { return GetImageUri("Station.png"); }
        }
    }
}
