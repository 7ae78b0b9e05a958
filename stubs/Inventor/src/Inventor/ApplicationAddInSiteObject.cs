// Stand-in for the Inventor API: the site a host program (here the stand-in's user) gives the add-in it activates.
namespace Inventor
{
    public class ApplicationAddInSiteObject : ApplicationAddInSite
    {
        public ApplicationAddInSiteObject(Application application)
        {
            Application = application;
        }

        public Application Application { get; }
    }
}
