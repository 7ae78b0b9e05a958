// Stand-in for the spreadsheet application (no spreadsheet program here): opens workbooks kept in a
// plain file form of the stand-in's own (see Workbook).
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public string Version => "16.0";

        public Workbooks Workbooks { get; }

        public void Quit()
        {
            Workbooks.CloseAll();
        }
    }
}
