/*
 * Collects serial-link settings through four public controls that the caller reads after
 * ShowDialog returns OK. The baud and speed lists hold the same eight rates in rising order, so an
 * index maps to a rate, e.g. index 3 is 9600 and index 7 is 115200. Load only fills the port list
 * and never touches serialPort2 or speed_encoder. OK and CANCEL close through their DialogResult,
 * and Enter and Escape press them.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// The RS-232 settings dialog (USBdemo.doRS232_form2): the PC's serial port and baud rate,
    /// the encoder speed that the next WRITE sends, and the one-way link flag. The caller fills
    /// and preselects the boxes, shows it at a set Location and reads the selections on OK.
    /// </summary>
    public class Form2 : Form
    {
        private System.ComponentModel.IContainer components;
        private Label port_label;
        private Label baud_label;
        private Label speed_label;
        /// <summary>
        /// Serial port names. Load fills it from SerialPort.GetPortNames() when the caller left
        /// it empty, as on a first run.
        /// </summary>
        public ComboBox comboBox1;
        /// <summary>
        /// The PC's baud rate as plain numbers; each item's index is its SPEEDInttoByte code.
        /// </summary>
        public ComboBox comboBox2;
        /// <summary>
        /// The encoder speed; each item's index is the speed code 0..7 that is stored in SPEED.
        /// </summary>
        public ComboBox comboBox3;
        public CheckBox Oneway_checkBox;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip2;
        /// <summary>
        /// The main form's port, handed over closed once a serial setting has been applied; null
        /// before that.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort2;
        /// <summary>
        /// The main form's SPEED when the dialog opens (8 = no encoder speed chosen).
        /// </summary>
        public int speed_encoder;

        public Form2()
        {
            InitializeComponent();
        }

        private void Form2_Load(object sender, EventArgs e)
        {
            // A list the caller already filled is kept as it is, so ports added later do not
            // appear until the caller clears it.
            if (comboBox1.Items.Count == 0)
            {
                try
                {
                    // Any exception leaves the list empty, and because it is a DropDownList, no
                    // port name can then be typed in.
                    comboBox1.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
                }
                catch (Exception)
                {
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.port_label = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.baud_label = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.speed_label = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.Oneway_checkBox = new System.Windows.Forms.CheckBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // port_label
            // 
            this.port_label.AutoSize = true;
            this.port_label.Location = new System.Drawing.Point(12, 15);
            this.port_label.Name = "port_label";
            this.port_label.Size = new System.Drawing.Size(53, 13);
            this.port_label.TabIndex = 10;
            this.port_label.Text = "COM Port";
            this.toolTip2.SetToolTip(this.port_label, "Serial port of this PC that the encoder is connected to.");
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(118, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 21);
            this.comboBox1.TabIndex = 0;
            this.toolTip2.SetToolTip(this.comboBox1, "Serial port of this PC that the encoder is connected to.");
            // 
            // baud_label
            // 
            this.baud_label.AutoSize = true;
            this.baud_label.Location = new System.Drawing.Point(12, 42);
            this.baud_label.Name = "baud_label";
            this.baud_label.Size = new System.Drawing.Size(76, 13);
            this.baud_label.TabIndex = 11;
            this.baud_label.Text = "PC Baud Rate";
            this.toolTip2.SetToolTip(this.baud_label, "Baud rate this PC uses on the port. It must match the\r\nencoder's current speed.");
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox2.Location = new System.Drawing.Point(118, 39);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(121, 21);
            this.comboBox2.TabIndex = 1;
            this.toolTip2.SetToolTip(this.comboBox2, "Baud rate this PC uses on the port. It must match the\r\nencoder's current speed.");
            // 
            // speed_label
            // 
            this.speed_label.AutoSize = true;
            this.speed_label.Location = new System.Drawing.Point(12, 69);
            this.speed_label.Name = "speed_label";
            this.speed_label.Size = new System.Drawing.Size(81, 13);
            this.speed_label.TabIndex = 12;
            this.speed_label.Text = "Encoder Speed";
            this.toolTip2.SetToolTip(this.speed_label, "Serial speed the encoder is set to with the next WRITE.\r\nThe PC switches to it after sending it.");
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.comboBox3.Location = new System.Drawing.Point(118, 66);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(121, 21);
            this.comboBox3.TabIndex = 2;
            this.toolTip2.SetToolTip(this.comboBox3, "Serial speed the encoder is set to with the next WRITE.\r\nThe PC switches to it after sending it.");
            // 
            // Oneway_checkBox
            // 
            this.Oneway_checkBox.AutoSize = true;
            this.Oneway_checkBox.Location = new System.Drawing.Point(15, 96);
            this.Oneway_checkBox.Name = "Oneway_checkBox";
            this.Oneway_checkBox.Size = new System.Drawing.Size(104, 17);
            this.Oneway_checkBox.TabIndex = 3;
            this.Oneway_checkBox.Text = "One-way link";
            this.Oneway_checkBox.UseVisualStyleBackColor = true;
            this.toolTip2.SetToolTip(this.Oneway_checkBox, "Check when the encoder can only receive on this link\r\n(no wire back to the PC): WRITE does not wait for\r\nanswers and READ is disabled.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(38, 122);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 4;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(140, 122);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 5;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // Form2
            // 
            this.AcceptButton = this.OK_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CANCEL_button;
            this.ClientSize = new System.Drawing.Size(254, 157);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.Oneway_checkBox);
            this.Controls.Add(this.comboBox3);
            this.Controls.Add(this.speed_label);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.baud_label);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.port_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RS-232 Settings";
            this.Load += new System.EventHandler(this.Form2_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
