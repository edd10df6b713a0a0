/*
 * A small fixed-size dialog for editing up to ten daylight-saving start and end dates as mm/dd/yy
 * text, kept in DST.csv in the working directory. On load the grid gets ten numbered rows. It is
 * then filled from the file if the file's first line matches the column headers. OK writes the
 * header and the filled rows back in the same comma-terminated layout. The auto-fill button asks
 * the current time zone for ten years of changes, and every edit to a date cell is checked for the
 * mm/dd/yy layout.
 */
namespace WindowsApplication3
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using System.Globalization;
    using System.Diagnostics;
    using Microsoft.Win32;

    public class DST : Form
    {
        /// <summary>
        /// Public so other code can read the result. The auto-fill button ticks it.
        /// </summary>
        public CheckBox Include;
        private Button OK;
        private Button Cancel;
        public DataGridView dataGridView1;
        private IContainer components;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Start;
        private DataGridViewTextBoxColumn End;
        private LinkLabel linkLabel1;
        private Button Auto_populate_button;

        public DST()
        {
            this.InitializeComponent();
        }

        private void Auto_populate_button_Click(object sender, EventArgs e)
        {
            // Each row i holds the current year plus i, so row 0 is this year and row 9 is nine
            // years on. The ten rows made in DST_Load must already exist.
            for (int i = 0; i < 10; i++)
            {
                DaylightTime Today = TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year + i);
                // A start year earlier than the current year blanks both cells for that row
                // instead of showing a date.
                if (Today.Start.Year < DateTime.Now.Year)
                {
                    dataGridView1[1, i].Value = ""; dataGridView1[2, i].Value = "";
                }
                else
                {
                    // The '/' in the pattern is replaced by the current culture's date separator.
                    // Under a culture that uses '/', a start in March 2009 gives "03/08/09".
                    dataGridView1[1, i].Value = Today.Start.ToString(@"MM/dd/yy"); dataGridView1[2, i].Value = Today.End.ToString(@"MM/dd/yy");
                }
            }
            Include.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DST_Load(object sender, EventArgs e)
        {
            // The ten numbered rows are built before the file is read, because the read loop only
            // fills existing rows by index.
            dataGridView1.Rows.Clear();
            for (int i = 0; i < 10; i++)
            {
                dataGridView1.Rows.Add(); dataGridView1[0, i].Value = i.ToString();
            }
            // col_headers first holds the expected header line and is then reused for each data
            // line read from the file.
            String col_headers = ""; int i1, i2;
            try
            {
                if (File.Exists(@"DST.csv"))
                {
                    using (StreamReader sr = new StreamReader(@"DST.csv"))
                    {
                        for (i1 = 1; i1 < dataGridView1.Columns.Count; i1++)
                        {
                            col_headers = col_headers + Convert.ToString(dataGridView1.Columns[i1].HeaderText) + ",";
                        }
                        // With the columns after "#" this expected line is "Start,End,", which is
                        // the header OK_Click writes.
                        if (col_headers == sr.ReadLine())
                        {
                            int line = 0;
                            while (sr.EndOfStream == false)
                            {
                                col_headers = sr.ReadLine();
                                // A line such as "03/08/09,00/00/00," stops the read, because
                                // indexes 9 and 10 are the first two characters of the second
                                // field when the first field is eight characters long.
                                if (((col_headers[9] == '0') && (col_headers[10] == '0'))) break;
                                // Each pass moves the text before the first comma into cell 1 and
                                // then cell 2, and drops it from the line. "03/08/09,11/01/09,"
                                // leaves an empty remainder.
                                for (i2 = 1; i2 < 3; i2++)
                                {
                                    dataGridView1.Rows[line].Cells[i2].Value = col_headers.Substring(0, col_headers.IndexOf(@","));
                                    col_headers = col_headers.Substring((col_headers.IndexOf(@",") + 1));
                                }
                                if (col_headers.Length > 0)
                                {
                                    dataGridView1.Rows[line].Cells[i2].Value = col_headers.Substring(0, col_headers.IndexOf(@","));
                                }
                                line++;
                            }
                        }
                        else
                        {
                            // The thrown exception is caught below, so a header mismatch shows
                            // both messages and resets the grid.
                            MessageBox.Show("Headers didn't match"); sr.Close(); throw new System.SystemException();
                        }
                        sr.Close();
                    }
                }
            }
            catch (System.SystemException)
            {
                // Any read failure throws away partly loaded values and rebuilds the ten empty
                // numbered rows.
                MessageBox.Show("Problem while reading DST.csv" + Convert.ToChar(10)); dataGridView1.Rows.Clear();
                for (int i3 = 0; i3 < 10; i3++)
                {
                    dataGridView1.Rows.Add(); dataGridView1[0, i3].Value = i3.ToString();
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The check reads CurrentCell rather than the cell named in e, and returns early
                // for the read-only "#" column.
                if (dataGridView1.CurrentCell == null) return;
                if (dataGridView1.CurrentCell.Value == null) return;
                if (dataGridView1.CurrentCell.ColumnIndex == 0) return;
                String date = dataGridView1.CurrentCell.Value.ToString();
                // Only the layout is tested: two digits, a slash, two digits, a slash, two digits.
                if (date.Length == 8)
                {
                    if (
                        (((date[0] < '0') || (date[0] > '9')) ||
                        ((date[1] < '0') || (date[1] > '9'))) ||
                        (date[2] != '/') ||
                        (((date[3] < '0') || (date[3] > '9')) ||
                        ((date[4] < '0') || (date[4] > '9'))) ||
                        (date[5] != '/') ||
                        (((date[6] < '0') || (date[6] > '9')) ||
                        ((date[7] < '0') || (date[7] > '9')))
                       )
                    {
                        MessageBox.Show("Format: mm/dd/yy" + Convert.ToChar(10) + "Example: 10/25/09", "Format Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        // Clearing the cell raises this event again. The empty value then passes,
                        // since a zero length takes neither branch.
                        dataGridView1.CurrentCell.Value = "";
                    }
                }
                else if (date.Length > 0)
                {
                    // Any non-empty text that is not eight characters long is rejected and cleared
                    // the same way.
                    MessageBox.Show("Format: mm/dd/yy" + Convert.ToChar(10) + "Example: 10/25/09", "Format Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    dataGridView1.CurrentCell.Value = "";
                }
            }
            catch
            {
            }
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Start = new DataGridViewTextBoxColumn();
            this.End = new DataGridViewTextBoxColumn();
            this.OK = new Button();
            this.Cancel = new Button();
            this.Include = new CheckBox();
            this.linkLabel1 = new LinkLabel();
            this.Auto_populate_button = new Button();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Start, this.End });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Location = new Point(12, 75);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.Size = new Size(0xb7, 0xf1);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.Column1.HeaderText = "#";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 40;
            dataGridViewCellStyle2.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Start.DefaultCellStyle = dataGridViewCellStyle2;
            this.Start.HeaderText = "Start";
            this.Start.MaxInputLength = 8;
            this.Start.Name = "Start";
            this.Start.Resizable = DataGridViewTriState.False;
            this.Start.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Start.ToolTipText = "The date DST starts";
            this.Start.Width = 70;
            this.End.HeaderText = "End";
            this.End.MaxInputLength = 8;
            this.End.Name = "End";
            this.End.Resizable = DataGridViewTriState.False;
            this.End.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.End.ToolTipText = "The date DST ends";
            this.End.Width = 70;
            this.OK.DialogResult = DialogResult.OK;
            this.OK.Location = new Point(12, 0x142);
            this.OK.Name = "OK";
            this.OK.Size = new Size(0x4b, 0x17);
            this.OK.TabIndex = 2;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new EventHandler(this.OK_Click);
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(120, 0x142);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(0x4b, 0x17);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Include.AutoSize = true;
            this.Include.Location = new Point(0x15, 0x34);
            this.Include.Name = "Include";
            this.Include.Size = new Size(0xac, 0x11);
            this.Include.TabIndex = 4;
            this.Include.Text = "Update Encoder on Next Write";
            this.Include.UseVisualStyleBackColor = true;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(12, 9);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0xb5, 13);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Click here to find out your DST dates";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.Auto_populate_button.Location = new Point(0x15, 0x19);
            this.Auto_populate_button.Name = "Auto_populate_button";
            this.Auto_populate_button.Size = new Size(0xab, 0x17);
            this.Auto_populate_button.TabIndex = 7;
            this.Auto_populate_button.Text = "Let Windows do the Work!";
            this.Auto_populate_button.UseVisualStyleBackColor = true;
            this.Auto_populate_button.Click += new EventHandler(this.Auto_populate_button_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0xcc, 350);
            base.Controls.Add(this.Auto_populate_button);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.Include);
            base.Controls.Add(this.Cancel);
            base.Controls.Add(this.OK);
            base.Controls.Add(this.dataGridView1);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "DST";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Daylight Saving Time";
            base.Load += new EventHandler(this.DST_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start("http://www.webexhibits.org/daylightsaving/g.html");
            }
            catch (SystemException)
            {
                // If starting the browser throws, the address is shown in a message box instead.
                MessageBox.Show("Error opening your browers. Here's the link:" + Convert.ToChar(10) +
                "http://www.webexhibits.org/daylightsaving/g.html", "Browser Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            string Column_headers = ""; string line = "";
            try
            {
                int i1, i2;
                if (File.Exists(@"DST.csv") == false)
                {
                    File.Create(@"DST.csv").Close();
                }
                using (StreamWriter sw = new StreamWriter(@"DST.csv"))
                {
                    // The header starts at column 1, skipping "#", and gives the same "Start,End,"
                    // line that DST_Load expects.
                    for (i1 = 1; i1 < dataGridView1.Columns.Count; i1++)
                    {
                        Column_headers = Column_headers + Convert.ToString(dataGridView1.Columns[i1].HeaderText) + ",";
                    }
                    sw.WriteLine(Column_headers);
                    for (i1 = 0; i1 < dataGridView1.RowCount; i1++)
                    {
                        line = "";
                        // Every row becomes "start,end," with empty text for null cells, which
                        // matches the layout DST_Load splits on commas.
                        for (i2 = 1; i2 < dataGridView1.Rows[i1].Cells.Count; i2++)
                        {
                            line = line + Convert.ToString(dataGridView1.Rows[i1].Cells[i2].Value) + ",";
                        }
                        // A row with both cells empty gives ",,", only 2 characters, so it ends the
                        // file and later rows are not saved. One filled cell gives 10 characters
                        // and is kept.
                        if (line.Length < 10) break;
                        sw.WriteLine(line);
                    }
                }
            }
            catch (SystemException)
            {
                // Setting DialogResult here makes the dialog report Cancel instead of the OK set
                // by the button.
                MessageBox.Show("Problem while saving DST.csv" + Convert.ToChar(10)); DialogResult = DialogResult.Cancel;
            }
        }
    }
}
