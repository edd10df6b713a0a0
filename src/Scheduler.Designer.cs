namespace WindowsApplication3
{
    partial class Scheduler
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scheduler));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Duration = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Weekday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TheText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Remove_button = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_CANCEL = new System.Windows.Forms.Button();
            this.enable_box = new System.Windows.Forms.CheckBox();
            this.Remove_All_button = new System.Windows.Forms.Button();
            this.expand_button = new System.Windows.Forms.Button();
            this.Add_button = new System.Windows.Forms.Button();
            this.button_CANCEL2 = new System.Windows.Forms.Button();
            this.button_OK2 = new System.Windows.Forms.Button();
            this.shrink_button = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Schedule_include = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Time,
            this.Duration,
            this.Date,
            this.Weekday,
            this.TheText});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.Location = new System.Drawing.Point(7, 33);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView1.Size = new System.Drawing.Size(707, 219);
            this.dataGridView1.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dataGridView1, ((string)(resources.GetObject("dataGridView1.ToolTip"))));
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // Time
            // 
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Time.DefaultCellStyle = dataGridViewCellStyle2;
            this.Time.Frozen = true;
            this.Time.HeaderText = "Time";
            this.Time.MaxInputLength = 8;
            this.Time.Name = "Time";
            this.Time.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Time.ToolTipText = "The time when this Scheduled event is to take place. (hh:mm:ss)";
            this.Time.Width = 65;
            // 
            // Duration
            // 
            this.Duration.Frozen = true;
            this.Duration.HeaderText = "Duration";
            this.Duration.MaxInputLength = 3;
            this.Duration.Name = "Duration";
            this.Duration.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Duration.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Duration.ToolTipText = "The length of time (in minutes) you want to lock this text";
            this.Duration.Width = 50;
            // 
            // Date
            // 
            this.Date.Frozen = true;
            this.Date.HeaderText = "Date";
            this.Date.MaxInputLength = 5;
            this.Date.Name = "Date";
            this.Date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Date.ToolTipText = "The individual day you want the schedule event to occur (mm/dd)";
            this.Date.Width = 55;
            // 
            // Weekday
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Weekday.DefaultCellStyle = dataGridViewCellStyle3;
            this.Weekday.Frozen = true;
            this.Weekday.HeaderText = "Weekday";
            this.Weekday.MaxInputLength = 7;
            this.Weekday.Name = "Weekday";
            this.Weekday.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Weekday.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Weekday.ToolTipText = "The day(s) of the week you want the Scheduled event to take place. (SMTWTFS - Sun" +
    ", Mon, Tue...)";
            this.Weekday.Width = 60;
            // 
            // TheText
            // 
            this.TheText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.TheText.Frozen = true;
            this.TheText.HeaderText = "Text";
            this.TheText.MaxInputLength = 120;
            this.TheText.MinimumWidth = 300;
            this.TheText.Name = "TheText";
            this.TheText.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.TheText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TheText.Width = 475;
            // 
            // Remove_button
            // 
            this.Remove_button.Location = new System.Drawing.Point(88, 258);
            this.Remove_button.Name = "Remove_button";
            this.Remove_button.Size = new System.Drawing.Size(75, 23);
            this.Remove_button.TabIndex = 6;
            this.Remove_button.Text = "Remove";
            this.Remove_button.UseVisualStyleBackColor = true;
            this.Remove_button.Click += new System.EventHandler(this.Remove_Click);
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(285, 258);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_CANCEL
            // 
            this.button_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_CANCEL.Location = new System.Drawing.Point(366, 258);
            this.button_CANCEL.Name = "button_CANCEL";
            this.button_CANCEL.Size = new System.Drawing.Size(75, 23);
            this.button_CANCEL.TabIndex = 8;
            this.button_CANCEL.Text = "Cancel";
            this.button_CANCEL.UseVisualStyleBackColor = true;
            // 
            // enable_box
            // 
            this.enable_box.AutoSize = true;
            this.enable_box.Checked = true;
            this.enable_box.CheckState = System.Windows.Forms.CheckState.Checked;
            this.enable_box.Location = new System.Drawing.Point(301, 8);
            this.enable_box.Name = "enable_box";
            this.enable_box.Size = new System.Drawing.Size(59, 17);
            this.enable_box.TabIndex = 9;
            this.enable_box.Text = "Enable";
            this.toolTip1.SetToolTip(this.enable_box, "Enables the Scheduler");
            this.enable_box.UseVisualStyleBackColor = true;
            // 
            // Remove_All_button
            // 
            this.Remove_All_button.Location = new System.Drawing.Point(169, 258);
            this.Remove_All_button.Name = "Remove_All_button";
            this.Remove_All_button.Size = new System.Drawing.Size(75, 23);
            this.Remove_All_button.TabIndex = 10;
            this.Remove_All_button.Text = "Remove All";
            this.Remove_All_button.UseVisualStyleBackColor = true;
            this.Remove_All_button.Click += new System.EventHandler(this.Remove_All_button_Click);
            // 
            // expand_button
            // 
            this.expand_button.Location = new System.Drawing.Point(413, 4);
            this.expand_button.Name = "expand_button";
            this.expand_button.Size = new System.Drawing.Size(28, 23);
            this.expand_button.TabIndex = 11;
            this.expand_button.Text = ">>";
            this.toolTip1.SetToolTip(this.expand_button, "Expand");
            this.expand_button.UseVisualStyleBackColor = true;
            this.expand_button.Click += new System.EventHandler(this.expand_button_Click);
            // 
            // Add_button
            // 
            this.Add_button.Location = new System.Drawing.Point(7, 258);
            this.Add_button.Name = "Add_button";
            this.Add_button.Size = new System.Drawing.Size(75, 23);
            this.Add_button.TabIndex = 12;
            this.Add_button.Text = "Add";
            this.Add_button.UseVisualStyleBackColor = true;
            this.Add_button.Click += new System.EventHandler(this.Add_button_Click);
            // 
            // button_CANCEL2
            // 
            this.button_CANCEL2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_CANCEL2.Location = new System.Drawing.Point(639, 258);
            this.button_CANCEL2.Name = "button_CANCEL2";
            this.button_CANCEL2.Size = new System.Drawing.Size(75, 23);
            this.button_CANCEL2.TabIndex = 14;
            this.button_CANCEL2.Text = "Cancel";
            this.button_CANCEL2.UseVisualStyleBackColor = true;
            // 
            // button_OK2
            // 
            this.button_OK2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK2.Location = new System.Drawing.Point(558, 258);
            this.button_OK2.Name = "button_OK2";
            this.button_OK2.Size = new System.Drawing.Size(75, 23);
            this.button_OK2.TabIndex = 13;
            this.button_OK2.Text = "OK";
            this.button_OK2.UseVisualStyleBackColor = true;
            this.button_OK2.Click += new System.EventHandler(this.button_OK2_Click);
            // 
            // shrink_button
            // 
            this.shrink_button.Location = new System.Drawing.Point(686, 4);
            this.shrink_button.Name = "shrink_button";
            this.shrink_button.Size = new System.Drawing.Size(28, 23);
            this.shrink_button.TabIndex = 15;
            this.shrink_button.Text = "<<";
            this.toolTip1.SetToolTip(this.shrink_button, "Shrink");
            this.shrink_button.UseVisualStyleBackColor = true;
            this.shrink_button.Click += new System.EventHandler(this.shrink_button_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Schedule_include
            // 
            this.Schedule_include.AutoSize = true;
            this.Schedule_include.Location = new System.Drawing.Point(23, 8);
            this.Schedule_include.Name = "Schedule_include";
            this.Schedule_include.Size = new System.Drawing.Size(211, 17);
            this.Schedule_include.TabIndex = 16;
            this.Schedule_include.Text = "Update Scheduler on Next Read/Write";
            this.Schedule_include.UseVisualStyleBackColor = true;
            // 
            // Scheduler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 287);
            this.Controls.Add(this.Schedule_include);
            this.Controls.Add(this.shrink_button);
            this.Controls.Add(this.button_CANCEL2);
            this.Controls.Add(this.button_OK2);
            this.Controls.Add(this.Add_button);
            this.Controls.Add(this.expand_button);
            this.Controls.Add(this.Remove_All_button);
            this.Controls.Add(this.enable_box);
            this.Controls.Add(this.button_CANCEL);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.Remove_button);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Scheduler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scheduler";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.Scheduler_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Scheduler_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button Remove_button;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_CANCEL;
        public System.Windows.Forms.CheckBox enable_box;
        private System.Windows.Forms.Button Remove_All_button;
        private System.Windows.Forms.Button expand_button;
        private System.Windows.Forms.Button Add_button;
        private System.Windows.Forms.Button button_CANCEL2;
        private System.Windows.Forms.Button button_OK2;
        private System.Windows.Forms.Button shrink_button;
        private System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.CheckBox Schedule_include;
        private System.Windows.Forms.DataGridViewTextBoxColumn Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn Duration;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn Weekday;
        private System.Windows.Forms.DataGridViewTextBoxColumn TheText;
        private System.Windows.Forms.ToolTip toolTip1;

    }
}
