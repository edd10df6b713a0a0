/*
 * Shows the About box from four public strings that the caller fills in before showing it.
 * AboutBox_Load copies them into the labels once, so values set after the box appears are not
 * shown. A double-click on the title or model label sets debug, and the caller reads it after the
 * box closes. OK_button is both AcceptButton and CancelButton, so Enter and Escape both close the
 * box through OK.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Help > About: the model, the encoder's firmware revision and the program's version, which
    /// the caller sets before showing it.
    /// </summary>
    public class AboutBox : Form
    {
        private System.ComponentModel.IContainer components;
        private Label title_label;
        private Label device_label;
        private Label firmware_label;
        private Label software_label;
        /// <summary>
        /// OK closes the box through its DialogResult, with no click handler.
        /// </summary>
        private Button OK_button;
        public ToolTip toolTip1;
        public string firmware_rev = "";
        public string software_rev = "";
        /// <summary>
        /// Model number: "703", "720" or "730".
        /// </summary>
        public string device = "";
        /// <summary>
        /// Settings summary for a support request, with "%0A" for each line break. The caller
        /// also puts it on the clipboard.
        /// </summary>
        public string tech = "";
        /// <summary>
        /// Set by a double-click on the title or model text; the caller turns its debug unlock on
        /// when the box is closed with OK and this set.
        /// </summary>
        public bool debug;

        public AboutBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// With the fields left at "", the labels show only their prefixes, e.g. "Model  RDS
        /// Encoder" with two spaces.
        /// </summary>
        private void AboutBox_Load(object sender, EventArgs e)
        {
            device_label.Text = "Model " + device + " RDS Encoder";
            firmware_label.Text = "Firmware Version: " + firmware_rev;
            software_label.Text = "Software Version: " + software_rev;
        }

        /// <summary>
        /// Both labels share this handler. It only ever sets the flag, so the flag stays true for
        /// the rest of this instance.
        /// </summary>
        private void title_label_DoubleClick(object sender, EventArgs e)
        {
            debug = true;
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
            this.title_label = new System.Windows.Forms.Label();
            this.device_label = new System.Windows.Forms.Label();
            this.firmware_label = new System.Windows.Forms.Label();
            this.software_label = new System.Windows.Forms.Label();
            this.OK_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // title_label
            // 
            this.title_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title_label.Location = new System.Drawing.Point(12, 12);
            this.title_label.Name = "title_label";
            this.title_label.Size = new System.Drawing.Size(260, 24);
            this.title_label.TabIndex = 1;
            this.title_label.Text = "RDS Encoder Configuration";
            this.title_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.title_label.DoubleClick += new System.EventHandler(this.title_label_DoubleClick);
            // 
            // device_label
            // 
            this.device_label.Location = new System.Drawing.Point(12, 44);
            this.device_label.Name = "device_label";
            this.device_label.Size = new System.Drawing.Size(260, 16);
            this.device_label.TabIndex = 2;
            this.device_label.Text = "Model";
            this.device_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.device_label.DoubleClick += new System.EventHandler(this.title_label_DoubleClick);
            // 
            // firmware_label
            // 
            this.firmware_label.Location = new System.Drawing.Point(12, 66);
            this.firmware_label.Name = "firmware_label";
            this.firmware_label.Size = new System.Drawing.Size(260, 16);
            this.firmware_label.TabIndex = 3;
            this.firmware_label.Text = "Firmware Version:";
            this.firmware_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.firmware_label, "Firmware revision reported by the encoder on the selected link.");
            // 
            // software_label
            // 
            this.software_label.Location = new System.Drawing.Point(12, 88);
            this.software_label.Name = "software_label";
            this.software_label.Size = new System.Drawing.Size(260, 16);
            this.software_label.TabIndex = 4;
            this.software_label.Text = "Software Version:";
            this.software_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip1.SetToolTip(this.software_label, "Version of this program.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(104, 116);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 0;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // AboutBox
            // 
            this.AcceptButton = this.OK_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OK_button;
            this.ClientSize = new System.Drawing.Size(284, 151);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.software_label);
            this.Controls.Add(this.firmware_label);
            this.Controls.Add(this.device_label);
            this.Controls.Add(this.title_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
