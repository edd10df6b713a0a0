/*
 * Keeps up to 20 scheduled entries (time, duration, date, weekday mask, text) in a grid, loaded
 * from and saved to schedule.csv in the working directory. Scheduler_Load reads the file only if
 * its first line matches the column headers, and either OK button writes every row that has a Time
 * back under the same header. Cell edits are checked by dataGridView1_CellValueChanged, which
 * blanks the row on a bad value. Clicks on Time, Date or Weekday open a Scheduler_add dialog whose
 * result fills those three cells. The form opens narrow; expand and shrink start a timer that
 * steps the width toward max or min, with shrink_button's visibility as the direction.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Media;

namespace WindowsApplication3
{
    public partial class Scheduler : Form
    {
        /// <summary>
        /// margin, max and min are set in Scheduler_Load. max and min are the expanded and
        /// collapsed form widths that timer1_Tick animates between, each a toggle button's right
        /// edge plus margin.
        /// </summary>
        private int margin;
        private int max;
        private int min;
        
        /// <summary>
        /// Row cap: Load reads at most this many lines, Add_button_Click refuses to go beyond it,
        /// and dataGridView1_RowsAdded removes a row once the count reaches one more.
        /// </summary>
        public int SCHEDULER_CAPACITY = 20;

        /// <summary>
        /// Screen position given to the Scheduler_add dialog opened from dataGridView1_CellClick;
        /// this form only reads it.
        /// </summary>
        public int SchAdd_x;
        public int SchAdd_y;

        public char[] trim = { '\0', '\n', '\r' }; 

        public Scheduler()
        {
            InitializeComponent();
        }

        private void Scheduler_Load(object sender, EventArgs e)
        {
            // The designer sets Minimized and FormClosing sets it again, so each load restores the
            // normal window first.
            this.WindowState = FormWindowState.Normal; 

            margin = 22; 
            // With the designer layout, max = 686 + 28 + 22 = 736 and min = 413 + 28 + 22 = 463.
            // The form opens at min, with the grid 29 pixels narrower at 434.
            max = shrink_button.Location.X + shrink_button.Size.Width + margin;
            min = expand_button.Location.X + expand_button.Size.Width + margin;
            Width = min;
           
            dataGridView1.Width = this.Width - 29;

            // These start visible; expand_button_Click hides them and the shrinking branch of
            // timer1_Tick shows them again.
            expand_button.Visible = button_OK.Visible = button_CANCEL.Visible = true;

            try
            {
                // A missing file is created empty and nothing is read in that case.
                if (!File.Exists("schedule.csv"))
                {
                    File.Create("schedule.csv").Close();
                }
                else
                {
                    using (StreamReader r = new StreamReader("schedule.csv"))
                    {
                        int i;
                        string header = "";
                        string line;

                        // Builds the expected first line from the column headers with a trailing
                        // comma, "Time,Duration,Date,Weekday,Text,", the same line button_OK_Click
                        // writes; any other first line loads no rows.
                        for (i = 0; i < dataGridView1.Columns.Count; i++)
                        {
                            header += Convert.ToString(dataGridView1.Columns[i].HeaderText) + ",";
                        }

                        if (header == r.ReadLine())
                        {
                            // Stops at end of file or at SCHEDULER_CAPACITY rows, so extra lines
                            // are ignored. Row indexes line up because the grid has no rows yet at
                            // this point.
                            for (int row = 0; !r.EndOfStream && row < SCHEDULER_CAPACITY; row++)
                            {
                                line = r.ReadLine();

                                dataGridView1.Rows.Add();

                                // The first four fields are cut at each comma. The last field runs
                                // to the last comma, so commas inside Text survive:
                                // "08:30:00,015,00/00,-M-W-F-,Call A, B," leaves "Call A, B," here
                                // and stores "Call A, B". A line with too few commas makes
                                // Substring throw, which ends loading with the message below.
                                for (i = 0; i < dataGridView1.Columns.Count - 1; i++)
                                {
                                    dataGridView1.Rows[row].Cells[i].Value = line.Substring(0, line.IndexOf(","));
                                    line = line.Substring(1 + line.IndexOf(","));
                                }

                                dataGridView1.Rows[row].Cells[i].Value = line.Substring(0, line.LastIndexOf(","));

                                // Duration is stored as a number, so "015" becomes 15; a
                                // non-numeric or out-of-range value becomes "0".
                                try
                                {
                                    dataGridView1.Rows[row].Cells[1].Value = Convert.ToUInt16(dataGridView1.Rows[row].Cells[1].Value.ToString());
                                }
                                catch
                                {
                                    dataGridView1.Rows[row].Cells[1].Value = "0";
                                }
                            }
                        }
                        
                        r.Close();
                    }
                }
            }

            catch (SystemException)
            {
                MessageBox.Show("Problem while reading schedule.csv\n");
            }

            try
            {
                // Pads to at least nine rows so there are blank rows to click; Remove_Click and
                // Remove_All_button_Click keep the same minimum.
                while (dataGridView1.Rows.Count < 9)
                {
                    dataGridView1.Rows.Add();
                }
            }

            catch (SystemException)
            {

            }
        }

        private void Scheduler_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Returns the window state to what the designer set, which Scheduler_Load turns back
            // to Normal on the next load.
            this.WindowState = FormWindowState.Minimized; 
        }

        /// <summary>
        /// Removes the selected row, then pads back to nine. With no current row, Rows.Remove
        /// throws and the catch skips the padding.
        /// </summary>
        private void Remove_Click(object sender, EventArgs e)
        {
            try
            {
                dataGridView1.Rows.Remove(dataGridView1.CurrentRow);

                while (dataGridView1.Rows.Count < 9)
                {
                    dataGridView1.Rows.Add(1);
                }
            }

            catch (Exception)
            {
                
            }
        }

        private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {

            // Once a 21st row arrives, Remove_Click removes the current row, bringing the count
            // back to 20; the row removed is whichever one is current.
            if (dataGridView1.Rows.Count >= SCHEDULER_CAPACITY + 1)
            {
                Remove_Click(null, null);
            }
            
        }

        /// <summary>
        /// Switches to the expanded button set and starts the animation. A visible shrink_button is
        /// what tells timer1_Tick to grow the form.
        /// </summary>
        private void expand_button_Click(object sender, EventArgs e)
        {
            expand_button.Visible = button_OK.Visible = button_CANCEL.Visible = false;

            shrink_button.Visible = button_CANCEL2.Visible = button_OK2.Visible = true;

            timer1.Enabled = true;
        }

        /// <summary>
        /// Hiding shrink_button sets timer1_Tick to shrink; expand_button and the first OK and
        /// Cancel reappear only when min is reached.
        /// </summary>
        private void shrink_button_Click(object sender, EventArgs e)
        {
            shrink_button.Visible = button_CANCEL2.Visible = button_OK2.Visible = false;

            timer1.Enabled = true;
        }

        /// <summary>
        /// Runs every 10 ms while enabled and moves Width one step toward max or min, slowly near
        /// each end and fast in between. Growing from 463: +5 up to 483, +15 up to 723, then +2
        /// until Width is at least 736, where the next tick clamps it to 736 and stops the timer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (shrink_button.Visible == true)
            {
                if (Width >= max)
                {
                    Width = max;
                    timer1.Enabled = false;
                }

                else if (Width < min + 20)
                {
                    Width = Width + 5;
                }

                else if (Width < max - 20)
                {
                    Width = Width + 15;
                }

                else
                {
                    Width = Width + 2;
                }
            }

            else
            {
                // Shrinking mirrors growing: -5 above 716, -15 above 483, then -2, clamped at min,
                // where the collapsed buttons come back.
                dataGridView1.Width = this.Width - 29;

                if (Width <= min)
                {
                    Width = min;
                    expand_button.Visible = button_OK.Visible = button_CANCEL.Visible = true;
                    timer1.Enabled = false;
                }

                else if (Width > max - 20)
                {
                    Width = Width - 5;
                }

                else if (Width > min + 20)
                {
                    Width = Width - 15;
                }

                else
                {
                    Width = Width - 2;
                }
            }

            // The grid follows the form with a fixed 29 pixel inset on every tick.
            dataGridView1.Width = this.Width - 29;
        }

        private void Remove_All_button_Click(object sender, EventArgs e)
        {
            // Clear leaves no rows, so nine blank ones are added back to keep the same minimum as
            // Load and Remove_Click.
            dataGridView1.Rows.Clear();
            dataGridView1.Rows.Add(9);
        }

        private void Add_button_Click(object sender, EventArgs e)
        {
            // Beeps instead of adding once the grid holds SCHEDULER_CAPACITY rows.
            if (dataGridView1.Rows.Count < SCHEDULER_CAPACITY)
            {
                dataGridView1.Rows.Add();
            }

            else
            {
                SystemSounds.Beep.Play();
            }
        }

        private void button_OK2_Click(object sender, EventArgs e)
        {
            // The second OK button, shown while expanded, saves the same way.
            button_OK_Click(null, null);
        }

        /// <summary>
        /// Overwrites schedule.csv with the header line, then writes one line for each row whose
        /// Time cell is set, so blank rows are skipped. A save failure only shows a message.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            int i;
            string header = "";
            string y = "";

            try
            {
                using (StreamWriter w = new StreamWriter("schedule.csv"))
                {
                    int n;

                    // n is the smaller of the column count and SCHEDULER_CAPACITY; with five
                    // columns, the header is the five header texts.
                    if (dataGridView1.Columns.Count < SCHEDULER_CAPACITY)
                    {
                        n = dataGridView1.Columns.Count;
                    }

                    else
                    {
                        n = SCHEDULER_CAPACITY;
                    }


                    for (i = 0; i < n; i++)
                    {
                        header += Convert.ToString(dataGridView1.Columns[i].HeaderText) + ",";
                    }

                    w.WriteLine(header);

                    n = dataGridView1.RowCount;

                    for (int row = 0; row < n; row++)
                    {
                        if (dataGridView1.Rows[row].Cells[0].Value != null) //Check Time
                        {
                            // Duration is saved as three digits. An empty cell becomes "000", and
                            // a shorter number is zero-padded, so 15 (as Load stores it) becomes
                            // "015" and "7" becomes "007". The padded value is also written back
                            // into the cell.
                            if (dataGridView1.Rows[row].Cells[1].Value == null) //Check Duration
                            {
                                dataGridView1.Rows[row].Cells[1].Value = "000";
                            }

                            else if (dataGridView1.Rows[row].Cells[1].Value.ToString().Length < 3 &&  
                                dataGridView1.Rows[row].Cells[0].Value != null) 
                            {
                                try
                                {
                                    y = dataGridView1.Rows[row].Cells[1].Value.ToString();

                                    // Values of three or more characters skip this block and are
                                    // left as they are. A value that does not parse stays
                                    // unchanged through the empty catch.
                                    if (Convert.ToUInt32(y) == 0)
                                    {
                                        dataGridView1.Rows[row].Cells[1].Value = "000";
                                    }
                                    else if (Convert.ToUInt32(y) <= 9)
                                    {
                                        dataGridView1.Rows[row].Cells[1].Value = y.Insert(0, "00");
                                    }
                                    else if (Convert.ToUInt32(y) <= 99)
                                    {
                                        dataGridView1.Rows[row].Cells[1].Value = y.Insert(0, "0");
                                    }
                                    else if (Convert.ToUInt32(y) > 999)
                                    {
                                        dataGridView1.Rows[row].Cells[1].Value = "000";
                                    }

                                    // Any result that is not exactly three characters is reset to
                                    // "000".
                                    if (dataGridView1.Rows[row].Cells[1].Value.ToString().Length != 3)
                                    {
                                        dataGridView1.Rows[row].Cells[1].Value = "000";
                                    }
                                }

                                catch
                                {

                                }
                            }

                            y = "";

                            // Null cells become empty text through Convert.ToString, so each line
                            // has five fields, each followed by a comma, e.g.
                            // "08:30:00,015,00/00,-M-W-F-,Call,".
                            for (i = 0; i < dataGridView1.Rows[row].Cells.Count; i++)
                            {
                                y += Convert.ToString(dataGridView1.Rows[row].Cells[i].Value) + ",";
                            }

                            w.WriteLine(y);
                        }

                    }

                    w.Close();
                }
            }

            catch (SystemException)
            {
                MessageBox.Show("Problem while saving schedule.csv\n");
            }
        }

        /// <summary>
        /// Reads the cell at CurrentCellAddress and checks it by column. A bad Time, Date or
        /// Weekday blanks all five cells of that row, while a bad Duration is only reset to "0".
        /// Exceptions, such as a null cell value, leave the row unchanged.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            string s = null; 
            int i;
            bool invalid = false;

            try
            {
                // No current row, as after dataGridView1_CellClick sets CurrentCell to null, means
                // there is nothing to check.
                if (dataGridView1.CurrentCellAddress.Y < 0)
                {
                    return;
                }

                s = dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[dataGridView1.CurrentCellAddress.X].Value.ToString();

                switch (dataGridView1.CurrentCellAddress.X)
                {

                    // Time must be exactly "hh:mm:ss", with hours below 24 and minutes and seconds
                    // below 60. "24:00:00" and "9:30:00" are invalid, and a non-digit part makes
                    // the conversion throw, which also marks it invalid.
                    case 0: //Time

                        if (s.Length != 8)
                        {
                            invalid = true;
                        }
                        else if (s[2] != ':')
                        {
                            invalid = true; 
                        }
                        else if (s[5] != ':')
                        {
                            invalid = true;
                        }
                        
                        else
                        {
                            try
                            {
                                if (Convert.ToUInt16(s.Substring(0, 2)) >= 24 ||
                                    Convert.ToUInt16(s.Substring(3, 2)) >= 60 ||
                                    Convert.ToUInt16(s.Substring(6, 2)) >= 60)
                                {
                                    invalid = true;
                                }
                            }

                            catch
                            {
                                invalid = true;
                            }
                        }

                        break; //case 0:

                    // Only checks that the text is a whole number from 0 to 65535. Otherwise the
                    // cell is set to "0", which raises this event again and passes.
                    case 1: //Duration

                        try
                        {
                            if (s == null)
                            {
                                break;
                            }
                            Convert.ToUInt16(s);
                        }

                        catch (SystemException)
                        {
                            dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[1].Value = "0";
                        }

                        break; //case 1:

                    // Date is read as mm/dd by position. A non-zero month or day means a one-off
                    // date, so Weekday is set to seven dashes, while "00/00" leaves Weekday as is.
                    // Numbers are not range-checked here, and text that is too short or not
                    // numeric is invalid.
                    case 2: //Date

                        s = dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[2].Value.ToString();
                        
                        try
                        {
                            int m = Convert.ToInt32(s.Substring(0, 2));
                            int d = Convert.ToInt32(s.Substring(3, 2));

                            if(m != 0 || d!= 0)
                            {
                                dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[3].Value = "-------";
                            }
               
                        }

                        catch (SystemException)
                        {
                            invalid = true;
                        }

                        break; //case 2:

                    // Each of the seven positions must be '-' or that day's letter in SMTWTFS
                    // order, e.g. "-M-W-F-".
                    case 3: //Weekday
                        if(s[0] != '-' && s[0] != 'S')
                        {
                            invalid = true;
                        }
                        else if (s[1] != '-' && s[1] != 'M')
                        {
                            invalid = true;
                        }
                        else if (s[2] != '-' && s[2] != 'T')
                        {
                            invalid = true;  
                        }
                        else if (s[3] != '-' && s[3] != 'W')
                        {
                            invalid = true;
                        }
                        else if (s[4] != '-' && s[4] != 'T')
                        {
                            invalid = true;
                        }
                        else if (s[5] != '-' && s[5] != 'F')
                        {
                            invalid = true;
                        }
                        else if (s[6] != '-' && s[6] != 'S')
                        {
                            invalid = true;
                        }

                        break;

                    case 4:
                        break;

                    default:
                        break;
                }
            }

            catch (SystemException)
            {
                
            }

            if(invalid)
            {

                // Clears Time, Duration, Date, Weekday and Text of the current row.
                for (i = 0; i < 5; i++ )
                {
                    dataGridView1.Rows[dataGridView1.CurrentCellAddress.Y].Cells[i].Value = "";
                }
                

            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens Scheduler_add, filled from the clicked row or from the current date and time. On
        /// OK it writes back the dialog's time plus either a date with an all-dash weekday, or
        /// "00/00" with a weekday mask.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            string s = "";
            int mth = 0;
            int day = 0;

            // Duration and Text are edited in place. Clicking any other column opens the
            // Scheduler_add dialog for the current row; with no current cell (a header clicked
            // after the dialog below cleared it) there is no row to fill.
            if (dataGridView1.CurrentCellAddress.Y < 0 || dataGridView1.CurrentCellAddress.X == 1 || dataGridView1.CurrentCellAddress.X == 4)
            {
                return;
            }

            // A click on the current cell starts editing it before CellClick is raised (Mono). The
            // edit is cancelled, or ending it later would write its old text over the dialog's.
            dataGridView1.CancelEdit();

            Scheduler_add s_a = new Scheduler_add();

            // Defaults are the current date and time; the row's own values replace them below
            // where they parse.
            s_a.year = DateTime.Now.Year;
            s_a.month = DateTime.Now.Month;
            s_a.day = DateTime.Now.Day;
            s_a.hour = DateTime.Now.Hour;
            s_a.min = DateTime.Now.Minute;
            s_a.sec = DateTime.Now.Second;
            s_a.Location = new Point(SchAdd_x, SchAdd_y); 

            try
            {
                // A blank row throws on the first null Value, leaving s empty and mth and day 0,
                // so only the defaults apply. A row with a Time but no Date keeps s and leaves the
                // date at 0.
                s = dataGridView1[0, dataGridView1.CurrentCellAddress.Y].Value.ToString();
                mth = Convert.ToUInt16(dataGridView1[2, dataGridView1.CurrentCellAddress.Y].Value.ToString().Substring(0, 2));
                day = Convert.ToUInt16(dataGridView1[2, dataGridView1.CurrentCellAddress.Y].Value.ToString().Substring(3, 2));
            }
            catch
            {

            }

            // Time cells are "hh:mm:ss", so the fields sit at positions 0, 3 and 6.
            if (s.Length >= 8)
            {
                try
                {

                    s_a.hour = Convert.ToInt32(s.Substring(0, 2));
                    s_a.min = Convert.ToInt32(s.Substring(3, 2));
                    s_a.sec = Convert.ToInt32(s.Substring(6, 2));

                }

                catch (SystemException)
                {

                }
            }

            // A real month and day, e.g. "03/15", selects a one-off date shown in TheDate_label.
            // "00/00" fails this test, and the weekday mask ticks the day boxes instead.
            if (mth >= 1 && mth <= 12 && day >= 1 && day <= 31)
            {
                s_a.TheDate_label.Text = dataGridView1[2, dataGridView1.CurrentCellAddress.Y].Value.ToString();

                s_a.month = Convert.ToInt32(s_a.TheDate_label.Text.Substring(0, 2));
                s_a.day = Convert.ToInt32(s_a.TheDate_label.Text.Substring(3, 2));
            }

            else //no date specified. Use the wday array
            {
                try
                {
                    // s now holds the Weekday text; positions 0 to 6 map to Sunday through
                    // Saturday.
                    s = dataGridView1[3, dataGridView1.CurrentCellAddress.Y].Value.ToString();
                    
                    if (s[0] == 'S')
                    {
                        s_a.checkBox_Sun.Checked = true;
                    }

                    if (s[1] == 'M')
                    {
                        s_a.checkBox_Mon.Checked = true;
                    }

                    if (s[2] == 'T')
                    {
                        s_a.checkBox_Tue.Checked = true;
                    }

                    if (s[3] == 'W')
                    {
                        s_a.checkBox_Wed.Checked = true;
                    }

                    if (s[4] == 'T')
                    {
                        s_a.checkBox_Thu.Checked = true;
                    }

                    if (s[5] == 'F')
                    {
                        s_a.checkBox_Fri.Checked = true;
                    }

                    if (s[6] == 'S')
                    {
                        s_a.checkBox_Sat.Checked = true;
                    }

                }

                catch
                {

                }
            }

            // Cancel leaves the row untouched; only OK writes back.
            if (s_a.ShowDialog() == DialogResult.OK)
            {
                dataGridView1[0, dataGridView1.CurrentCellAddress.Y].Value = s_a.dateTimePicker1.Text;

                // When the label reads "Repeating", Date becomes "00/00" and the boxes build the
                // mask, so Monday, Wednesday and Friday give "-M-W-F-".
                if (s_a.TheDate_label.Text == "Repeating")
                {
                    dataGridView1[2, dataGridView1.CurrentCellAddress.Y].Value = "00/00";

                    s = "";

                    if (s_a.checkBox_Sun.Checked == true)
                    {
                        s += "S";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Mon.Checked == true)
                    {
                        s += "M";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Tue.Checked == true)
                    {
                        s += "T";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Wed.Checked == true)
                    {
                        s += "W";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Thu.Checked == true)
                    {
                        s += "T";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Fri.Checked == true)
                    {
                        s += "F";
                    }

                    else
                    {
                        s += "-";
                    }


                    if (s_a.checkBox_Sat.Checked == true)
                    {
                        s += "S";
                    }

                    else
                    {
                        s += "-";
                    }

                    dataGridView1[3, dataGridView1.CurrentCellAddress.Y].Value = s;
                }

                else
                {
                    // Otherwise the label's date text is stored and the weekday mask is cleared,
                    // the same pairing CellValueChanged sets for a non-zero date.
                    dataGridView1[2, dataGridView1.CurrentCellAddress.Y].Value = s_a.TheDate_label.Text;
                    dataGridView1[3, dataGridView1.CurrentCellAddress.Y].Value = "-------";
                }
            }
            this.BringToFront();
            this.Activate();
            // With no current cell, CurrentCellAddress.Y is -1, so the early returns here and in
            // dataGridView1_CellValueChanged apply until another cell is chosen.
            dataGridView1.CurrentCell = null; 
            this.Refresh(); 
        }
    }
}
