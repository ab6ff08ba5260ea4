// Stand-in for Excel as the host of the add-in: opens the workbook given as argument (or a new
// one), creates the add-in and its ribbon, raises the ribbon's Load and then performs one user
// action a line from standard input on the ribbon's controls, named by field:
//   click NAME | text NAME VALUE | select NAME INDEX | gallery NAME BUTTONID | cells | quit
using System;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using FendeLin;
using Microsoft.Office.Tools.Ribbon;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost
{
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			Excel.Application application = new Excel.Application();
			if (args.Length > 0)
				application.Workbooks.Open(args[0], Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
					Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
			else
				application.Workbooks.Add();

			new ThisAddIn(application);
			TELVATECReportRibbon ribbon = new TELVATECReportRibbon();
			ribbon.PerformLoad();
			Application.DoEvents();

			string strLine;
			while ((strLine = Console.ReadLine()) != null)
			{
				string[] arWords = strLine.Trim().Split(new[] { ' ' }, 3);
				if (arWords[0] == "quit")
					break;
				try
				{
					Perform(ribbon, application, arWords);
				}
				catch (Exception ex)
				{
					Console.WriteLine("Fehler: {0}", ex.GetBaseException().Message);
				}
				Application.DoEvents();
			}
			ribbon.PerformClose();
			return 0;
		}

		static void Perform(TELVATECReportRibbon ribbon, Excel.Application application, string[] arWords)
		{
			if (arWords[0] == "cells")
			{
				foreach (IXLWorksheet sheet in application.ActiveWorkbook.XL.Worksheets)
					foreach (IXLCell cell in sheet.CellsUsed())
						Console.WriteLine("{0}!{1}\t{2}", sheet.Name, cell.Address, cell.HasFormula ? cell.Value : cell.GetFormattedString());
				return;
			}
			object control = typeof(TELVATECReportRibbon).GetField(arWords[1], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(ribbon);
			switch (arWords[0])
			{
				case "click":
					if (control is RibbonCheckBox)
						((RibbonCheckBox)control).PerformClick();
					else
						((RibbonButton)control).PerformClick();
					break;
				case "text":
					((RibbonEditBox)control).PerformTextChanged(arWords.Length > 2 ? arWords[2] : "");
					break;
				case "select":
					((RibbonDropDown)control).PerformSelect(int.Parse(arWords[2]));
					break;
				case "gallery":
					((RibbonGallery)control).PerformButtonClick(arWords[2]);
					break;
				default:
					Console.WriteLine("Unbekannter Befehl: {0}", arWords[0]);
					break;
			}
		}
	}
}
