// The product's own add-in registration helper for desktop analytics (missing from the sources),
// written from its one caller: the add-in server unregisters the add-in on shutdown.
namespace Autodesk.Factory.Core.ADP
{
    /// <summary>
    /// The add-in's registration record: the shared instance exists while the add-in is registered.
    /// </summary>
    public class DAUtil
    {
        private static DAUtil s_instance;

        /// <summary>Returns the shared record, making it on first use.</summary>
        public static DAUtil DAInstance()
        {
            return s_instance ?? (s_instance = new DAUtil());
        }

        /// <summary>Unregisters the add-in: the shared record is dropped.</summary>
        public void UnregisterAddin()
        {
            s_instance = null;
        }
    }
}
