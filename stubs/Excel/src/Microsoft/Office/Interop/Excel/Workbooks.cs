// Stand-in for the spreadsheet application's open workbooks.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        private readonly List<Workbook> m_open = new List<Workbook>();

        public Workbook Open(string filename)
        {
            Workbook book = Workbook.Load(filename);
            m_open.Add(book);
            return book;
        }

        /// <summary>A new, empty workbook (not yet on disk).</summary>
        public Workbook Add()
        {
            Workbook book = Workbook.Load(null);
            m_open.Add(book);
            return book;
        }

        internal void CloseAll()
        {
            m_open.Clear();
        }
    }
}
