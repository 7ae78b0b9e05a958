// Stand-in for the Inventor API: names the stand-in server and its assembly version.
namespace Inventor
{
    internal class SoftwareVersionObject : SoftwareVersion
    {
        public string DisplayName => "Inventor server stand-in " + typeof(SoftwareVersionObject).Assembly.GetName().Version;
    }
}
