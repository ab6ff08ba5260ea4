/*
 * Gives callers named string access to the fifteen caption labels and fifteen text boxes that
 * InitializeComponent builds into two arrays. Label_n and Text_n map to array index n - 1. Indexes
 * run down each column first: 0-4 are the left column, 5-9 the middle one and 10-14 the right one.
 */
using System.Windows.Forms;

namespace FendeLin
{
    /// <summary>
    /// Dialog for the header data of the data table: fifteen captions and values in three columns
    /// of five rows, like the sheet.
    /// </summary>
    public partial class FormEnterHeaderData : Form
    {
        /// <summary>
        /// InitializeComponent must run before any Label_n or Text_n property is used. The arrays
        /// are allocated as fields, but their elements stay null until it fills them, so an earlier
        /// access throws NullReferenceException.
        /// </summary>
        public FormEnterHeaderData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer places element i at column i / 5 and row i % 5. For example, index 7
        /// (Label_8) lands in the middle column, third row, at x = 12 + 290 = 302, y = 15 + 2 * 30
        /// = 75.
        /// </summary>
        public string Label_1 { get { return arLabels[0].Text; } set { arLabels[0].Text = value; } }
        /// <summary>
        /// Returns the box's current text as typed, an empty string when nothing was entered, with
        /// no trimming or check.
        /// </summary>
        public string Text_1 { get { return arTextBoxes[0].Text; } set { arTextBoxes[0].Text = value; } }
        public string Label_2 { get { return arLabels[1].Text; } set { arLabels[1].Text = value; } }
        public string Text_2 { get { return arTextBoxes[1].Text; } set { arTextBoxes[1].Text = value; } }
        public string Label_3 { get { return arLabels[2].Text; } set { arLabels[2].Text = value; } }
        public string Text_3 { get { return arTextBoxes[2].Text; } set { arTextBoxes[2].Text = value; } }
        public string Label_4 { get { return arLabels[3].Text; } set { arLabels[3].Text = value; } }
        public string Text_4 { get { return arTextBoxes[3].Text; } set { arTextBoxes[3].Text = value; } }
        public string Label_5 { get { return arLabels[4].Text; } set { arLabels[4].Text = value; } }
        public string Text_5 { get { return arTextBoxes[4].Text; } set { arTextBoxes[4].Text = value; } }
        /// <summary>
        /// Label_6 to Label_10 form the middle column, the same index order WriteHeader uses for
        /// its header captions.
        /// </summary>
        public string Label_6 { get { return arLabels[5].Text; } set { arLabels[5].Text = value; } }
        public string Text_6 { get { return arTextBoxes[5].Text; } set { arTextBoxes[5].Text = value; } }
        public string Label_7 { get { return arLabels[6].Text; } set { arLabels[6].Text = value; } }
        public string Text_7 { get { return arTextBoxes[6].Text; } set { arTextBoxes[6].Text = value; } }
        public string Label_8 { get { return arLabels[7].Text; } set { arLabels[7].Text = value; } }
        public string Text_8 { get { return arTextBoxes[7].Text; } set { arTextBoxes[7].Text = value; } }
        public string Label_9 { get { return arLabels[8].Text; } set { arLabels[8].Text = value; } }
        public string Text_9 { get { return arTextBoxes[8].Text; } set { arTextBoxes[8].Text = value; } }
        public string Label_10 { get { return arLabels[9].Text; } set { arLabels[9].Text = value; } }
        public string Text_10 { get { return arTextBoxes[9].Text; } set { arTextBoxes[9].Text = value; } }
        /// <summary>
        /// The text boxes of the right column have TabIndex 10-14, so Tab moves down each column
        /// before going to the next.
        /// </summary>
        public string Label_11 { get { return arLabels[10].Text; } set { arLabels[10].Text = value; } }
        public string Text_11 { get { return arTextBoxes[10].Text; } set { arTextBoxes[10].Text = value; } }
        public string Label_12 { get { return arLabels[11].Text; } set { arLabels[11].Text = value; } }
        public string Text_12 { get { return arTextBoxes[11].Text; } set { arTextBoxes[11].Text = value; } }
        public string Label_13 { get { return arLabels[12].Text; } set { arLabels[12].Text = value; } }
        public string Text_13 { get { return arTextBoxes[12].Text; } set { arTextBoxes[12].Text = value; } }
        public string Label_14 { get { return arLabels[13].Text; } set { arLabels[13].Text = value; } }
        public string Text_14 { get { return arTextBoxes[13].Text; } set { arTextBoxes[13].Text = value; } }
        public string Label_15 { get { return arLabels[14].Text; } set { arLabels[14].Text = value; } }
        public string Text_15 { get { return arTextBoxes[14].Text; } set { arTextBoxes[14].Text = value; } }
    }
}
