// Stand-in for Microsoft.Office.Interop.Excel: only the members the add-in calls. Excel is not on
// these machines; the workbook content is held by ClosedXML, so Open reads an .xlsx and Save and
// SaveCopyAs write one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
	public class Application
	{
		public Application()
		{
			Workbooks = new Workbooks(this);
		}

		public Workbooks Workbooks { get; private set; }

		/// <summary>The workbook opened or added last that is not closed.</summary>
		public Workbook ActiveWorkbook
		{
			get { return Workbooks.List.Count > 0 ? Workbooks.List[Workbooks.List.Count - 1] : null; }
		}
	}

	public class Workbooks
	{
		internal readonly List<Workbook> List = new List<Workbook>();
		private readonly Application application;

		internal Workbooks(Application application)
		{
			this.application = application;
		}

		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
			object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
			object AddToMru, object Local, object CorruptLoad)
		{
			return Add(new Workbook(this, new XLWorkbook(Filename), Path.GetFullPath(Filename)));
		}

		/// <summary>A new workbook with one sheet.</summary>
		public Workbook Add()
		{
			XLWorkbook xlWorkbook = new XLWorkbook();
			xlWorkbook.AddWorksheet("Tabelle1");
			return Add(new Workbook(this, xlWorkbook, Path.GetFullPath(string.Format("Mappe{0}.xlsx", List.Count + 1))));
		}

		private Workbook Add(Workbook workbook)
		{
			List.Add(workbook);
			return workbook;
		}
	}

	public class Workbook
	{
		private readonly Workbooks workbooks;
		internal readonly XLWorkbook XL;

		internal Workbook(Workbooks workbooks, XLWorkbook xlWorkbook, string fullName)
		{
			this.workbooks = workbooks;
			XL = xlWorkbook;
			FullName = fullName;
			Worksheets = new Sheets(xlWorkbook);
		}

		public string Name
		{
			get { return Path.GetFileName(FullName); }
		}

		public string FullName { get; private set; }

		public Sheets Worksheets { get; private set; }

		public void Save()
		{
			XL.SaveAs(FullName);
		}

		public void SaveCopyAs(string Filename)
		{
			XL.SaveAs(Filename);
		}

		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			workbooks.List.Remove(this);
		}
	}

	public class Sheets
	{
		private readonly XLWorkbook xlWorkbook;

		internal Sheets(XLWorkbook xlWorkbook)
		{
			this.xlWorkbook = xlWorkbook;
		}

		/// <summary>A sheet by 1-based index or by name, as object as Excel returns it.</summary>
		public object this[object Index]
		{
			get { return new Worksheet(Index is string ? xlWorkbook.Worksheet((string)Index) : xlWorkbook.Worksheet(Convert.ToInt32(Index))); }
		}

		public object Add()
		{
			int intIndex = xlWorkbook.Worksheets.Count + 1;
			while (xlWorkbook.Worksheets.Contains("Tabelle" + intIndex))
			{
				intIndex++;
			}
			return new Worksheet(xlWorkbook.AddWorksheet("Tabelle" + intIndex));
		}
	}

	public class Worksheet
	{
		internal readonly IXLWorksheet XL;

		internal Worksheet(IXLWorksheet xlWorksheet)
		{
			XL = xlWorksheet;
			Cells = new Range(xlWorksheet, null);
		}

		public string Name
		{
			get { return XL.Name; }
			set { XL.Name = value; }
		}

		public Range Cells { get; private set; }
	}

	public class Range
	{
		private readonly IXLWorksheet xlWorksheet;
		private readonly IXLCell xlCell;

		internal Range(IXLWorksheet xlWorksheet, IXLCell xlCell)
		{
			this.xlWorksheet = xlWorksheet;
			this.xlCell = xlCell;
		}

		/// <summary>One cell; assigning sets its value.</summary>
		public dynamic this[int RowIndex, int ColumnIndex]
		{
			get { return new Range(xlWorksheet, xlWorksheet.Cell(RowIndex, ColumnIndex)); }
			set { new Range(xlWorksheet, xlWorksheet.Cell(RowIndex, ColumnIndex)).Value2 = value; }
		}

		/// <summary>
		/// The value: null when empty, a double for numbers and dates. Text starting with "=" is a
		/// formula, and text that reads as a number is stored as a number, as when it is entered.
		/// </summary>
		public object Value2
		{
			get
			{
				if (xlCell.IsEmpty() && !xlCell.HasFormula)
					return null;
				object value = xlCell.Value;
				if (value is DateTime)
					return ((DateTime)value).ToOADate();
				return value;
			}
			set
			{
				double dblValue;
				string strValue = value as string;
				if (value == null)
					xlCell.Clear(XLClearOptions.Contents);
				else if (strValue != null && strValue.StartsWith("="))
					xlCell.FormulaA1 = strValue.Substring(1);
				else if (strValue != null && double.TryParse(strValue, NumberStyles.Float, CultureInfo.CurrentCulture, out dblValue))
					xlCell.SetValue(dblValue);
				else if (strValue != null)
					xlCell.SetValue(strValue);
				else
					xlCell.Value = value;
			}
		}

		/// <summary>The text as displayed; a date as the short date of the current culture.</summary>
		public string Text
		{
			get
			{
				if (xlCell.HasFormula)
					return Convert.ToString(xlCell.Value, CultureInfo.CurrentCulture);
				if (xlCell.DataType == XLDataType.DateTime)
					return xlCell.GetDateTime().ToShortDateString();
				return xlCell.GetFormattedString();
			}
		}

		public Interior Interior
		{
			get { return new Interior(xlCell); }
		}
	}

	public class Interior
	{
		private readonly IXLCell xlCell;

		internal Interior(IXLCell xlCell)
		{
			this.xlCell = xlCell;
		}

		/// <summary>The fill colour as an OLE colour (0xBBGGRR); white without fill.</summary>
		public object Color
		{
			get { return xlCell.Style.Fill.PatternType == XLFillPatternValues.None ? 0xFFFFFF : ColorTranslator.ToOle(xlCell.Style.Fill.BackgroundColor.Color); }
			set { xlCell.Style.Fill.BackgroundColor = XLColor.FromColor(ColorTranslator.FromOle(Convert.ToInt32(value))); }
		}

		/// <summary>Only xlColorIndexNone is known: it removes the fill.</summary>
		public object ColorIndex
		{
			set { xlCell.Style.Fill.PatternType = XLFillPatternValues.None; }
		}
	}

	public enum XlColorIndex
	{
		xlColorIndexNone = -4142,
	}
}
