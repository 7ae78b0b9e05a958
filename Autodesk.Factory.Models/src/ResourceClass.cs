/*
 * Provides resource-level settings for a models container: a fixed station image path, and
 * preferences loaded from the container's database on first use. Assigning new preferences saves
 * them at once.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Factory.AutoCAD.DatabaseServices;
using Autodesk.Factory.AutoCAD.Models;
using Autodesk.Factory.Models;
using Autodesk.Factory.Models.API;
using Autodesk.Factory.Models.RealDWG.Core;

namespace Autodesk.Factory.Models
{
    public sealed class ResourceClass
    {
        public string ImageFullPath
        {
            get
            {
                // The same built-in station image is returned for every container.
                return BuiltInImages.StationUri.ToString();
            }
        }

        private Autodesk.Factory.Models.RealDWG.Core.ResourcePreferences m_resourcePreferences;
        public Autodesk.Factory.Models.RealDWG.Core.ResourcePreferences Preferences
        {
            get
            {
                // Created lazily from the database captured in the constructor, then reused on
                // later reads.
                if (m_resourcePreferences == null)
                    m_resourcePreferences = FactoryPreferences.CreateInstance<Autodesk.Factory.Models.RealDWG.Core.ResourcePreferences>(Database);
                return m_resourcePreferences;
            }
            set
            {
                m_resourcePreferences = value;
                m_resourcePreferences.Save();
            }
        }

        internal readonly ModelsContainer ParentContainer;

        private readonly Database Database;

        internal ResourceClass(ModelsContainer parent)
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            ParentContainer = parent;
            // The database is captured once, so Preferences always uses the database the parent
            // had at construction.
            Database = parent.Database;
        }
    }
}
