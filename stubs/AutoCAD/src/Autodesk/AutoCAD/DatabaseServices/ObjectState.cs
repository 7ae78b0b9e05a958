// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Field-level copies of objects: the undo records of transactions, and moving ids from a
    /// database read from file over to the database that reads it.
    /// </summary>
    internal static class ObjectState
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static IEnumerable<FieldInfo> AllFields(Type t)
        {
            for (; t != null && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                    yield return f;
        }

        static bool Shared(object value) =>
            value == null || value is string || value is Database || value is DBObject || value is Delegate ||
            value is Type || value.GetType().IsPrimitive || value.GetType().IsEnum || value is Pointer;

        /// <summary>A copy of the object whose own lists and nested objects are copied too.</summary>
        public static object Capture(DBObject obj)
        {
            var copy = FormatterServices.GetUninitializedObject(obj.GetType());
            var seen = new Dictionary<object, object>(new RefEq());
            foreach (var f in AllFields(obj.GetType()))
                f.SetValue(copy, Copy(f.GetValue(obj), seen));
            return copy;
        }

        public static void Restore(DBObject obj, object snapshot)
        {
            foreach (var f in AllFields(obj.GetType()))
                f.SetValue(obj, f.GetValue(snapshot));
        }

        static object Copy(object value, Dictionary<object, object> seen)
        {
            if (Shared(value)) return value;
            var type = value.GetType();
            if (type.IsValueType)
            {
                bool hasRefs = false;
                foreach (var f in AllFields(type)) if (!f.FieldType.IsValueType && f.FieldType != typeof(string)) { hasRefs = true; break; }
                if (!hasRefs || type == typeof(ObjectId)) return value;
            }
            else if (seen.TryGetValue(value, out var done)) return done;
            if (value is Array array)
            {
                var newArray = (Array)array.Clone();
                seen[value] = newArray;
                for (int i = 0; i < array.Length; i++) newArray.SetValue(Copy(array.GetValue(i), seen), i);
                return newArray;
            }
            var copy = FormatterServices.GetUninitializedObject(type);
            if (!type.IsValueType) seen[value] = copy;
            foreach (var f in AllFields(type))
                f.SetValue(copy, Copy(f.GetValue(value), seen));
            return copy;
        }

        /// <summary>Points every id (and object) that belongs to <paramref name="from"/> at <paramref name="to"/>.</summary>
        public static void Rebind(DBObject obj, Database from, Database to)
        {
            obj.m_database = to;
            var seen = new HashSet<object>(new RefEq());
            foreach (var f in AllFields(obj.GetType()))
                f.SetValue(obj, Rebind(f.GetValue(obj), from, to, seen));
        }

        static object Rebind(object value, Database from, Database to, HashSet<object> seen)
        {
            if (value is ObjectId id)
                return id.Database == from ? new ObjectId(to, id.Handle.Value) : id;
            if (Shared(value)) return value;
            var type = value.GetType();
            if (!type.IsValueType && !seen.Add(value)) return value;
            if (value is Array array)
            {
                for (int i = 0; i < array.Length; i++) array.SetValue(Rebind(array.GetValue(i), from, to, seen), i);
                return value;
            }
            foreach (var f in AllFields(type))
                f.SetValue(value, Rebind(f.GetValue(value), from, to, seen));
            return value;
        }

        sealed class RefEq : IEqualityComparer<object>
        {
            bool IEqualityComparer<object>.Equals(object a, object b) => ReferenceEquals(a, b);
            public int GetHashCode(object o) => RuntimeHelpers.GetHashCode(o);
        }
    }
}
