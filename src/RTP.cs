/*
 * Holds twenty public text boxes that the caller fills from its RT+, DPS and radiotext settings
 * and reads back. MaxLength limits only each box's character count: two per RT+ field, one and
 * four for RTPCFG, one for RTPRUN and RTPTOG, three for each timer, and 128 and 64 for the default
 * texts. Content is not checked here. There is no AcceptButton or CancelButton, so only the
 * buttons close the form.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Edits the 730's RT+ settings (RTP, RTPDEFAULT, RTPCFG, RTPRUN, RTPTOG) and its default DPS
    /// and radiotext with their timers. The caller checks each value on OK, as Set_data checks it.
    /// </summary>
    public class RTP : Form
    {
        private System.ComponentModel.IContainer components;
        private Label RTP_label;
        private Label RTPDEFAULT_label;
        private Label RTPCFG_label;
        private Label RTPRUN_label;
        private Label RTPTOG_label;
        private Label DPSDEFAULT_label;
        private Label DPSTIMER_label;
        private Label RTDEFAULT_label;
        private Label RTTIMER_label;
        /// <summary>
        /// RTP0..RTP5 and RTPDEFAULT0..RTPDEFAULT5 are the six fields of RTP_command and
        /// RTPDEFAULT_command; RTPCFG0 and RTPCFG1 are RTPCFG_command in hex.
        /// </summary>
        public TextBox RTP0;
        public TextBox RTP1;
        public TextBox RTP2;
        public TextBox RTP3;
        public TextBox RTP4;
        public TextBox RTP5;
        public TextBox RTPDEFAULT0;
        public TextBox RTPDEFAULT1;
        public TextBox RTPDEFAULT2;
        public TextBox RTPDEFAULT3;
        public TextBox RTPDEFAULT4;
        public TextBox RTPDEFAULT5;
        /// <summary>
        /// Upper casing turns a typed "a" into "A", so hex digits come back in upper case.
        /// </summary>
        public TextBox RTPCFG0;
        public TextBox RTPCFG1;
        public TextBox RTPRUN;
        public TextBox RTPTOG;
        public TextBox DPSDEFAULT;
        /// <summary>
        /// Three characters admit "999", which fits the box but lies beyond the 0 to 255 that the
        /// tooltip gives.
        /// </summary>
        public TextBox DPSTIMER;
        public TextBox RTDEFAULT;
        public TextBox RTTIMER;
        private Button OK_button;
        private Button CANCEL_button;
        public ToolTip toolTip1;

        public RTP()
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
            this.RTP_label = new System.Windows.Forms.Label();
            this.RTP0 = new System.Windows.Forms.TextBox();
            this.RTP1 = new System.Windows.Forms.TextBox();
            this.RTP2 = new System.Windows.Forms.TextBox();
            this.RTP3 = new System.Windows.Forms.TextBox();
            this.RTP4 = new System.Windows.Forms.TextBox();
            this.RTP5 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT_label = new System.Windows.Forms.Label();
            this.RTPDEFAULT0 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT1 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT2 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT3 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT4 = new System.Windows.Forms.TextBox();
            this.RTPDEFAULT5 = new System.Windows.Forms.TextBox();
            this.RTPCFG_label = new System.Windows.Forms.Label();
            this.RTPCFG0 = new System.Windows.Forms.TextBox();
            this.RTPCFG1 = new System.Windows.Forms.TextBox();
            this.RTPRUN_label = new System.Windows.Forms.Label();
            this.RTPRUN = new System.Windows.Forms.TextBox();
            this.RTPTOG_label = new System.Windows.Forms.Label();
            this.RTPTOG = new System.Windows.Forms.TextBox();
            this.DPSDEFAULT_label = new System.Windows.Forms.Label();
            this.DPSDEFAULT = new System.Windows.Forms.TextBox();
            this.DPSTIMER_label = new System.Windows.Forms.Label();
            this.DPSTIMER = new System.Windows.Forms.TextBox();
            this.RTDEFAULT_label = new System.Windows.Forms.Label();
            this.RTDEFAULT = new System.Windows.Forms.TextBox();
            this.RTTIMER_label = new System.Windows.Forms.Label();
            this.RTTIMER = new System.Windows.Forms.TextBox();
            this.OK_button = new System.Windows.Forms.Button();
            this.CANCEL_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // RTP_label
            // 
            this.RTP_label.AutoSize = true;
            this.RTP_label.Location = new System.Drawing.Point(12, 31);
            this.RTP_label.Name = "RTP_label";
            this.RTP_label.Size = new System.Drawing.Size(28, 13);
            this.RTP_label.TabIndex = 0;
            this.RTP_label.Text = "RT+";
            this.toolTip1.SetToolTip(this.RTP_label, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP0
            // 
            this.RTP0.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP0.Location = new System.Drawing.Point(120, 29);
            this.RTP0.MaxLength = 2;
            this.RTP0.Name = "RTP0";
            this.RTP0.Size = new System.Drawing.Size(28, 18);
            this.RTP0.TabIndex = 1;
            this.toolTip1.SetToolTip(this.RTP0, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP1
            // 
            this.RTP1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP1.Location = new System.Drawing.Point(154, 29);
            this.RTP1.MaxLength = 2;
            this.RTP1.Name = "RTP1";
            this.RTP1.Size = new System.Drawing.Size(28, 18);
            this.RTP1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.RTP1, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP2
            // 
            this.RTP2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP2.Location = new System.Drawing.Point(188, 29);
            this.RTP2.MaxLength = 2;
            this.RTP2.Name = "RTP2";
            this.RTP2.Size = new System.Drawing.Size(28, 18);
            this.RTP2.TabIndex = 3;
            this.toolTip1.SetToolTip(this.RTP2, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP3
            // 
            this.RTP3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP3.Location = new System.Drawing.Point(222, 29);
            this.RTP3.MaxLength = 2;
            this.RTP3.Name = "RTP3";
            this.RTP3.Size = new System.Drawing.Size(28, 18);
            this.RTP3.TabIndex = 4;
            this.toolTip1.SetToolTip(this.RTP3, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP4
            // 
            this.RTP4.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP4.Location = new System.Drawing.Point(256, 29);
            this.RTP4.MaxLength = 2;
            this.RTP4.Name = "RTP4";
            this.RTP4.Size = new System.Drawing.Size(28, 18);
            this.RTP4.TabIndex = 5;
            this.toolTip1.SetToolTip(this.RTP4, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTP5
            // 
            this.RTP5.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTP5.Location = new System.Drawing.Point(290, 29);
            this.RTP5.MaxLength = 2;
            this.RTP5.Name = "RTP5";
            this.RTP5.Size = new System.Drawing.Size(28, 18);
            this.RTP5.TabIndex = 6;
            this.toolTip1.SetToolTip(this.RTP5, "Six two-digit numbers, 00 to 99, sent as RTP=. When the first\r\nand the fourth are both 00, RTP=0 is sent instead.");
            // 
            // RTPDEFAULT_label
            // 
            this.RTPDEFAULT_label.AutoSize = true;
            this.RTPDEFAULT_label.Location = new System.Drawing.Point(12, 57);
            this.RTPDEFAULT_label.Name = "RTPDEFAULT_label";
            this.RTPDEFAULT_label.Size = new System.Drawing.Size(62, 13);
            this.RTPDEFAULT_label.TabIndex = 7;
            this.RTPDEFAULT_label.Text = "RT+ Default";
            this.toolTip1.SetToolTip(this.RTPDEFAULT_label, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT0
            // 
            this.RTPDEFAULT0.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT0.Location = new System.Drawing.Point(120, 55);
            this.RTPDEFAULT0.MaxLength = 2;
            this.RTPDEFAULT0.Name = "RTPDEFAULT0";
            this.RTPDEFAULT0.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT0.TabIndex = 8;
            this.toolTip1.SetToolTip(this.RTPDEFAULT0, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT1
            // 
            this.RTPDEFAULT1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT1.Location = new System.Drawing.Point(154, 55);
            this.RTPDEFAULT1.MaxLength = 2;
            this.RTPDEFAULT1.Name = "RTPDEFAULT1";
            this.RTPDEFAULT1.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT1.TabIndex = 9;
            this.toolTip1.SetToolTip(this.RTPDEFAULT1, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT2
            // 
            this.RTPDEFAULT2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT2.Location = new System.Drawing.Point(188, 55);
            this.RTPDEFAULT2.MaxLength = 2;
            this.RTPDEFAULT2.Name = "RTPDEFAULT2";
            this.RTPDEFAULT2.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT2.TabIndex = 10;
            this.toolTip1.SetToolTip(this.RTPDEFAULT2, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT3
            // 
            this.RTPDEFAULT3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT3.Location = new System.Drawing.Point(222, 55);
            this.RTPDEFAULT3.MaxLength = 2;
            this.RTPDEFAULT3.Name = "RTPDEFAULT3";
            this.RTPDEFAULT3.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT3.TabIndex = 11;
            this.toolTip1.SetToolTip(this.RTPDEFAULT3, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT4
            // 
            this.RTPDEFAULT4.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT4.Location = new System.Drawing.Point(256, 55);
            this.RTPDEFAULT4.MaxLength = 2;
            this.RTPDEFAULT4.Name = "RTPDEFAULT4";
            this.RTPDEFAULT4.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT4.TabIndex = 12;
            this.toolTip1.SetToolTip(this.RTPDEFAULT4, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPDEFAULT5
            // 
            this.RTPDEFAULT5.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPDEFAULT5.Location = new System.Drawing.Point(290, 55);
            this.RTPDEFAULT5.MaxLength = 2;
            this.RTPDEFAULT5.Name = "RTPDEFAULT5";
            this.RTPDEFAULT5.Size = new System.Drawing.Size(28, 18);
            this.RTPDEFAULT5.TabIndex = 13;
            this.toolTip1.SetToolTip(this.RTPDEFAULT5, "Six two-digit numbers, 00 to 99, sent as RTPDEFAULT=. When the\r\nfirst and the fourth are both 00, RTPDEFAULT=0 is sent instead.");
            // 
            // RTPCFG_label
            // 
            this.RTPCFG_label.AutoSize = true;
            this.RTPCFG_label.Location = new System.Drawing.Point(12, 83);
            this.RTPCFG_label.Name = "RTPCFG_label";
            this.RTPCFG_label.Size = new System.Drawing.Size(88, 13);
            this.RTPCFG_label.TabIndex = 14;
            this.RTPCFG_label.Text = "RT+ Config (hex)";
            this.toolTip1.SetToolTip(this.RTPCFG_label, "One hex digit and four hex digits, sent as RTPCFG=h,hhhh.");
            // 
            // RTPCFG0
            // 
            this.RTPCFG0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.RTPCFG0.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPCFG0.Location = new System.Drawing.Point(120, 81);
            this.RTPCFG0.MaxLength = 1;
            this.RTPCFG0.Name = "RTPCFG0";
            this.RTPCFG0.Size = new System.Drawing.Size(28, 18);
            this.RTPCFG0.TabIndex = 15;
            this.toolTip1.SetToolTip(this.RTPCFG0, "One hex digit and four hex digits, sent as RTPCFG=h,hhhh.");
            // 
            // RTPCFG1
            // 
            this.RTPCFG1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.RTPCFG1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPCFG1.Location = new System.Drawing.Point(154, 81);
            this.RTPCFG1.MaxLength = 4;
            this.RTPCFG1.Name = "RTPCFG1";
            this.RTPCFG1.Size = new System.Drawing.Size(62, 18);
            this.RTPCFG1.TabIndex = 16;
            this.toolTip1.SetToolTip(this.RTPCFG1, "One hex digit and four hex digits, sent as RTPCFG=h,hhhh.");
            // 
            // RTPRUN_label
            // 
            this.RTPRUN_label.AutoSize = true;
            this.RTPRUN_label.Location = new System.Drawing.Point(12, 109);
            this.RTPRUN_label.Name = "RTPRUN_label";
            this.RTPRUN_label.Size = new System.Drawing.Size(74, 13);
            this.RTPRUN_label.TabIndex = 17;
            this.RTPRUN_label.Text = "RT+ Run (0-2)";
            this.toolTip1.SetToolTip(this.RTPRUN_label, "0 to 2, sent as RTPRUN=.");
            // 
            // RTPRUN
            // 
            this.RTPRUN.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPRUN.Location = new System.Drawing.Point(120, 107);
            this.RTPRUN.MaxLength = 1;
            this.RTPRUN.Name = "RTPRUN";
            this.RTPRUN.Size = new System.Drawing.Size(28, 18);
            this.RTPRUN.TabIndex = 18;
            this.toolTip1.SetToolTip(this.RTPRUN, "0 to 2, sent as RTPRUN=.");
            // 
            // RTPTOG_label
            // 
            this.RTPTOG_label.AutoSize = true;
            this.RTPTOG_label.Location = new System.Drawing.Point(200, 109);
            this.RTPTOG_label.Name = "RTPTOG_label";
            this.RTPTOG_label.Size = new System.Drawing.Size(88, 13);
            this.RTPTOG_label.TabIndex = 19;
            this.RTPTOG_label.Text = "RT+ Toggle (0-3)";
            this.toolTip1.SetToolTip(this.RTPTOG_label, "0 to 3, sent as RTPTOG=.");
            // 
            // RTPTOG
            // 
            this.RTPTOG.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTPTOG.Location = new System.Drawing.Point(300, 107);
            this.RTPTOG.MaxLength = 1;
            this.RTPTOG.Name = "RTPTOG";
            this.RTPTOG.Size = new System.Drawing.Size(28, 18);
            this.RTPTOG.TabIndex = 20;
            this.toolTip1.SetToolTip(this.RTPTOG, "0 to 3, sent as RTPTOG=.");
            // 
            // DPSDEFAULT_label
            // 
            this.DPSDEFAULT_label.AutoSize = true;
            this.DPSDEFAULT_label.Location = new System.Drawing.Point(12, 143);
            this.DPSDEFAULT_label.Name = "DPSDEFAULT_label";
            this.DPSDEFAULT_label.Size = new System.Drawing.Size(64, 13);
            this.DPSDEFAULT_label.TabIndex = 21;
            this.DPSDEFAULT_label.Text = "Default DPS";
            this.toolTip1.SetToolTip(this.DPSDEFAULT_label, "Default DPS text, up to 128 characters, sent as DPSDEFAULT=.");
            // 
            // DPSDEFAULT
            // 
            this.DPSDEFAULT.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DPSDEFAULT.Location = new System.Drawing.Point(120, 141);
            this.DPSDEFAULT.MaxLength = 128;
            this.DPSDEFAULT.Name = "DPSDEFAULT";
            this.DPSDEFAULT.Size = new System.Drawing.Size(340, 18);
            this.DPSDEFAULT.TabIndex = 22;
            this.toolTip1.SetToolTip(this.DPSDEFAULT, "Default DPS text, up to 128 characters, sent as DPSDEFAULT=.");
            // 
            // DPSTIMER_label
            // 
            this.DPSTIMER_label.AutoSize = true;
            this.DPSTIMER_label.Location = new System.Drawing.Point(12, 169);
            this.DPSTIMER_label.Name = "DPSTIMER_label";
            this.DPSTIMER_label.Size = new System.Drawing.Size(94, 13);
            this.DPSTIMER_label.TabIndex = 23;
            this.DPSTIMER_label.Text = "DPS Timer (0-255)";
            this.toolTip1.SetToolTip(this.DPSTIMER_label, "DPS timer, 0 to 255, sent as DPSTIMER=.");
            // 
            // DPSTIMER
            // 
            this.DPSTIMER.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DPSTIMER.Location = new System.Drawing.Point(120, 167);
            this.DPSTIMER.MaxLength = 3;
            this.DPSTIMER.Name = "DPSTIMER";
            this.DPSTIMER.Size = new System.Drawing.Size(40, 18);
            this.DPSTIMER.TabIndex = 24;
            this.toolTip1.SetToolTip(this.DPSTIMER, "DPS timer, 0 to 255, sent as DPSTIMER=.");
            // 
            // RTDEFAULT_label
            // 
            this.RTDEFAULT_label.AutoSize = true;
            this.RTDEFAULT_label.Location = new System.Drawing.Point(12, 195);
            this.RTDEFAULT_label.Name = "RTDEFAULT_label";
            this.RTDEFAULT_label.Size = new System.Drawing.Size(90, 13);
            this.RTDEFAULT_label.TabIndex = 25;
            this.RTDEFAULT_label.Text = "Default Radiotext";
            this.toolTip1.SetToolTip(this.RTDEFAULT_label, "Default radiotext, up to 64 characters, sent as RTDEFAULT=.");
            // 
            // RTDEFAULT
            // 
            this.RTDEFAULT.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTDEFAULT.Location = new System.Drawing.Point(120, 193);
            this.RTDEFAULT.MaxLength = 64;
            this.RTDEFAULT.Name = "RTDEFAULT";
            this.RTDEFAULT.Size = new System.Drawing.Size(340, 18);
            this.RTDEFAULT.TabIndex = 26;
            this.toolTip1.SetToolTip(this.RTDEFAULT, "Default radiotext, up to 64 characters, sent as RTDEFAULT=.");
            // 
            // RTTIMER_label
            // 
            this.RTTIMER_label.AutoSize = true;
            this.RTTIMER_label.Location = new System.Drawing.Point(12, 221);
            this.RTTIMER_label.Name = "RTTIMER_label";
            this.RTTIMER_label.Size = new System.Drawing.Size(88, 13);
            this.RTTIMER_label.TabIndex = 27;
            this.RTTIMER_label.Text = "RT Timer (0-255)";
            this.toolTip1.SetToolTip(this.RTTIMER_label, "Radiotext timer, 0 to 255, sent as RTTIMER=.");
            // 
            // RTTIMER
            // 
            this.RTTIMER.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RTTIMER.Location = new System.Drawing.Point(120, 219);
            this.RTTIMER.MaxLength = 3;
            this.RTTIMER.Name = "RTTIMER";
            this.RTTIMER.Size = new System.Drawing.Size(40, 18);
            this.RTTIMER.TabIndex = 28;
            this.toolTip1.SetToolTip(this.RTTIMER, "Radiotext timer, 0 to 255, sent as RTTIMER=.");
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(150, 252);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 29;
            this.OK_button.Text = "OK";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // CANCEL_button
            // 
            this.CANCEL_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CANCEL_button.Location = new System.Drawing.Point(245, 252);
            this.CANCEL_button.Name = "CANCEL_button";
            this.CANCEL_button.Size = new System.Drawing.Size(75, 23);
            this.CANCEL_button.TabIndex = 30;
            this.CANCEL_button.Text = "CANCEL";
            this.CANCEL_button.UseVisualStyleBackColor = true;
            // 
            // RTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 287);
            this.Controls.Add(this.CANCEL_button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.RTTIMER);
            this.Controls.Add(this.RTTIMER_label);
            this.Controls.Add(this.RTDEFAULT);
            this.Controls.Add(this.RTDEFAULT_label);
            this.Controls.Add(this.DPSTIMER);
            this.Controls.Add(this.DPSTIMER_label);
            this.Controls.Add(this.DPSDEFAULT);
            this.Controls.Add(this.DPSDEFAULT_label);
            this.Controls.Add(this.RTPTOG);
            this.Controls.Add(this.RTPTOG_label);
            this.Controls.Add(this.RTPRUN);
            this.Controls.Add(this.RTPRUN_label);
            this.Controls.Add(this.RTPCFG1);
            this.Controls.Add(this.RTPCFG0);
            this.Controls.Add(this.RTPCFG_label);
            this.Controls.Add(this.RTPDEFAULT5);
            this.Controls.Add(this.RTPDEFAULT4);
            this.Controls.Add(this.RTPDEFAULT3);
            this.Controls.Add(this.RTPDEFAULT2);
            this.Controls.Add(this.RTPDEFAULT1);
            this.Controls.Add(this.RTPDEFAULT0);
            this.Controls.Add(this.RTPDEFAULT_label);
            this.Controls.Add(this.RTP5);
            this.Controls.Add(this.RTP4);
            this.Controls.Add(this.RTP3);
            this.Controls.Add(this.RTP2);
            this.Controls.Add(this.RTP1);
            this.Controls.Add(this.RTP0);
            this.Controls.Add(this.RTP_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RTP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RT+ and Defaults";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
