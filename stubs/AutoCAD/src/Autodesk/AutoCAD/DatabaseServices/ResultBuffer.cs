// Stand-in for the AutoCAD drawing database API (Autodesk.AutoCAD.DatabaseServices): in-memory database.
using System;
using System.Collections;
using System.Collections.Generic;
namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public sealed class ResultBuffer : IEnumerable, IDisposable
    {
        private readonly List<TypedValue> m_values = new List<TypedValue>();
        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { m_values.AddRange(values); }
        public void Add(TypedValue value) => m_values.Add(value);
        public TypedValue[] AsArray() => m_values.ToArray();
        public IEnumerator GetEnumerator() => m_values.GetEnumerator();
        /// <summary>
        /// This stub's Dispose does nothing; AutoCAD's ResultBuffer frees its native buffer.
        /// </summary>
        public void Dispose() { }
    }
}
