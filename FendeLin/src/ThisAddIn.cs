using Excel = Microsoft.Office.Interop.Excel;

namespace FendeLin
{
    /// <summary>
    /// The add-in object that Excel creates; it holds Excel's Application.
    /// </summary>
    public partial class ThisAddIn
    {
        public ThisAddIn(Excel.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public Excel.Application Application { get; private set; }
    }

    public static class Globals
    {
        public static ThisAddIn ThisAddIn { get; internal set; }
    }
}
