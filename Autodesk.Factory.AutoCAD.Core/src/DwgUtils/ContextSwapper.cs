using System;
using System.Collections.Generic;

namespace Autodesk.Factory.DwgUtils
{
    /// <summary>
    /// This class provides support for temporarily setting current context for animations API
    /// Generally this consists of setting the current database for the data model
    /// When the ContextSwapper instance is disposed, the current context will be restored to its
    /// original setting
    /// It is important to restore the current context because the client application will still
    /// be expecting their database to be current
    /// </summary>
    class ContextSwapper : IDisposable
    {
        /// <summary>
        /// Holds only the configurations this instance actually swapped, so Dispose restores those
        /// and leaves the rest alone.
        /// </summary>
        private IList<ContextSwapperConfiguration> _configurations = new List<ContextSwapperConfiguration>();

        /// <summary>
        /// This constructor will set the current context to be he specified replace object providing that
        /// 1) it is not already set to the replacement context object
        /// 2) the object to check for current context is not null and NOT an instance of the expected the replacement object type
        /// </summary>
        /// <param name="configurations">The ContextSwapper configurations to use for setting up this object</param>
        internal ContextSwapper(IList<ContextSwapperConfiguration> configurations)
        {
            // Swaps the current context for each qualifying configuration and marks it swapped, so
            // a nested swapper with the same configuration skips it.
            if (configurations == null)
            {
                throw new ArgumentNullException("configurations");
            }

            foreach (ContextSwapperConfiguration configuration in configurations)
            {
                // Skips entries already swapped, entries with a null current object, and entries
                // whose current object is already of the replacement type.
                if (!configuration.AlreadySwapped && configuration.ObjectToCheck != null &&
                    !configuration.ExpectedType.IsAssignableFrom(configuration.ObjectToCheck.GetType()))
                {
                    _configurations.Add(configuration);
                }
            }

            foreach (var configuration in _configurations)
            {
                // All entries are filtered before any is swapped, so the checks see the original
                // contexts.
                configuration.SetCurrentContext(configuration.ReplacementObject);
                configuration.AlreadySwapped = true;
            }
        }

        /// <summary>
        /// This function sets the current document back to the original one
        /// using the appropriate function for document, level manager, etc. as provided by the external caller
        /// </summary>
        public void Dispose()
        {
            // Restores each swapped context to the original object and clears the flag so the
            // configuration can be swapped again later; disposing twice sets the same originals
            // again.
            foreach (ContextSwapperConfiguration configuration in _configurations)
            {
                configuration.SetCurrentContext(configuration.ObjectToCheck);
                configuration.AlreadySwapped = false;
            }
        }
    }
}
