using System;
using System.IO;

namespace FendeLin
{
    /// <summary>
    /// Log file of the add-in in its data folder; each line starts with a time stamp.
    /// </summary>
    public class LogFileClass : IDisposable
    {
        private static LogFileClass objInstance;
        private StreamWriter objWriter;

        private LogFileClass()
        {
            Directory.CreateDirectory(TELVATECReportRibbon.strDataPath);
            objWriter = new StreamWriter(TELVATECReportRibbon.strDataPath + @"\FendeLin.log", true);
            objWriter.AutoFlush = true;
        }

        /// <summary>
        /// Opens the log file on first use and again after Dispose.
        /// </summary>
        public static LogFileClass Instance
        {
            get
            {
                if (objInstance == null)
                {
                    objInstance = new LogFileClass();
                }
                return objInstance;
            }
        }

        public void WriteToFile(string strText)
        {
            objWriter.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}", DateTime.Now, strText);
        }

        public void Dispose()
        {
            objWriter.Dispose();
            objInstance = null;
        }
    }
}
