using System;
using System.IO;
using System.Reflection;

namespace Factory.Tests.Programs
{
    /// <summary>Makes a program's own Program object and calls its private steps, as its Main would,
    /// behind the licence handshake (the stand-in server is handed in instead).</summary>
    internal sealed class ProgramRunner
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly object m_program;

        public ProgramRunner(Assembly assembly, string typeName, params string[] args)
        {
            Type type = assembly.GetType(typeName, true);
            m_program = type.GetConstructor(All, null, new[] { typeof(string[]) }, null).Invoke(new object[] { args });
        }

        public object Call(string method, params object[] args)
        {
            try { return m_program.GetType().GetMethod(method, All).Invoke(m_program, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public void Set(string field, object value) => m_program.GetType().GetField(field, All).SetValue(m_program, value);

        public object Get(string field) => m_program.GetType().GetField(field, All).GetValue(m_program);

        /// <summary>Hands the program the stand-in server, as ConnectToInventorServer would after a granted licence.</summary>
        public void Connect() => Set("m_serverApp", new Inventor.InventorServerClass());

        public static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Programs_" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>Makes a document through the Inventor stand-in, lets the caller fill it, and saves it.</summary>
        public static string Model(string path, Inventor.DocumentTypeEnum type = Inventor.DocumentTypeEnum.kPartDocumentObject, Action<Inventor.Document> fill = null)
        {
            var doc = new Inventor.InventorServerClass().Documents.Add(type);
            fill?.Invoke(doc);
            doc.SaveAs(path, false);
            doc.Close(true);
            return path;
        }
    }
}
