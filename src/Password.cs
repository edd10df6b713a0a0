/*
 * Holds one masked text box that the caller fills and reads back. The '*' only hides what is
 * shown, and Text still holds the typed characters. The form checks nothing and sets no MaxLength,
 * so any length up to the TextBox default comes back.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Asks for the encoder's TCP network password: at the PASSWORD: prompt of a TCP link, and
    /// from Tools > TCP Password. The caller puts the old value in password_field and reads it
    /// back when the dialog returns OK.
    /// </summary>
    public class Password : Form
    {
        /// <summary>
        /// Owns toolTip1, so Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label password_label;
        public TextBox password_field;
        /// <summary>
        /// OK and Cancel close the dialog through their DialogResult, with no click handlers.
        /// Enter is OK and Escape is Cancel.
        /// </summary>
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

        public Password()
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
            this.password_label = new System.Windows.Forms.Label();
            this.password_field = new System.Windows.Forms.TextBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // password_label
            // 
            this.password_label.AutoSize = true;
            this.password_label.Location = new System.Drawing.Point(12, 18);
            this.password_label.Name = "password_label";
            this.password_label.Size = new System.Drawing.Size(53, 13);
            this.password_label.TabIndex = 2;
            this.password_label.Text = "Password";
            this.toolTip1.SetToolTip(this.password_label, "Network password the encoder asks for on a TCP connection.");
            // 
            // password_field
            // 
            this.password_field.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.password_field.Location = new System.Drawing.Point(80, 16);
            this.password_field.Name = "password_field";
            this.password_field.PasswordChar = '*';
            this.password_field.Size = new System.Drawing.Size(150, 18);
            this.password_field.TabIndex = 0;
            this.toolTip1.SetToolTip(this.password_field, "Network password the encoder asks for on a TCP connection.\r\nLeave it empty for no password.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(36, 48);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 1;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(132, 48);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 3;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // Password
            // 
            this.AcceptButton = this.OK_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CANCEL_button;
            this.ClientSize = new System.Drawing.Size(244, 84);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.password_field);
            this.Controls.Add(this.password_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TCP Password";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
