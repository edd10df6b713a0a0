/*
 * A dialog with three text boxes for the UECP setting, site address and encoder address. OK and
 * CANCEL close it with DialogResult.OK or Cancel, and the caller reads the public boxes.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Edits the 730's UECP setting and its UECP site and encoder addresses. The values are
    /// checked by the caller on OK, as Set_data checks them.
    /// </summary>
    public class UECP : Form
    {
        private System.ComponentModel.IContainer components;
        private Label UECPdata_label;
        private Label UECP_Site_Address_label;
        private Label UECP_Encoder_Address_label;
        /// <summary>
        /// 0 to 15, sent as one hex digit (UECP=).
        /// </summary>
        public TextBox UECPdata;
        /// <summary>
        /// 0 to 1023 (SITE=).
        /// </summary>
        public TextBox UECP_Site_Address;
        /// <summary>
        /// 0 to 63 (ENCODER=).
        /// </summary>
        public TextBox UECP_Encoder_Address;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

        public UECP()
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

        /// <summary>
        /// MaxLength limits only the number of characters (2, 4 and 2), so a value such as 99 still
        /// fits the setting box, and range checks are left to the caller.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.UECPdata_label = new System.Windows.Forms.Label();
            this.UECPdata = new System.Windows.Forms.TextBox();
            this.UECP_Site_Address_label = new System.Windows.Forms.Label();
            this.UECP_Site_Address = new System.Windows.Forms.TextBox();
            this.UECP_Encoder_Address_label = new System.Windows.Forms.Label();
            this.UECP_Encoder_Address = new System.Windows.Forms.TextBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // UECPdata_label
            // 
            this.UECPdata_label.AutoSize = true;
            this.UECPdata_label.Location = new System.Drawing.Point(12, 18);
            this.UECPdata_label.Name = "UECPdata_label";
            this.UECPdata_label.Size = new System.Drawing.Size(98, 13);
            this.UECPdata_label.TabIndex = 0;
            this.UECPdata_label.Text = "UECP Setting (0-15)";
            this.toolTip1.SetToolTip(this.UECPdata_label, "UECP setting of the encoder, 0 to 15.");
            // 
            // UECPdata
            // 
            this.UECPdata.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UECPdata.Location = new System.Drawing.Point(160, 16);
            this.UECPdata.MaxLength = 2;
            this.UECPdata.Name = "UECPdata";
            this.UECPdata.Size = new System.Drawing.Size(50, 18);
            this.UECPdata.TabIndex = 1;
            this.toolTip1.SetToolTip(this.UECPdata, "UECP setting of the encoder, 0 to 15.");
            // 
            // UECP_Site_Address_label
            // 
            this.UECP_Site_Address_label.AutoSize = true;
            this.UECP_Site_Address_label.Location = new System.Drawing.Point(12, 44);
            this.UECP_Site_Address_label.Name = "UECP_Site_Address_label";
            this.UECP_Site_Address_label.Size = new System.Drawing.Size(122, 13);
            this.UECP_Site_Address_label.TabIndex = 2;
            this.UECP_Site_Address_label.Text = "Site Address (0-1023)";
            this.toolTip1.SetToolTip(this.UECP_Site_Address_label, "UECP site address of the encoder, 0 to 1023.");
            // 
            // UECP_Site_Address
            // 
            this.UECP_Site_Address.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UECP_Site_Address.Location = new System.Drawing.Point(160, 42);
            this.UECP_Site_Address.MaxLength = 4;
            this.UECP_Site_Address.Name = "UECP_Site_Address";
            this.UECP_Site_Address.Size = new System.Drawing.Size(50, 18);
            this.UECP_Site_Address.TabIndex = 3;
            this.toolTip1.SetToolTip(this.UECP_Site_Address, "UECP site address of the encoder, 0 to 1023.");
            // 
            // UECP_Encoder_Address_label
            // 
            this.UECP_Encoder_Address_label.AutoSize = true;
            this.UECP_Encoder_Address_label.Location = new System.Drawing.Point(12, 70);
            this.UECP_Encoder_Address_label.Name = "UECP_Encoder_Address_label";
            this.UECP_Encoder_Address_label.Size = new System.Drawing.Size(128, 13);
            this.UECP_Encoder_Address_label.TabIndex = 4;
            this.UECP_Encoder_Address_label.Text = "Encoder Address (0-63)";
            this.toolTip1.SetToolTip(this.UECP_Encoder_Address_label, "UECP encoder address of the encoder, 0 to 63.");
            // 
            // UECP_Encoder_Address
            // 
            this.UECP_Encoder_Address.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UECP_Encoder_Address.Location = new System.Drawing.Point(160, 68);
            this.UECP_Encoder_Address.MaxLength = 2;
            this.UECP_Encoder_Address.Name = "UECP_Encoder_Address";
            this.UECP_Encoder_Address.Size = new System.Drawing.Size(50, 18);
            this.UECP_Encoder_Address.TabIndex = 5;
            this.toolTip1.SetToolTip(this.UECP_Encoder_Address, "UECP encoder address of the encoder, 0 to 63.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(30, 100);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 6;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(125, 100);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 7;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // UECP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(228, 135);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.UECP_Encoder_Address);
            this.Controls.Add(this.UECP_Encoder_Address_label);
            this.Controls.Add(this.UECP_Site_Address);
            this.Controls.Add(this.UECP_Site_Address_label);
            this.Controls.Add(this.UECPdata);
            this.Controls.Add(this.UECPdata_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UECP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UECP";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
