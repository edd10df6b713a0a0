/*
 * Holds two upper-casing text boxes that the caller fills and reads back. MaxLength 18 is exactly
 * the length of the format, 3+1+1+1+12. The form checks nothing itself. It has no AcceptButton or
 * CancelButton, so only the buttons close it, with OK or Cancel as the DialogResult.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Edits the two ODA auto-repeat strings of the 730, each in the form "ddd,n,hhhhhhhhhhhh".
    /// The caller checks them on OK, as Set_data checks them.
    /// </summary>
    public class ODA : Form
    {
        private System.ComponentModel.IContainer components;
        private Label ODA1_label;
        private Label ODA2_label;
        private Label Format_label;
        /// <summary>
        /// ODA1= and ODA2=: three digits, a comma, a digit from 1 to 9, a comma, twelve hex digits.
        /// </summary>
        public TextBox ODA1;
        public TextBox ODA2;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

        public ODA()
        {
            InitializeComponent();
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
            this.Format_label = new System.Windows.Forms.Label();
            this.ODA1_label = new System.Windows.Forms.Label();
            this.ODA1 = new System.Windows.Forms.TextBox();
            this.ODA2_label = new System.Windows.Forms.Label();
            this.ODA2 = new System.Windows.Forms.TextBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // Format_label
            // 
            this.Format_label.AutoSize = true;
            this.Format_label.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Format_label.Location = new System.Drawing.Point(60, 12);
            this.Format_label.Name = "Format_label";
            this.Format_label.Size = new System.Drawing.Size(126, 11);
            this.Format_label.TabIndex = 0;
            this.Format_label.Text = "ddd,n,hhhhhhhhhhhh";
            this.toolTip1.SetToolTip(this.Format_label, "Three digits, a comma, a digit from 1 to 9, a comma,\r\nthen twelve hex digits.");
            // 
            // ODA1_label
            // 
            this.ODA1_label.AutoSize = true;
            this.ODA1_label.Location = new System.Drawing.Point(12, 33);
            this.ODA1_label.Name = "ODA1_label";
            this.ODA1_label.Size = new System.Drawing.Size(38, 13);
            this.ODA1_label.TabIndex = 1;
            this.ODA1_label.Text = "ODA 1";
            this.toolTip1.SetToolTip(this.ODA1_label, "First ODA string the encoder repeats on its own (ODA1=).");
            // 
            // ODA1
            // 
            this.ODA1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ODA1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ODA1.Location = new System.Drawing.Point(60, 31);
            this.ODA1.MaxLength = 18;
            this.ODA1.Name = "ODA1";
            this.ODA1.Size = new System.Drawing.Size(140, 18);
            this.ODA1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.ODA1, "Three digits, a comma, a digit from 1 to 9, a comma,\r\nthen twelve hex digits.");
            // 
            // ODA2_label
            // 
            this.ODA2_label.AutoSize = true;
            this.ODA2_label.Location = new System.Drawing.Point(12, 59);
            this.ODA2_label.Name = "ODA2_label";
            this.ODA2_label.Size = new System.Drawing.Size(38, 13);
            this.ODA2_label.TabIndex = 3;
            this.ODA2_label.Text = "ODA 2";
            this.toolTip1.SetToolTip(this.ODA2_label, "Second ODA string the encoder repeats on its own (ODA2=).");
            // 
            // ODA2
            // 
            this.ODA2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.ODA2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ODA2.Location = new System.Drawing.Point(60, 57);
            this.ODA2.MaxLength = 18;
            this.ODA2.Name = "ODA2";
            this.ODA2.Size = new System.Drawing.Size(140, 18);
            this.ODA2.TabIndex = 4;
            this.toolTip1.SetToolTip(this.ODA2, "Three digits, a comma, a digit from 1 to 9, a comma,\r\nthen twelve hex digits.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(30, 88);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 5;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(120, 88);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 6;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // ODA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(218, 123);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.ODA2);
            this.Controls.Add(this.ODA2_label);
            this.Controls.Add(this.ODA1);
            this.Controls.Add(this.ODA1_label);
            this.Controls.Add(this.Format_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ODA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ODA Auto-Repeat";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
