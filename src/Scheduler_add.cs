/*
 * A dialog for entering an event's start time and either a one-off date or a weekly repeat. The
 * caller fills year..sec and TheDate_label before showing it. Load copies these into the two
 * pickers and checks the matching radio button. After that, the handlers keep TheDate_label in
 * step: choosing the date option or changing the date writes "MM/dd", while choosing repeating or
 * ticking a weekday writes "Repeating". OK and Cancel set the dialog result, and the caller reads
 * the pickers, label and boxes afterwards.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Picks the time and the day(s) of one scheduler event. The caller sets year..sec, the
    /// weekday boxes or TheDate_label and reads back dateTimePicker1.Text ("HH:mm:ss") and
    /// TheDate_label.Text: "Repeating" (the weekday boxes apply) or a one-off date "MM/dd".
    /// </summary>
    public class Scheduler_add : Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The date and time the dialog starts at, set by the caller before ShowDialog.
        /// </summary>
        public int year;
        public int month;
        public int day;
        public int hour;
        public int min;
        public int sec;
        public DateTimePicker dateTimePicker1;
        /// <summary>
        /// The one-off date, used while radioButton_Date is checked.
        /// </summary>
        public DateTimePicker dateTimePicker2;
        public RadioButton radioButton_Date;
        public RadioButton radioButton_Repeating;
        /// <summary>
        /// "Repeating" while the weekday boxes are in use, else the chosen date as "MM/dd".
        /// </summary>
        public Label TheDate_label;
        public CheckBox checkBox_Sun;
        public CheckBox checkBox_Mon;
        public CheckBox checkBox_Tue;
        public CheckBox checkBox_Wed;
        public CheckBox checkBox_Thu;
        public CheckBox checkBox_Fri;
        public CheckBox checkBox_Sat;
        private Label Time_label;
        private Label Date_label;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

        public Scheduler_add()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The caller reads dateTimePicker1.Text after the dialog has closed. Mono's picker gives
        /// "" once its window is gone, so Text is formed from Value and CustomFormat instead.
        /// </summary>
        private class TimePicker : DateTimePicker
        {
            public override string Text
            {
                // The invariant culture keeps ":" as the separator whatever the locale, so 9:05:07
                // always reads "09:05:07".
                get { return Value.ToString(CustomFormat, System.Globalization.CultureInfo.InvariantCulture); }
                set { base.Text = value; }
            }
        }

        private void Scheduler_add_Load(object sender, EventArgs e)
        {
            // The fields are set after construction, so they are applied here. A value that makes
            // no valid time or date leaves that picker at its start value.
            try
            {
                // Unset fields are 0 and still form midnight, but hour 25 throws
                // ArgumentOutOfRangeException, a SystemException, so the catch below leaves the
                // picker as it was.
                dateTimePicker1.Value = new DateTime(2000, 1, 1, hour, min, sec);
            }
            catch (SystemException)
            {
            }

            try
            {
                // Unset fields (year 0) or an impossible date such as month 2, day 30 throw here
                // and are swallowed.
                dateTimePicker2.Value = new DateTime(year, month, day);
            }
            catch (SystemException)
            {
            }

            // The caller sets TheDate_label only for a row that has a date.
            if (TheDate_label.Text == "Repeating")
            {
                radioButton_Repeating.Checked = true;
            }
            else
            {
                // Checking this fires Date_Changed, which rewrites TheDate_label from
                // dateTimePicker2. So if the date above failed, the label shows the picker's start
                // date, not the caller's.
                radioButton_Date.Checked = true;
            }
        }

        private void Date_Changed(object sender, EventArgs e)
        {
            // This handler also runs when the radio button is unchecked and on every date change
            // while repeating, so the guard keeps those cases from writing a date.
            if (radioButton_Date.Checked)
            {
                TheDate_label.Text = dateTimePicker2.Value.ToString("MM/dd", System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private void radioButton_Repeating_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton_Repeating.Checked)
            {
                TheDate_label.Text = "Repeating";
            }
        }

        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking a weekday makes the event repeating.
            if (((CheckBox)sender).Checked)
            {
                // Both radio buttons sit directly on the form, so checking this one unchecks
                // radioButton_Date. Unticking a day changes nothing.
                radioButton_Repeating.Checked = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Time_label = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new TimePicker();
            this.radioButton_Date = new System.Windows.Forms.RadioButton();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.radioButton_Repeating = new System.Windows.Forms.RadioButton();
            this.checkBox_Sun = new System.Windows.Forms.CheckBox();
            this.checkBox_Mon = new System.Windows.Forms.CheckBox();
            this.checkBox_Tue = new System.Windows.Forms.CheckBox();
            this.checkBox_Wed = new System.Windows.Forms.CheckBox();
            this.checkBox_Thu = new System.Windows.Forms.CheckBox();
            this.checkBox_Fri = new System.Windows.Forms.CheckBox();
            this.checkBox_Sat = new System.Windows.Forms.CheckBox();
            this.Date_label = new System.Windows.Forms.Label();
            this.TheDate_label = new System.Windows.Forms.Label();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Time_label
            // 
            this.Time_label.AutoSize = true;
            this.Time_label.Location = new System.Drawing.Point(12, 15);
            this.Time_label.Name = "Time_label";
            this.Time_label.Size = new System.Drawing.Size(30, 13);
            this.Time_label.TabIndex = 0;
            this.Time_label.Text = "Time";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CustomFormat = "HH:mm:ss";
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.Location = new System.Drawing.Point(110, 12);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(80, 20);
            this.dateTimePicker1.TabIndex = 1;
            this.toolTip1.SetToolTip(this.dateTimePicker1, "The time of day the event starts (hh:mm:ss).");
            // 
            // radioButton_Date
            // 
            this.radioButton_Date.AutoSize = true;
            this.radioButton_Date.Location = new System.Drawing.Point(12, 42);
            this.radioButton_Date.Name = "radioButton_Date";
            this.radioButton_Date.Size = new System.Drawing.Size(64, 17);
            this.radioButton_Date.TabIndex = 2;
            this.radioButton_Date.Text = "Once on";
            this.toolTip1.SetToolTip(this.radioButton_Date, "The event happens once, on the date beside it.");
            this.radioButton_Date.UseVisualStyleBackColor = true;
            this.radioButton_Date.CheckedChanged += new System.EventHandler(this.Date_Changed);
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.CustomFormat = "MM/dd";
            this.dateTimePicker2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker2.Location = new System.Drawing.Point(110, 40);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(80, 20);
            this.dateTimePicker2.TabIndex = 3;
            this.toolTip1.SetToolTip(this.dateTimePicker2, "The date of a one-off event (mm/dd).");
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.Date_Changed);
            // 
            // radioButton_Repeating
            // 
            this.radioButton_Repeating.AutoSize = true;
            this.radioButton_Repeating.Location = new System.Drawing.Point(12, 68);
            this.radioButton_Repeating.Name = "radioButton_Repeating";
            this.radioButton_Repeating.Size = new System.Drawing.Size(90, 17);
            this.radioButton_Repeating.TabIndex = 4;
            this.radioButton_Repeating.Text = "Repeating on";
            this.toolTip1.SetToolTip(this.radioButton_Repeating, "The event happens every week on the ticked days.");
            this.radioButton_Repeating.UseVisualStyleBackColor = true;
            this.radioButton_Repeating.CheckedChanged += new System.EventHandler(this.radioButton_Repeating_CheckedChanged);
            // 
            // checkBox_Sun
            // 
            this.checkBox_Sun.AutoSize = true;
            this.checkBox_Sun.Location = new System.Drawing.Point(30, 92);
            this.checkBox_Sun.Name = "checkBox_Sun";
            this.checkBox_Sun.Size = new System.Drawing.Size(45, 17);
            this.checkBox_Sun.TabIndex = 6;
            this.checkBox_Sun.Text = "Sun";
            this.checkBox_Sun.UseVisualStyleBackColor = true;
            this.checkBox_Sun.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Mon
            // 
            this.checkBox_Mon.AutoSize = true;
            this.checkBox_Mon.Location = new System.Drawing.Point(77, 92);
            this.checkBox_Mon.Name = "checkBox_Mon";
            this.checkBox_Mon.Size = new System.Drawing.Size(47, 17);
            this.checkBox_Mon.TabIndex = 7;
            this.checkBox_Mon.Text = "Mon";
            this.checkBox_Mon.UseVisualStyleBackColor = true;
            this.checkBox_Mon.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Tue
            // 
            this.checkBox_Tue.AutoSize = true;
            this.checkBox_Tue.Location = new System.Drawing.Point(124, 92);
            this.checkBox_Tue.Name = "checkBox_Tue";
            this.checkBox_Tue.Size = new System.Drawing.Size(45, 17);
            this.checkBox_Tue.TabIndex = 8;
            this.checkBox_Tue.Text = "Tue";
            this.checkBox_Tue.UseVisualStyleBackColor = true;
            this.checkBox_Tue.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Wed
            // 
            this.checkBox_Wed.AutoSize = true;
            this.checkBox_Wed.Location = new System.Drawing.Point(171, 92);
            this.checkBox_Wed.Name = "checkBox_Wed";
            this.checkBox_Wed.Size = new System.Drawing.Size(49, 17);
            this.checkBox_Wed.TabIndex = 9;
            this.checkBox_Wed.Text = "Wed";
            this.checkBox_Wed.UseVisualStyleBackColor = true;
            this.checkBox_Wed.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Thu
            // 
            this.checkBox_Thu.AutoSize = true;
            this.checkBox_Thu.Location = new System.Drawing.Point(218, 92);
            this.checkBox_Thu.Name = "checkBox_Thu";
            this.checkBox_Thu.Size = new System.Drawing.Size(45, 17);
            this.checkBox_Thu.TabIndex = 10;
            this.checkBox_Thu.Text = "Thu";
            this.checkBox_Thu.UseVisualStyleBackColor = true;
            this.checkBox_Thu.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Fri
            // 
            this.checkBox_Fri.AutoSize = true;
            this.checkBox_Fri.Location = new System.Drawing.Point(265, 92);
            this.checkBox_Fri.Name = "checkBox_Fri";
            this.checkBox_Fri.Size = new System.Drawing.Size(37, 17);
            this.checkBox_Fri.TabIndex = 11;
            this.checkBox_Fri.Text = "Fri";
            this.checkBox_Fri.UseVisualStyleBackColor = true;
            this.checkBox_Fri.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_Sat
            // 
            this.checkBox_Sat.AutoSize = true;
            this.checkBox_Sat.Location = new System.Drawing.Point(312, 92);
            this.checkBox_Sat.Name = "checkBox_Sat";
            this.checkBox_Sat.Size = new System.Drawing.Size(42, 17);
            this.checkBox_Sat.TabIndex = 12;
            this.checkBox_Sat.Text = "Sat";
            this.checkBox_Sat.UseVisualStyleBackColor = true;
            this.checkBox_Sat.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // Date_label
            // 
            this.Date_label.AutoSize = true;
            this.Date_label.Location = new System.Drawing.Point(12, 122);
            this.Date_label.Name = "Date_label";
            this.Date_label.Size = new System.Drawing.Size(30, 13);
            this.Date_label.TabIndex = 13;
            this.Date_label.Text = "Date";
            // 
            // TheDate_label
            // 
            this.TheDate_label.AutoSize = true;
            this.TheDate_label.Location = new System.Drawing.Point(110, 122);
            this.TheDate_label.Name = "TheDate_label";
            this.TheDate_label.Size = new System.Drawing.Size(58, 13);
            this.TheDate_label.TabIndex = 14;
            this.TheDate_label.Text = "Repeating";
            this.toolTip1.SetToolTip(this.TheDate_label, "What the Date column will hold: \"Repeating\" or the date (mm/dd).");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(90, 148);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 15;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(185, 148);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 16;
            this.CANCEL_button.Text = "Cancel";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // Scheduler_add
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 183);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.TheDate_label);
            this.Controls.Add(this.Date_label);
            this.Controls.Add(this.checkBox_Sat);
            this.Controls.Add(this.checkBox_Fri);
            this.Controls.Add(this.checkBox_Thu);
            this.Controls.Add(this.checkBox_Wed);
            this.Controls.Add(this.checkBox_Tue);
            this.Controls.Add(this.checkBox_Mon);
            this.Controls.Add(this.checkBox_Sun);
            this.Controls.Add(this.radioButton_Repeating);
            this.Controls.Add(this.dateTimePicker2);
            this.Controls.Add(this.radioButton_Date);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.Time_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Scheduler_add";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Schedule Event";
            this.Load += new System.EventHandler(this.Scheduler_add_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
