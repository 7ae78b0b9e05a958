// Stand-in for the cloud sign-in of the product (no sign-in service here): nobody can sign in, so the
// user stays anonymous and the cloud targets stay closed.
using System;

namespace Autodesk.Factory.Core.Main
{
    public class UserIdentity
    {
        /// <summary>The signed-in user's id; null while nobody is signed in.</summary>
        public string UserId { get; private set; }

        /// <summary>Asks the sign-in service, owned by the given window; false: no service here.</summary>
        public bool Login(IntPtr ownerWindow)
        {
            UserId = null;
            return false;
        }
    }
}
