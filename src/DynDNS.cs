/*
 * Modal dialog for dynamic DNS settings: a provider picked from a fixed list, plus hostname,
 * username and masked password. Its fields are public so the caller can read them after the dialog
 * closes, and OK or CANCEL closes it by setting DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplication3
{
    public class DynDNS : Form
    {
		private System.ComponentModel.IContainer components;
        private Label DynDNS_mode_label;
        private Label DynDNS_Pass_label;
        private Label DynDNS_User_label;
        private Label DynDNS_Host_label;
        /// <summary>
        /// Each item's index equals its bracketed number, so index 0 means disabled.
        /// </summary>
        public ComboBox DynDNS_mode;
        public TextBox DynDNS_Pass;
        public TextBox DynDNS_User;
        public TextBox DynDNS_Host;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

		public DynDNS()
		{
			InitializeComponent();
		}

        private void DynDNS_Load(object sender, EventArgs e)
        {

        }


        protected override void Dispose(bool disposing)
        {
            // The container owns toolTip1.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DynDNS));
            this.DynDNS_mode_label = new System.Windows.Forms.Label();
            this.DynDNS_mode = new System.Windows.Forms.ComboBox();
            this.DynDNS_Pass_label = new System.Windows.Forms.Label();
            this.DynDNS_Pass = new System.Windows.Forms.TextBox();
            this.DynDNS_User_label = new System.Windows.Forms.Label();
            this.DynDNS_User = new System.Windows.Forms.TextBox();
            this.DynDNS_Host_label = new System.Windows.Forms.Label();
            this.DynDNS_Host = new System.Windows.Forms.TextBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // DynDNS_mode_label
            // 
            this.DynDNS_mode_label.AutoSize = true;
            this.DynDNS_mode_label.Location = new System.Drawing.Point(12, 24);
            this.DynDNS_mode_label.Name = "DynDNS_mode_label";
            this.DynDNS_mode_label.Size = new System.Drawing.Size(79, 13);
            this.DynDNS_mode_label.TabIndex = 131;
            this.DynDNS_mode_label.Text = "DynDNS Mode";
            this.toolTip1.SetToolTip(this.DynDNS_mode_label, resources.GetString("DynDNS_mode_label.ToolTip"));
            // 
            // DynDNS_mode
            // 
            this.DynDNS_mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DynDNS_mode.FormattingEnabled = true;
            this.DynDNS_mode.ItemHeight = 13;
            this.DynDNS_mode.Items.AddRange(new object[] {
            "(0) DISABLED",
            "(1) www.dyndns.org",
            "(2) www.no-ip.com",
            "(3) www.dynomatic.com"});
            this.DynDNS_mode.Location = new System.Drawing.Point(136, 21);
            this.DynDNS_mode.MaxDropDownItems = 10;
            this.DynDNS_mode.Name = "DynDNS_mode";
            this.DynDNS_mode.Size = new System.Drawing.Size(150, 21);
            this.DynDNS_mode.TabIndex = 130;
            this.toolTip1.SetToolTip(this.DynDNS_mode, resources.GetString("DynDNS_mode.ToolTip"));
            // 
            // DynDNS_Pass_label
            // 
            this.DynDNS_Pass_label.AutoSize = true;
            this.DynDNS_Pass_label.Location = new System.Drawing.Point(10, 100);
            this.DynDNS_Pass_label.Name = "DynDNS_Pass_label";
            this.DynDNS_Pass_label.Size = new System.Drawing.Size(98, 13);
            this.DynDNS_Pass_label.TabIndex = 129;
            this.DynDNS_Pass_label.Text = "DynDNS Password";
            this.toolTip1.SetToolTip(this.DynDNS_Pass_label, "Account password for your Dynamic DNS account.");
            // 
            // DynDNS_Pass
            // 
            this.DynDNS_Pass.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DynDNS_Pass.Location = new System.Drawing.Point(118, 99);
            this.DynDNS_Pass.MaxLength = 20;
            this.DynDNS_Pass.Name = "DynDNS_Pass";
            this.DynDNS_Pass.PasswordChar = '*';
            this.DynDNS_Pass.Size = new System.Drawing.Size(168, 18);
            this.DynDNS_Pass.TabIndex = 128;
            this.toolTip1.SetToolTip(this.DynDNS_Pass, "Account password for your Dynamic DNS account.");
            // 
            // DynDNS_User_label
            // 
            this.DynDNS_User_label.AutoSize = true;
            this.DynDNS_User_label.Location = new System.Drawing.Point(12, 76);
            this.DynDNS_User_label.Name = "DynDNS_User_label";
            this.DynDNS_User_label.Size = new System.Drawing.Size(100, 13);
            this.DynDNS_User_label.TabIndex = 127;
            this.DynDNS_User_label.Text = "DynDNS Username";
            this.toolTip1.SetToolTip(this.DynDNS_User_label, "Account user login for your dynamic DNS account. This\r\nis typically an email add" +
        "ress.");
            // 
            // DynDNS_User
            // 
            this.DynDNS_User.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DynDNS_User.Location = new System.Drawing.Point(118, 75);
            this.DynDNS_User.MaxLength = 25;
            this.DynDNS_User.Name = "DynDNS_User";
            this.DynDNS_User.Size = new System.Drawing.Size(168, 18);
            this.DynDNS_User.TabIndex = 126;
            this.toolTip1.SetToolTip(this.DynDNS_User, "Account user login for your dynamic DNS account. This\r\nis typically an email add" +
        "ress.");
            // 
            // DynDNS_Host_label
            // 
            this.DynDNS_Host_label.AutoSize = true;
            this.DynDNS_Host_label.Location = new System.Drawing.Point(12, 52);
            this.DynDNS_Host_label.Name = "DynDNS_Host_label";
            this.DynDNS_Host_label.Size = new System.Drawing.Size(100, 13);
            this.DynDNS_Host_label.TabIndex = 125;
            this.DynDNS_Host_label.Text = "DynDNS Hostname";
            this.toolTip1.SetToolTip(this.DynDNS_Host_label, "The redirect name that you have chosen for your encoder.\r\nExample: station1.dyn" +
        ".example");
            // 
            // DynDNS_Host
            // 
            this.DynDNS_Host.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DynDNS_Host.Location = new System.Drawing.Point(118, 51);
            this.DynDNS_Host.MaxLength = 25;
            this.DynDNS_Host.Name = "DynDNS_Host";
            this.DynDNS_Host.Size = new System.Drawing.Size(168, 18);
            this.DynDNS_Host.TabIndex = 124;
            this.toolTip1.SetToolTip(this.DynDNS_Host, "The redirect name that you have chosen for your encoder.\r\nExample: station1.dyn" +
        ".example");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(55, 126);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 132;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(167, 126);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 133;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // DynDNS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 163);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.DynDNS_mode_label);
            this.Controls.Add(this.DynDNS_mode);
            this.Controls.Add(this.DynDNS_Pass_label);
            this.Controls.Add(this.DynDNS_Pass);
            this.Controls.Add(this.DynDNS_User_label);
            this.Controls.Add(this.DynDNS_User);
            this.Controls.Add(this.DynDNS_Host_label);
            this.Controls.Add(this.DynDNS_Host);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynDNS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dynamic DNS Config";
            this.Load += new System.EventHandler(this.DynDNS_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
