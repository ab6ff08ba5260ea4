// Stand-in for the Office add-in runtime's ribbon (Microsoft.Office.Tools.Ribbon): the controls
// hold their state and raise their events when the host (stubs/ExcelHost) performs a user action;
// they draw nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
	public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
	public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

	public class RibbonUIEventArgs : EventArgs
	{
	}

	public class RibbonControlEventArgs : EventArgs
	{
		public RibbonControlEventArgs(RibbonControl control)
		{
			Control = control;
		}

		public RibbonControl Control { get; private set; }
	}

	public class RibbonBase : Component
	{
		public RibbonBase()
		{
			Factory = new RibbonFactory();
			Tabs = new List<RibbonTab>();
		}

		public RibbonFactory Factory { get; private set; }
		public IList<RibbonTab> Tabs { get; private set; }
		public string Name { get; set; }

		/// <summary>
		/// Here Load is raised only when the host calls PerformLoad, whereas in the Office runtime
		/// Office raises it itself once the ribbon is loaded.
		/// </summary>
		public event RibbonUIEventHandler Load;
		public event EventHandler Close;

		/// <summary>The host raises Load once the ribbon is created.</summary>
		public void PerformLoad()
		{
			if (Load != null)
				Load(this, new RibbonUIEventArgs());
		}

		/// <summary>The host raises Close when it ends.</summary>
		public void PerformClose()
		{
			if (Close != null)
				Close(this, EventArgs.Empty);
		}
	}

	public class RibbonFactory
	{
		public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
		public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
		public RibbonBox CreateRibbonBox() { return new RibbonBox(); }
		public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
		public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
		public RibbonDropDown CreateRibbonDropDown() { return new RibbonDropDown(); }
		public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
		public RibbonGallery CreateRibbonGallery() { return new RibbonGallery(); }
		public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }
	}

	public class RibbonComponent : Component
	{
		public string Name { get; set; }
		public string Label { get; set; }
	}

	public class RibbonControl : RibbonComponent
	{
		public RibbonControl()
		{
			Visible = true;
		}

		/// <summary>The control's Name.</summary>
		public string Id
		{
			get { return Name; }
		}

		public bool Visible { get; set; }
		public Image Image { get; set; }
		public string ScreenTip { get; set; }
	}

	public class RibbonTab : RibbonComponent
	{
		public RibbonTab()
		{
			Groups = new List<RibbonGroup>();
		}

		public IList<RibbonGroup> Groups { get; private set; }
	}

	public class RibbonGroup : RibbonControl
	{
		public RibbonGroup()
		{
			Items = new List<RibbonControl>();
		}

		public IList<RibbonControl> Items { get; private set; }
	}

	public class RibbonBox : RibbonGroup
	{
	}

	public class RibbonButton : RibbonControl
	{
		public event RibbonControlEventHandler Click;

		/// <summary>
		/// PerformClick exists only in this stub: the host calls it in place of a user's click, and
		/// Click is raised at once with this button as the event's Control.
		/// </summary>
		public void PerformClick()
		{
			if (Click != null)
				Click(this, new RibbonControlEventArgs(this));
		}
	}

	public class RibbonCheckBox : RibbonControl
	{
		public bool Checked { get; set; }

		public event RibbonControlEventHandler Click;

		/// <summary>A user's click: the box toggles, then Click is raised.</summary>
		public void PerformClick()
		{
			Checked = !Checked;
			if (Click != null)
				Click(this, new RibbonControlEventArgs(this));
		}
	}

	public class RibbonDropDownItem : RibbonComponent
	{
	}

	public class RibbonDropDown : RibbonControl
	{
		public RibbonDropDown()
		{
			Items = new List<RibbonDropDownItem>();
		}

		public IList<RibbonDropDownItem> Items { get; private set; }
		public int SelectedItemIndex { get; set; }

		public event RibbonControlEventHandler SelectionChanged;

		public void PerformSelect(int intIndex)
		{
			SelectedItemIndex = intIndex;
			if (SelectionChanged != null)
				SelectionChanged(this, new RibbonControlEventArgs(this));
		}
	}

	public class RibbonGallery : RibbonControl
	{
		public RibbonGallery()
		{
			Buttons = new List<RibbonButton>();
		}

		public IList<RibbonButton> Buttons { get; private set; }

		public event RibbonControlEventHandler ButtonClick;

		/// <summary>A click on the gallery's button with that Id.</summary>
		public void PerformButtonClick(string strId)
		{
			foreach (RibbonButton button in Buttons)
			{
				if (button.Id == strId && ButtonClick != null)
					ButtonClick(this, new RibbonControlEventArgs(button));
			}
		}
	}

	public class RibbonEditBox : RibbonControl
	{
		public string Text { get; set; }

		public event RibbonControlEventHandler TextChanged;

		/// <summary>A user's entry: the text is set, then TextChanged is raised.</summary>
		public void PerformTextChanged(string strText)
		{
			Text = strText;
			if (TextChanged != null)
				TextChanged(this, new RibbonControlEventArgs(this));
		}
	}
}
