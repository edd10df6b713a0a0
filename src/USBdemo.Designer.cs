using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace WindowsApplication3
{
	public partial class USBdemo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Builds every control and menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBdemo));
            this.TA = new System.Windows.Forms.CheckBox();
            this.TP = new System.Windows.Forms.CheckBox();
            this.Send_button = new System.Windows.Forms.Button();
            this.DPS = new System.Windows.Forms.TextBox();
            this.DPS_label = new System.Windows.Forms.Label();
            this.Radiotext_label = new System.Windows.Forms.Label();
            this.Radiotext = new System.Windows.Forms.TextBox();
            this.PS_label = new System.Windows.Forms.Label();
            this.PS = new System.Windows.Forms.TextBox();
            this.PI_label = new System.Windows.Forms.Label();
            this.PI = new System.Windows.Forms.TextBox();
            this.PTY = new System.Windows.Forms.ComboBox();
            this.PTY_label = new System.Windows.Forms.Label();
            this.Parse_label = new System.Windows.Forms.Label();
            this.Parse = new System.Windows.Forms.ComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.Read_button = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.savetoFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reinitializeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Device703ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Device720ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSBToolStripMenuItem720 = new System.Windows.Forms.ToolStripMenuItem();
            this.rS232ToolStripMenuItem720 = new System.Windows.Forms.ToolStripMenuItem();
            this.Device730ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uSBToolStripMenuItem730 = new System.Windows.Forms.ToolStripMenuItem();
            this.rS232ToolStripMenuItem730 = new System.Windows.Forms.ToolStripMenuItem();
            this.ethernetToolStripMenuItem730 = new System.Windows.Forms.ToolStripMenuItem();
            this.port1TCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.port3UDPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.terminalToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.daylightSavingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dynDNSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.passwordsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uECPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schedulerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.oDAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.debugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MusicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TalkToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TxmrToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.StereoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MonoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rDSRBDSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rBDSUSAMexCandaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rDSEuropeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headeryesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.headernoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.readOnStartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TATIME_label = new System.Windows.Forms.Label();
            this.TATIME = new System.Windows.Forms.TextBox();
            this.TATIME_s_label = new System.Windows.Forms.Label();
            this.DPSS_label = new System.Windows.Forms.Label();
            this.DPSS = new System.Windows.Forms.ComboBox();
            this.DRTS_label = new System.Windows.Forms.Label();
            this.DRTS = new System.Windows.Forms.ComboBox();
            this.AF = new System.Windows.Forms.CheckedListBox();
            this.Call_label = new System.Windows.Forms.Label();
            this.Call = new System.Windows.Forms.TextBox();
            this.ClearAF = new System.Windows.Forms.Button();
            this.AF_label = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.onair = new System.Windows.Forms.TextBox();
            this.DHCP = new System.Windows.Forms.CheckBox();
            this.IP_readwrite = new System.Windows.Forms.TextBox();
            this.RDSenable = new System.Windows.Forms.CheckBox();
            this.IP_readwrite_label = new System.Windows.Forms.Label();
            this.RW_port = new System.Windows.Forms.TextBox();
            this.PTYN = new System.Windows.Forms.TextBox();
            this.delay_textbox = new System.Windows.Forms.TextBox();
            this.Example_label = new System.Windows.Forms.Label();
            this.PTYN_label = new System.Windows.Forms.Label();
            this.delay_label = new System.Windows.Forms.Label();
            this.CT_combobox = new System.Windows.Forms.ComboBox();
            this.ECHO_comboBox = new System.Windows.Forms.ComboBox();
            this.CT_label = new System.Windows.Forms.Label();
            this.ECHO_label = new System.Windows.Forms.Label();
            this.RDSlevel_bar = new System.Windows.Forms.ProgressBar();
            this.IP = new System.Windows.Forms.TextBox();
            this.PORT1 = new System.Windows.Forms.TextBox();
            this.PORT2 = new System.Windows.Forms.TextBox();
            this.PORT3 = new System.Windows.Forms.TextBox();
            this.GATEWAY = new System.Windows.Forms.TextBox();
            this.DNS = new System.Windows.Forms.TextBox();
            this.SUBNET = new System.Windows.Forms.TextBox();
            this.onair_timer = new System.Windows.Forms.Timer(this.components);
            this.dps_size_label = new System.Windows.Forms.Label();
            this.radiotext_size_label = new System.Windows.Forms.Label();
            this.TickMarks = new System.Windows.Forms.TextBox();
            this.IP_label = new System.Windows.Forms.Label();
            this.PORT1_label = new System.Windows.Forms.Label();
            this.PORT2_label = new System.Windows.Forms.Label();
            this.PORT3_label = new System.Windows.Forms.Label();
            this.GATEWAY_label = new System.Windows.Forms.Label();
            this.DNS_label = new System.Windows.Forms.Label();
            this.SUBNET_label = new System.Windows.Forms.Label();
            this._730only_label = new System.Windows.Forms.Label();
            this.Date_label = new System.Windows.Forms.Label();
            this.Time_label = new System.Windows.Forms.Label();
            this.Debug_textbox = new System.Windows.Forms.TextBox();
            this.debug_button = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.RDSlevel_label = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.UpdateFirmwaretimer = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TA
            // 
            this.TA.Location = new System.Drawing.Point(280, 240);
            this.TA.Name = "TA";
            this.TA.Size = new System.Drawing.Size(42, 16);
            this.TA.TabIndex = 14;
            this.TA.Text = "TA";
            this.toolTip1.SetToolTip(this.TA, resources.GetString("TA.ToolTip"));
            this.TA.CheckedChanged += new System.EventHandler(this.TA_CheckedChanged);
            // 
            // TP
            // 
            this.TP.Location = new System.Drawing.Point(234, 235);
            this.TP.Name = "TP";
            this.TP.Size = new System.Drawing.Size(42, 26);
            this.TP.TabIndex = 13;
            this.TP.Text = "TP";
            this.toolTip1.SetToolTip(this.TP, "Traffic Programming. This notifies RDS radios that your station\nsupports Traffic" +
                    " Programming. A traffic Announcement is only\nactive while TA is checked (and se" +
                    "nt to the encoder).");
            this.TP.CheckedChanged += new System.EventHandler(this.TP_CheckedChanged);
            // 
            // Send_button
            // 
            this.Send_button.BackColor = System.Drawing.SystemColors.Control;
            this.Send_button.Enabled = false;
            this.Send_button.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.Send_button.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Send_button.Location = new System.Drawing.Point(352, 118);
            this.Send_button.Name = "Send_button";
            this.Send_button.Size = new System.Drawing.Size(189, 68);
            this.Send_button.TabIndex = 15;
            this.Send_button.Text = "WRITE";
            this.toolTip1.SetToolTip(this.Send_button, "Upload this RDS data to the Encoder to be saved and broadcast.");
            this.Send_button.UseVisualStyleBackColor = false;
            this.Send_button.Click += new System.EventHandler(this.Send_Click);
            // 
            // DPS
            // 
            this.DPS.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DPS.Location = new System.Drawing.Point(62, 59);
            this.DPS.MaxLength = DPS_SIZE;
            this.DPS.Name = "DPS";
            this.DPS.Size = new System.Drawing.Size(455, 19);
            this.DPS.TabIndex = 5;
            this.DPS.Text = "THIS IS DYNAMIC PS";
            this.toolTip1.SetToolTip(this.DPS, resources.GetString("DPS.ToolTip"));
            this.DPS.TextChanged += new System.EventHandler(this.DPS_TextChanged);
            // 
            // DPS_label
            // 
            this.DPS_label.AutoSize = true;
            this.DPS_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DPS_label.Location = new System.Drawing.Point(31, 62);
            this.DPS_label.Name = "DPS_label";
            this.DPS_label.Size = new System.Drawing.Size(29, 13);
            this.DPS_label.TabIndex = 5;
            this.DPS_label.Text = "DPS";
            // 
            // Radiotext_label
            // 
            this.Radiotext_label.AutoSize = true;
            this.Radiotext_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radiotext_label.Location = new System.Drawing.Point(5, 96);
            this.Radiotext_label.Name = "Radiotext_label";
            this.Radiotext_label.Size = new System.Drawing.Size(59, 13);
            this.Radiotext_label.TabIndex = 7;
            this.Radiotext_label.Text = "Radio Text";
            // 
            // Radiotext
            // 
            this.Radiotext.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Radiotext.Location = new System.Drawing.Point(62, 93);
            this.Radiotext.MaxLength = 64;
            this.Radiotext.Name = "Radiotext";
            this.Radiotext.Size = new System.Drawing.Size(455, 19);
            this.Radiotext.TabIndex = 6;
            this.Radiotext.Text = "THIS IS RADIO TEXT";
            this.toolTip1.SetToolTip(this.Radiotext, resources.GetString("Radiotext.ToolTip"));
            this.Radiotext.TextChanged += new System.EventHandler(this.Radiotext_TextChanged);
            // 
            // PS_label
            // 
            this.PS_label.AutoSize = true;
            this.PS_label.Location = new System.Drawing.Point(136, 34);
            this.PS_label.Name = "PS_label";
            this.PS_label.Size = new System.Drawing.Size(21, 13);
            this.PS_label.TabIndex = 9;
            this.PS_label.Text = "PS";
            this.toolTip1.SetToolTip(this.PS_label, "PS text. This text will be scrolled through the PS field while DPSS = 0.\r\nSince s" +
                    "ome radios might not have a complete character set, it is\r\nrecommended that you" +
                    " use all UPPERCASE text.");
            // 
            // PS
            // 
            this.PS.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PS.Location = new System.Drawing.Point(163, 33);
            this.PS.MaxLength = 8;
            this.PS.Name = "PS";
            this.PS.Size = new System.Drawing.Size(65, 18);
            this.PS.TabIndex = 1;
            this.PS.Text = "KRDS-730";
            this.toolTip1.SetToolTip(this.PS, "PS text. This text will be scrolled through the PS field while DPSS = 0.\r\nSince s" +
                    "ome radios might not have a complete character set, it is\r\nrecommended that you" +
                    " use all UPPERCASE text.");
            this.PS.TextChanged += new System.EventHandler(this.PS_TextChanged);
            // 
            // PI_label
            // 
            this.PI_label.AutoSize = true;
            this.PI_label.Location = new System.Drawing.Point(398, 31);
            this.PI_label.Name = "PI_label";
            this.PI_label.Size = new System.Drawing.Size(17, 13);
            this.PI_label.TabIndex = 11;
            this.PI_label.Text = "PI";
            this.toolTip1.SetToolTip(this.PI_label, "Program Identification code. This must be a unique\r\n4 digit HEX number which iden" +
                    "tifies your station.");
            // 
            // PI
            // 
            this.PI.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.PI.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PI.Location = new System.Drawing.Point(421, 29);
            this.PI.MaxLength = 4;
            this.PI.Name = "PI";
            this.PI.Size = new System.Drawing.Size(41, 20);
            this.PI.TabIndex = 3;
            this.PI.Text = "3D44";
            this.toolTip1.SetToolTip(this.PI, "Program Identification code. This must be a unique\r\n4 digit HEX number which iden" +
                    "tifies your station.");
            this.PI.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PI_KeyUp);
            this.PI.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PI_KeyPress);
            // 
            // PTY
            // 
            this.PTY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PTY.FormattingEnabled = true;
            this.PTY.ItemHeight = 13;
            this.PTY.Items.AddRange(new object[] {
            "NONE"});
            this.PTY.Location = new System.Drawing.Point(268, 30);
            this.PTY.MaxDropDownItems = 10;
            this.PTY.Name = "PTY";
            this.PTY.Size = new System.Drawing.Size(124, 21);
            this.PTY.TabIndex = 2;
            this.toolTip1.SetToolTip(this.PTY, "Program Type code. This describes your genre to listeners.");
            // 
            // PTY_label
            // 
            this.PTY_label.AutoSize = true;
            this.PTY_label.Location = new System.Drawing.Point(234, 33);
            this.PTY_label.Name = "PTY_label";
            this.PTY_label.Size = new System.Drawing.Size(28, 13);
            this.PTY_label.TabIndex = 39;
            this.PTY_label.Text = "PTY";
            this.toolTip1.SetToolTip(this.PTY_label, "Program Type code. This describes your genre to listeners.");
            // 
            // Parse_label
            // 
            this.Parse_label.AutoSize = true;
            this.Parse_label.Location = new System.Drawing.Point(187, 136);
            this.Parse_label.Name = "Parse_label";
            this.Parse_label.Size = new System.Drawing.Size(34, 13);
            this.Parse_label.TabIndex = 41;
            this.Parse_label.Text = "Parse";
            // 
            // Parse
            // 
            this.Parse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Parse.FormattingEnabled = true;
            this.Parse.Items.AddRange(new object[] {
            "0 - Auto",
            "1 - Single",
            "8 - Block"});
            this.Parse.Location = new System.Drawing.Point(228, 131);
            this.Parse.MaxDropDownItems = 12;
            this.Parse.Name = "Parse";
            this.Parse.Size = new System.Drawing.Size(92, 21);
            this.Parse.TabIndex = 9;
            this.toolTip1.SetToolTip(this.Parse, resources.GetString("Parse.ToolTip"));
            this.Parse.SelectedIndexChanged += new System.EventHandler(this.Parse_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 419);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(840, 22);
            this.statusStrip1.TabIndex = 43;
            this.statusStrip1.Text = "blah!";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Maximum = 250;
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // Read_button
            // 
            this.Read_button.BackColor = System.Drawing.SystemColors.Control;
            this.Read_button.Enabled = false;
            this.Read_button.FlatAppearance.BorderColor = System.Drawing.Color.Red;
            this.Read_button.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Read_button.Location = new System.Drawing.Point(353, 224);
            this.Read_button.Name = "Read_button";
            this.Read_button.Size = new System.Drawing.Size(189, 68);
            this.Read_button.TabIndex = 16;
            this.Read_button.Text = "READ";
            this.toolTip1.SetToolTip(this.Read_button, "Download RDS data from the Encoder and display it here.");
            this.Read_button.UseVisualStyleBackColor = false;
            this.Read_button.Click += new System.EventHandler(this.Read_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = USBdemo.timer1_reset;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // serialPort1
            // 
            this.serialPort1.BaudRate = 115200;
            this.serialPort1.ReadTimeout = 1000;
            this.serialPort1.WriteTimeout = 2500;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.deviceToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.formatToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(840, 24);
            this.menuStrip1.TabIndex = 45;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.savetoFileToolStripMenuItem,
            this.loadFromFileToolStripMenuItem,
            this.reinitializeToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // savetoFileToolStripMenuItem
            // 
            this.savetoFileToolStripMenuItem.Name = "savetoFileToolStripMenuItem";
            this.savetoFileToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.savetoFileToolStripMenuItem.Text = "Save to File";
            this.savetoFileToolStripMenuItem.Click += new System.EventHandler(this.savetoFileToolStripMenuItem_Click);
            // 
            // loadFromFileToolStripMenuItem
            // 
            this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
            this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.loadFromFileToolStripMenuItem.Text = "Load from File";
            this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
            // 
            // reinitializeToolStripMenuItem
            // 
            this.reinitializeToolStripMenuItem.Name = "reinitializeToolStripMenuItem";
            this.reinitializeToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.reinitializeToolStripMenuItem.Text = "Factory Defaults";
            this.reinitializeToolStripMenuItem.ToolTipText = "Check your Connection";
            this.reinitializeToolStripMenuItem.Click += new System.EventHandler(this.DoInit);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnClose);
            // 
            // deviceToolStripMenuItem
            // 
            this.deviceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Device703ToolStripMenuItem,
            this.Device720ToolStripMenuItem,
            this.Device730ToolStripMenuItem});
            this.deviceToolStripMenuItem.Name = "deviceToolStripMenuItem";
            this.deviceToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.deviceToolStripMenuItem.Text = "Device";
            // 
            // Device703ToolStripMenuItem
            // 
            this.Device703ToolStripMenuItem.Name = "Device703ToolStripMenuItem";
            this.Device703ToolStripMenuItem.ShowShortcutKeys = false;
            this.Device703ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.Device703ToolStripMenuItem.Text = "703";
            this.Device703ToolStripMenuItem.Click += new System.EventHandler(this.Device703ToolStripMenuItem_Click);
            // 
            // Device720ToolStripMenuItem
            // 
            this.Device720ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uSBToolStripMenuItem720,
            this.rS232ToolStripMenuItem720});
            this.Device720ToolStripMenuItem.Name = "Device720ToolStripMenuItem";
            this.Device720ToolStripMenuItem.ShowShortcutKeys = false;
            this.Device720ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.Device720ToolStripMenuItem.Text = "720";
            // 
            // uSBToolStripMenuItem720
            // 
            this.uSBToolStripMenuItem720.Name = "uSBToolStripMenuItem720";
            this.uSBToolStripMenuItem720.Size = new System.Drawing.Size(120, 22);
            this.uSBToolStripMenuItem720.Text = "USB";
            this.uSBToolStripMenuItem720.Click += new System.EventHandler(this.uSBToolStripMenuItem720_Click);
            // 
            // rS232ToolStripMenuItem720
            // 
            this.rS232ToolStripMenuItem720.Name = "rS232ToolStripMenuItem720";
            this.rS232ToolStripMenuItem720.Size = new System.Drawing.Size(120, 22);
            this.rS232ToolStripMenuItem720.Text = "RS-232";
            this.rS232ToolStripMenuItem720.Click += new System.EventHandler(this.rS232ToolStripMenuItem720_Click);
            // 
            // Device730ToolStripMenuItem
            // 
            this.Device730ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.uSBToolStripMenuItem730,
            this.rS232ToolStripMenuItem730,
            this.ethernetToolStripMenuItem730});
            this.Device730ToolStripMenuItem.Name = "Device730ToolStripMenuItem";
            this.Device730ToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.Device730ToolStripMenuItem.Text = "730";
            // 
            // uSBToolStripMenuItem730
            // 
            this.uSBToolStripMenuItem730.Name = "uSBToolStripMenuItem730";
            this.uSBToolStripMenuItem730.Size = new System.Drawing.Size(120, 22);
            this.uSBToolStripMenuItem730.Text = "USB";
            this.uSBToolStripMenuItem730.Click += new System.EventHandler(this.uSBToolStripMenuItem730_Click);
            // 
            // rS232ToolStripMenuItem730
            // 
            this.rS232ToolStripMenuItem730.Name = "rS232ToolStripMenuItem730";
            this.rS232ToolStripMenuItem730.Size = new System.Drawing.Size(120, 22);
            this.rS232ToolStripMenuItem730.Text = "RS-232";
            this.rS232ToolStripMenuItem730.Click += new System.EventHandler(this.rS232ToolStripMenuItem730_Click);
            // 
            // ethernetToolStripMenuItem730
            // 
            this.ethernetToolStripMenuItem730.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.port1TCPToolStripMenuItem,
            this.port3UDPToolStripMenuItem});
            this.ethernetToolStripMenuItem730.Name = "ethernetToolStripMenuItem730";
            this.ethernetToolStripMenuItem730.Size = new System.Drawing.Size(120, 22);
            this.ethernetToolStripMenuItem730.Text = "IP";
            // 
            // port1TCPToolStripMenuItem
            // 
            this.port1TCPToolStripMenuItem.Name = "port1TCPToolStripMenuItem";
            this.port1TCPToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.port1TCPToolStripMenuItem.Text = "TCP - Port 1,2";
            this.port1TCPToolStripMenuItem.Click += new System.EventHandler(this.port1TCPToolStripMenuItem_Click);
            // 
            // port3UDPToolStripMenuItem
            // 
            this.port3UDPToolStripMenuItem.Name = "port3UDPToolStripMenuItem";
            this.port3UDPToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.port3UDPToolStripMenuItem.Text = "UDP - Port3";
            this.port3UDPToolStripMenuItem.Click += new System.EventHandler(this.port3UDPToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.terminalToolStripMenuItem1,
            this.daylightSavingToolStripMenuItem,
            this.dynDNSToolStripMenuItem,
            this.passwordsToolStripMenuItem,
            this.uECPToolStripMenuItem,
            this.schedulerToolStripMenuItem,
            this.rTToolStripMenuItem,
            this.oDAToolStripMenuItem,
            this.debugToolStripMenuItem,
            this.updateFirmwareToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // terminalToolStripMenuItem1
            // 
            this.terminalToolStripMenuItem1.Name = "terminalToolStripMenuItem1";
            this.terminalToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            this.terminalToolStripMenuItem1.Text = "Terminal";
            this.terminalToolStripMenuItem1.Click += new System.EventHandler(this.terminalToolStripMenuItem1_Click);
            // 
            // daylightSavingToolStripMenuItem
            // 
            this.daylightSavingToolStripMenuItem.Name = "daylightSavingToolStripMenuItem";
            this.daylightSavingToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.daylightSavingToolStripMenuItem.Text = "Daylight Saving";
            this.daylightSavingToolStripMenuItem.Click += new System.EventHandler(this.daylightSavingToolStripMenuItem_Click);
            // 
            // dynDNSToolStripMenuItem
            // 
            this.dynDNSToolStripMenuItem.Name = "dynDNSToolStripMenuItem";
            this.dynDNSToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.dynDNSToolStripMenuItem.Text = "DynDNS";
            this.dynDNSToolStripMenuItem.Click += new System.EventHandler(this.dynDNSToolStripMenuItem_Click);
            // 
            // passwordsToolStripMenuItem
            // 
            this.passwordsToolStripMenuItem.Name = "passwordsToolStripMenuItem";
            this.passwordsToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.passwordsToolStripMenuItem.Text = "TCP Password";
            this.passwordsToolStripMenuItem.Click += new System.EventHandler(this.passwordsToolStripMenuItem_Click);
            // 
            // uECPToolStripMenuItem
            // 
            this.uECPToolStripMenuItem.Name = "uECPToolStripMenuItem";
            this.uECPToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.uECPToolStripMenuItem.Text = "UECP";
            this.uECPToolStripMenuItem.Click += new System.EventHandler(this.uECPToolStripMenuItem_Click);
            // 
            // schedulerToolStripMenuItem
            // 
            this.schedulerToolStripMenuItem.Name = "schedulerToolStripMenuItem";
            this.schedulerToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.schedulerToolStripMenuItem.Text = "Scheduler";
            this.schedulerToolStripMenuItem.Click += new System.EventHandler(this.schedulerToolStripMenuItem_Click);
            // 
            // rTToolStripMenuItem
            // 
            this.rTToolStripMenuItem.Name = "rTToolStripMenuItem";
            this.rTToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.rTToolStripMenuItem.Text = "RT+ and Defaults";
            this.rTToolStripMenuItem.Click += new System.EventHandler(this.rTToolStripMenuItem_Click);
            // 
            // oDAToolStripMenuItem
            // 
            this.oDAToolStripMenuItem.Name = "oDAToolStripMenuItem";
            this.oDAToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.oDAToolStripMenuItem.Text = "ODA Auto-Repeat";
            this.oDAToolStripMenuItem.Click += new System.EventHandler(this.oDAToolStripMenuItem_Click);
            // 
            // debugToolStripMenuItem
            // 
            this.debugToolStripMenuItem.CheckOnClick = true;
            this.debugToolStripMenuItem.Name = "debugToolStripMenuItem";
            this.debugToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.debugToolStripMenuItem.Text = "Debug";
            this.debugToolStripMenuItem.Visible = false;
            this.debugToolStripMenuItem.CheckedChanged += new System.EventHandler(this.debugToolStripMenuItem_CheckedChanged);
            // 
            // updateFirmwareToolStripMenuItem
            // 
            this.updateFirmwareToolStripMenuItem.Name = "updateFirmwareToolStripMenuItem";
            this.updateFirmwareToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.updateFirmwareToolStripMenuItem.Text = "Update Firmware";
            this.updateFirmwareToolStripMenuItem.ToolTipText = "Requires 730 in TCP or UDP mode";
            this.updateFirmwareToolStripMenuItem.Visible = false;
            this.updateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click);
            // 
            // formatToolStripMenuItem
            // 
            this.formatToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StationToolStripMenuItem,
            this.TxmrToolStripMenuItem,
            this.rDSRBDSToolStripMenuItem,
            this.headerToolStripMenuItem});
            this.formatToolStripMenuItem.Name = "formatToolStripMenuItem";
            this.formatToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.formatToolStripMenuItem.Text = "Format";
            // 
            // StationToolStripMenuItem
            // 
            this.StationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MusicToolStripMenuItem,
            this.TalkToolStripMenuItem});
            this.StationToolStripMenuItem.Name = "StationToolStripMenuItem";
            this.StationToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.StationToolStripMenuItem.Text = "Station Type (M/S)";
            // 
            // MusicToolStripMenuItem
            // 
            this.MusicToolStripMenuItem.Name = "MusicToolStripMenuItem";
            this.MusicToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.MusicToolStripMenuItem.Text = "Music";
            this.MusicToolStripMenuItem.Click += new System.EventHandler(this.MusicToolStripMenuItem_Click);
            // 
            // TalkToolStripMenuItem
            // 
            this.TalkToolStripMenuItem.Name = "TalkToolStripMenuItem";
            this.TalkToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.TalkToolStripMenuItem.Text = "Speech";
            this.TalkToolStripMenuItem.Click += new System.EventHandler(this.TalkToolStripMenuItem_Click);
            // 
            // TxmrToolStripMenuItem
            // 
            this.TxmrToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StereoToolStripMenuItem,
            this.MonoToolStripMenuItem});
            this.TxmrToolStripMenuItem.Name = "TxmrToolStripMenuItem";
            this.TxmrToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.TxmrToolStripMenuItem.Text = "Txmtr Type (DI)";
            // 
            // StereoToolStripMenuItem
            // 
            this.StereoToolStripMenuItem.Name = "StereoToolStripMenuItem";
            this.StereoToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.StereoToolStripMenuItem.Text = "Stereo";
            this.StereoToolStripMenuItem.Click += new System.EventHandler(this.StereoToolStripMenuItem_Click);
            // 
            // MonoToolStripMenuItem
            // 
            this.MonoToolStripMenuItem.Name = "MonoToolStripMenuItem";
            this.MonoToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
            this.MonoToolStripMenuItem.Text = "Mono";
            this.MonoToolStripMenuItem.Click += new System.EventHandler(this.MonoToolStripMenuItem_Click);
            // 
            // rDSRBDSToolStripMenuItem
            // 
            this.rDSRBDSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rBDSUSAMexCandaToolStripMenuItem,
            this.rDSEuropeToolStripMenuItem});
            this.rDSRBDSToolStripMenuItem.Name = "rDSRBDSToolStripMenuItem";
            this.rDSRBDSToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.rDSRBDSToolStripMenuItem.Text = "RDS/RBDS";
            // 
            // rBDSUSAMexCandaToolStripMenuItem
            // 
            this.rBDSUSAMexCandaToolStripMenuItem.Name = "rBDSUSAMexCandaToolStripMenuItem";
            this.rBDSUSAMexCandaToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.rBDSUSAMexCandaToolStripMenuItem.Text = "RBDS (N. America)";
            this.rBDSUSAMexCandaToolStripMenuItem.Click += new System.EventHandler(this.rBDSUSAMexCandaToolStripMenuItem_Click);
            // 
            // rDSEuropeToolStripMenuItem
            // 
            this.rDSEuropeToolStripMenuItem.Name = "rDSEuropeToolStripMenuItem";
            this.rDSEuropeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.rDSEuropeToolStripMenuItem.Text = "RDS (Europe)";
            this.rDSEuropeToolStripMenuItem.Click += new System.EventHandler(this.rDSEuropeToolStripMenuItem_Click);
            // 
            // headerToolStripMenuItem
            // 
            this.headerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.headeryesToolStripMenuItem,
            this.headernoToolStripMenuItem});
            this.headerToolStripMenuItem.Name = "headerToolStripMenuItem";
            this.headerToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.headerToolStripMenuItem.Text = "Header (for RS232)";
            // 
            // headeryesToolStripMenuItem
            // 
            this.headeryesToolStripMenuItem.Name = "headeryesToolStripMenuItem";
            this.headeryesToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.headeryesToolStripMenuItem.Text = "Yes (Normal Operation)";
            this.headeryesToolStripMenuItem.Click += new System.EventHandler(this.headeryesToolStripMenuItem_Click);
            // 
            // headernoToolStripMenuItem
            // 
            this.headernoToolStripMenuItem.Name = "headernoToolStripMenuItem";
            this.headernoToolStripMenuItem.Size = new System.Drawing.Size(198, 22);
            this.headernoToolStripMenuItem.Text = "No (Satellite Streaming)";
            this.headernoToolStripMenuItem.Click += new System.EventHandler(this.headernoToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HelpToolStripMenuItem1,
            this.readOnStartToolStripMenuItem,
            this.manualToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // HelpToolStripMenuItem1
            // 
            this.HelpToolStripMenuItem1.Checked = true;
            this.HelpToolStripMenuItem1.CheckOnClick = true;
            this.HelpToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.HelpToolStripMenuItem1.Name = "HelpToolStripMenuItem1";
            this.HelpToolStripMenuItem1.Size = new System.Drawing.Size(174, 22);
            this.HelpToolStripMenuItem1.Text = "Enable Popup Help";
            this.HelpToolStripMenuItem1.CheckedChanged += new System.EventHandler(this.HelpToolStripMenuItem1_CheckedChanged);
            this.HelpToolStripMenuItem1.Click += new System.EventHandler(this.HelpToolStripMenuItem1_Click);
            // 
            // readOnStartToolStripMenuItem
            // 
            this.readOnStartToolStripMenuItem.Checked = true;
            this.readOnStartToolStripMenuItem.CheckOnClick = true;
            this.readOnStartToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.readOnStartToolStripMenuItem.Name = "readOnStartToolStripMenuItem";
            this.readOnStartToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.readOnStartToolStripMenuItem.Text = "Read on Startup";
            // 
            // manualToolStripMenuItem
            // 
            this.manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            this.manualToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.manualToolStripMenuItem.Text = "Manual";
            this.manualToolStripMenuItem.Click += new System.EventHandler(this.manualToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // TATIME_label
            // 
            this.TATIME_label.AutoSize = true;
            this.TATIME_label.Location = new System.Drawing.Point(180, 220);
            this.TATIME_label.Name = "TATIME_label";
            this.TATIME_label.Size = new System.Drawing.Size(47, 13);
            this.TATIME_label.TabIndex = 49;
            this.TATIME_label.Text = "TA Time";
            this.toolTip1.SetToolTip(this.TATIME_label, "Traffic Announcement Timer. When TA is checked (and sent\r\nto the encoder) the TA" +
                    " flag will be active for the\r\nduration of this timer. Max length: 255 seconds");
            // 
            // TATIME
            // 
            this.TATIME.Location = new System.Drawing.Point(234, 217);
            this.TATIME.MaxLength = 3;
            this.TATIME.Name = "TATIME";
            this.TATIME.Size = new System.Drawing.Size(34, 20);
            this.TATIME.TabIndex = 12;
            this.TATIME.Text = "30";
            this.toolTip1.SetToolTip(this.TATIME, "Traffic Announcement Timer. When TA is checked (and sent\r\nto the encoder) the TA" +
                    " flag will be active for the\r\nduration of this timer. Max length: 255 seconds");
            this.TATIME.TextChanged += new System.EventHandler(this.TATIME_TextChanged);
            this.TATIME.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TATIME_KeyUp);
            this.TATIME.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TATIME_KeyPress);
            // 
            // TATIME_s_label
            // 
            this.TATIME_s_label.AutoSize = true;
            this.TATIME_s_label.Location = new System.Drawing.Point(271, 220);
            this.TATIME_s_label.Name = "TATIME_s_label";
            this.TATIME_s_label.Size = new System.Drawing.Size(49, 13);
            this.TATIME_s_label.TabIndex = 51;
            this.TATIME_s_label.Text = "Seconds";
            this.toolTip1.SetToolTip(this.TATIME_s_label, "Traffic Announcement Timer. When TA is checked (and sent\r\nto the encoder) the TA" +
                    " flag will be active for the\r\nduration of this timer. Max length: 255 seconds");
            // 
            // DPSS_label
            // 
            this.DPSS_label.AutoSize = true;
            this.DPSS_label.Location = new System.Drawing.Point(187, 163);
            this.DPSS_label.Name = "DPSS_label";
            this.DPSS_label.Size = new System.Drawing.Size(36, 13);
            this.DPSS_label.TabIndex = 53;
            this.DPSS_label.Text = "DPSS";
            this.toolTip1.SetToolTip(this.DPSS_label, "Dynamic PS Scroll Speed. This sets the speed at which the DPS text\r\nwill be scro" +
                    "lled in the PS field. Setting this to 0 will disable Dynamic PS.");
            // 
            // DPSS
            // 
            this.DPSS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DPSS.FormattingEnabled = true;
            this.DPSS.Items.AddRange(new object[] {
            "0 - PS Only",
            "1 - Slow Scroll",
            "2",
            "3",
            "4",
            "5",
            "6 - Default",
            "7",
            "8",
            "9 - Fast Scroll"});
            this.DPSS.Location = new System.Drawing.Point(228, 158);
            this.DPSS.MaxDropDownItems = 12;
            this.DPSS.Name = "DPSS";
            this.DPSS.Size = new System.Drawing.Size(92, 21);
            this.DPSS.TabIndex = 10;
            this.toolTip1.SetToolTip(this.DPSS, "Dynamic PS Scroll Speed. This sets the speed at which the DPS text\r\nwill be scro" +
                    "lled in the PS field. Setting this to 0 will disable Dynamic PS.");
            this.DPSS.SelectedIndexChanged += new System.EventHandler(this.DPSS_SelectedIndexChanged);
            // 
            // DRTS_label
            // 
            this.DRTS_label.AutoSize = true;
            this.DRTS_label.Location = new System.Drawing.Point(187, 190);
            this.DRTS_label.Name = "DRTS_label";
            this.DRTS_label.Size = new System.Drawing.Size(37, 13);
            this.DRTS_label.TabIndex = 61;
            this.DRTS_label.Text = "DRTS";
            this.toolTip1.SetToolTip(this.DRTS_label, "Radiotext Speed. This sets the speed at which the Radiotext text is\r\nsent. Radiot" +
                    "ext is slower than DPS but is buffered in a radio to show\r\nit all at once. Set" +
                    "ting this to 0 will disable Radiotext");
            // 
            // DRTS
            // 
            this.DRTS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DRTS.FormattingEnabled = true;
            this.DRTS.Items.AddRange(new object[] {
            "0 - RT Off",
            "1 - Slow",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9 - Fast"});
            this.DRTS.Location = new System.Drawing.Point(228, 185);
            this.DRTS.MaxDropDownItems = 12;
            this.DRTS.Name = "DRTS";
            this.DRTS.Size = new System.Drawing.Size(92, 21);
            this.DRTS.TabIndex = 11;
            this.toolTip1.SetToolTip(this.DRTS, "Radiotext Speed. This sets the speed at which the Radiotext text is\r\nsent. Radiot" +
                    "ext is slower than DPS but is buffered in a radio to show\r\nit all at once. Set" +
                    "ting this to 0 will disable Radiotext");
            this.DRTS.SelectedIndexChanged += new System.EventHandler(this.DRTS_SelectedIndexChanged);
            // 
            // AF
            // 
            this.AF.CheckOnClick = true;
            this.AF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AF.ForeColor = System.Drawing.SystemColors.WindowText;
            this.AF.FormattingEnabled = true;
            this.AF.Location = new System.Drawing.Point(25, 139);
            this.AF.Name = "AF";
            this.AF.ScrollAlwaysVisible = true;
            this.AF.Size = new System.Drawing.Size(120, 124);
            this.AF.TabIndex = 7;
            this.AF.SelectedIndexChanged += new System.EventHandler(this.AF_SelectedIndexChanged);
            // 
            // Call_label
            // 
            this.Call_label.AutoSize = true;
            this.Call_label.Location = new System.Drawing.Point(468, 31);
            this.Call_label.Name = "Call_label";
            this.Call_label.Size = new System.Drawing.Size(24, 13);
            this.Call_label.TabIndex = 65;
            this.Call_label.Text = "Call";
            this.toolTip1.SetToolTip(this.Call_label, "Call Letters. Your PI code can be calculated\r\nby entering your call letters here" +
                    ".");
            // 
            // Call
            // 
            this.Call.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.Call.Font = new System.Drawing.Font("Lucida Console", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Call.Location = new System.Drawing.Point(498, 29);
            this.Call.MaxLength = 4;
            this.Call.Name = "Call";
            this.Call.Size = new System.Drawing.Size(43, 20);
            this.Call.TabIndex = 4;
            this.Call.Text = "????";
            this.toolTip1.SetToolTip(this.Call, "Call Letters. Your PI code can be calculated\r\nby entering your call letters here" +
                    ".");
            this.Call.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Call_KeyUp);
            this.Call.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Call_KeyPress);
            // 
            // ClearAF
            // 
            this.ClearAF.BackColor = System.Drawing.SystemColors.Control;
            this.ClearAF.Location = new System.Drawing.Point(34, 269);
            this.ClearAF.Name = "ClearAF";
            this.ClearAF.Size = new System.Drawing.Size(96, 23);
            this.ClearAF.TabIndex = 8;
            this.ClearAF.Text = "Clear AF";
            this.ClearAF.UseVisualStyleBackColor = false;
            this.ClearAF.TextChanged += new System.EventHandler(this.ClearAF_TextChanged);
            this.ClearAF.MouseLeave += new System.EventHandler(this.ClearAF_MouseLeave);
            this.ClearAF.Click += new System.EventHandler(this.ClearAF_Click);
            this.ClearAF.MouseEnter += new System.EventHandler(this.ClearAF_MouseEnter);
            // 
            // AF_label
            // 
            this.AF_label.AutoSize = true;
            this.AF_label.Location = new System.Drawing.Point(22, 118);
            this.AF_label.Name = "AF_label";
            this.AF_label.Size = new System.Drawing.Size(112, 13);
            this.AF_label.TabIndex = 67;
            this.AF_label.Text = "Alternative Frequncies";
            this.toolTip1.SetToolTip(this.AF_label, "Link another Frequncy with yours. This is used with\nstations that have repeaters" +
                    " and tranlators");
            // 
            // timer2
            // 
            this.timer2.Interval = 1000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ShowAlways = true;
            // 
            // onair
            // 
            this.onair.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onair.Location = new System.Drawing.Point(24, 40);
            this.onair.MaxLength = 8;
            this.onair.Name = "onair";
            this.onair.ReadOnly = true;
            this.onair.Size = new System.Drawing.Size(67, 19);
            this.onair.TabIndex = 68;
            this.toolTip1.SetToolTip(this.onair, "This is an example of what will actually be seen by your listeners\'s\r\nRDS Radio" +
                    "s. This also reflects the PARSE, DPSS, and DRTS settings.");
            // 
            // DHCP
            // 
            this.DHCP.Checked = true;
            this.DHCP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.DHCP.Location = new System.Drawing.Point(164, 371);
            this.DHCP.Name = "DHCP";
            this.DHCP.Size = new System.Drawing.Size(64, 25);
            this.DHCP.TabIndex = 79;
            this.DHCP.Text = "DHCP";
            this.toolTip1.SetToolTip(this.DHCP, "Dynamic Host Configuration Protocol. When checked, IP settings are controlled by" +
                    " the\r\nDHCP server and cannot me set manually. Most routers have built in DHCP s" +
                    "ervers.");
            this.DHCP.CheckedChanged += new System.EventHandler(this.DHCP_CheckedChanged);
            // 
            // IP_readwrite
            // 
            this.IP_readwrite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.IP_readwrite.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IP_readwrite.Location = new System.Drawing.Point(358, 197);
            this.IP_readwrite.MaxLength = 250;
            this.IP_readwrite.Name = "IP_readwrite";
            this.IP_readwrite.Size = new System.Drawing.Size(127, 18);
            this.IP_readwrite.TabIndex = 94;
            this.IP_readwrite.Text = "0.0.0.0";
            this.toolTip1.SetToolTip(this.IP_readwrite, "IP for Read/Writes. This can differ from the\r\nAssigned IP if you are setting the" +
                    " assigned IP\r\nor if you are communicating through a router");
            // 
            // RDSenable
            // 
            this.RDSenable.Checked = true;
            this.RDSenable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.RDSenable.Location = new System.Drawing.Point(134, 352);
            this.RDSenable.Name = "RDSenable";
            this.RDSenable.Size = new System.Drawing.Size(87, 18);
            this.RDSenable.TabIndex = 104;
            this.RDSenable.Text = "RDS Enable";
            this.toolTip1.SetToolTip(this.RDSenable, "RDS Enable. When checked, RDS 57kHz subcarrier is present.");
            // 
            // IP_readwrite_label
            // 
            this.IP_readwrite_label.AutoSize = true;
            this.IP_readwrite_label.Location = new System.Drawing.Point(332, 199);
            this.IP_readwrite_label.Name = "IP_readwrite_label";
            this.IP_readwrite_label.Size = new System.Drawing.Size(20, 13);
            this.IP_readwrite_label.TabIndex = 95;
            this.IP_readwrite_label.Text = "IP:";
            this.toolTip1.SetToolTip(this.IP_readwrite_label, "IP for Read/Writes. This can differ from the\r\nAssigned IP if you are setting the" +
                    " assigned IP\r\nor if you are communicating through a router");
            // 
            // RW_port
            // 
            this.RW_port.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.RW_port.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.RW_port.Location = new System.Drawing.Point(501, 197);
            this.RW_port.MaxLength = 5;
            this.RW_port.Name = "RW_port";
            this.RW_port.Size = new System.Drawing.Size(41, 18);
            this.RW_port.TabIndex = 128;
            this.RW_port.Text = "65535";
            this.toolTip1.SetToolTip(this.RW_port, "Port for Read/Writes. This can differ from current Port if you are currently wri" +
                    "ting to change the port or if you are communicating through a router.");
            this.RW_port.TextChanged += new System.EventHandler(this.RW_port_TextChanged);
            this.RW_port.Leave += new System.EventHandler(this.RW_port_Leave);
            this.RW_port.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.RW_port_KeyPress);
            // 
            // PTYN
            // 
            this.PTYN.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PTYN.Location = new System.Drawing.Point(156, 323);
            this.PTYN.MaxLength = 8;
            this.PTYN.Name = "PTYN";
            this.PTYN.Size = new System.Drawing.Size(65, 19);
            this.PTYN.TabIndex = 118;
            this.toolTip1.SetToolTip(this.PTYN, "This field allows you to further describe your PTY with a Name.\r\nExample: if PT" +
                    "Y=Sports, PTYN could be \"Football\"");
            // 
            // delay_textbox
            // 
            this.delay_textbox.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.delay_textbox.Location = new System.Drawing.Point(57, 323);
            this.delay_textbox.MaxLength = 2;
            this.delay_textbox.Name = "delay_textbox";
            this.delay_textbox.Size = new System.Drawing.Size(28, 19);
            this.delay_textbox.TabIndex = 123;
            this.delay_textbox.Text = "0";
            this.toolTip1.SetToolTip(this.delay_textbox, resources.GetString("delay_textbox.ToolTip"));
            this.delay_textbox.TextChanged += new System.EventHandler(this.delay_textbox_TextChanged);
            this.delay_textbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.delay_textbox_KeyPress);
            // 
            // Example_label
            // 
            this.Example_label.AutoSize = true;
            this.Example_label.Location = new System.Drawing.Point(1, 24);
            this.Example_label.Name = "Example_label";
            this.Example_label.Size = new System.Drawing.Size(107, 13);
            this.Example_label.TabIndex = 69;
            this.Example_label.Text = "Example Scrolling PS";
            this.toolTip1.SetToolTip(this.Example_label, "This is an example of what will actually be seen by your listeners\'s\r\nRDS Radio" +
                    "s. This also reflects the PARSE, DPSS, and DRTS settings.");
            // 
            // PTYN_label
            // 
            this.PTYN_label.AutoSize = true;
            this.PTYN_label.Location = new System.Drawing.Point(118, 324);
            this.PTYN_label.Name = "PTYN_label";
            this.PTYN_label.Size = new System.Drawing.Size(36, 13);
            this.PTYN_label.TabIndex = 117;
            this.PTYN_label.Text = "PTYN";
            this.toolTip1.SetToolTip(this.PTYN_label, "This field allows you to further describe your PTY with a Name.\r\nExample: if PT" +
                    "Y=Sports, PTYN could be \"Football\"");
            // 
            // delay_label
            // 
            this.delay_label.AutoSize = true;
            this.delay_label.Location = new System.Drawing.Point(21, 324);
            this.delay_label.Name = "delay_label";
            this.delay_label.Size = new System.Drawing.Size(34, 13);
            this.delay_label.TabIndex = 122;
            this.delay_label.Text = "Delay";
            this.toolTip1.SetToolTip(this.delay_label, resources.GetString("delay_label.ToolTip"));
            // 
            // CT_combobox
            // 
            this.CT_combobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CT_combobox.DropDownWidth = 65;
            this.CT_combobox.FormattingEnabled = true;
            this.CT_combobox.Items.AddRange(new object[] {
            "0 - Disabled",
            "1 - Internet",
            "2 - Manual"});
            this.CT_combobox.Location = new System.Drawing.Point(57, 347);
            this.CT_combobox.MaxDropDownItems = 3;
            this.CT_combobox.Name = "CT_combobox";
            this.CT_combobox.Size = new System.Drawing.Size(34, 21);
            this.CT_combobox.TabIndex = 130;
            this.toolTip1.SetToolTip(this.CT_combobox, "When enabled, the local time and\r\ndate will be transmitted over RDS.\r\n0 = Clock" +
                    " is Disabled\r\n1 = Time/Date is set by the Internet\r\n2 = Time/Date is set manuall" +
                    "y.");
            this.CT_combobox.SelectedIndexChanged += new System.EventHandler(this.CT_combobox_SelectedIndexChanged);
            // 
            // ECHO_comboBox
            // 
            this.ECHO_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ECHO_comboBox.DropDownWidth = 125;
            this.ECHO_comboBox.FormattingEnabled = true;
            this.ECHO_comboBox.Items.AddRange(new object[] {
            "0 - No Echo",
            "1 - Echo (Default)",
            "2 - No Echo/Responses"});
            this.ECHO_comboBox.Location = new System.Drawing.Point(263, 262);
            this.ECHO_comboBox.MaxDropDownItems = 3;
            this.ECHO_comboBox.Name = "ECHO_comboBox";
            this.ECHO_comboBox.Size = new System.Drawing.Size(34, 21);
            this.ECHO_comboBox.TabIndex = 132;
            this.toolTip1.SetToolTip(this.ECHO_comboBox, resources.GetString("ECHO_comboBox.ToolTip"));
            // 
            // CT_label
            // 
            this.CT_label.AutoSize = true;
            this.CT_label.Location = new System.Drawing.Point(21, 352);
            this.CT_label.Name = "CT_label";
            this.CT_label.Size = new System.Drawing.Size(34, 13);
            this.CT_label.TabIndex = 131;
            this.CT_label.Text = "Clock";
            this.toolTip1.SetToolTip(this.CT_label, "When enabled, the local time and\r\ndate will be transmitted over RDS.\r\n0 = Clock" +
                    " is Disabled\r\n1 = Time/Date is set by the Internet\r\n2 = Time/Date is set manuall" +
                    "y.");
            // 
            // ECHO_label
            // 
            this.ECHO_label.AutoSize = true;
            this.ECHO_label.Location = new System.Drawing.Point(225, 265);
            this.ECHO_label.Name = "ECHO_label";
            this.ECHO_label.Size = new System.Drawing.Size(32, 13);
            this.ECHO_label.TabIndex = 133;
            this.ECHO_label.Text = "Echo";
            this.toolTip1.SetToolTip(this.ECHO_label, resources.GetString("ECHO_label.ToolTip"));
            // 
            // RDSlevel_bar
            // 
            this.RDSlevel_bar.Location = new System.Drawing.Point(125, 399);
            this.RDSlevel_bar.Maximum = 400;
            this.RDSlevel_bar.Name = "RDSlevel_bar";
            this.RDSlevel_bar.Size = new System.Drawing.Size(259, 13);
            this.RDSlevel_bar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.RDSlevel_bar.TabIndex = 119;
            this.RDSlevel_bar.MouseLeave += new System.EventHandler(this.RDSlevel_bar_MouseLeave);
            this.RDSlevel_bar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.RDSlevel_bar_MouseMove);
            this.RDSlevel_bar.Click += new System.EventHandler(this.RDSlevel_bar_Click);
            this.RDSlevel_bar.MouseEnter += new System.EventHandler(this.RDSlevel_bar_MouseEnter);
            // 
            // IP
            // 
            this.IP.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IP.Location = new System.Drawing.Point(435, 328);
            this.IP.MaxLength = 15;
            this.IP.Name = "IP";
            this.IP.Size = new System.Drawing.Size(114, 18);
            this.IP.TabIndex = 75;
            this.IP.Text = "0.0.0.0";
            // 
            // PORT1
            // 
            this.PORT1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PORT1.Location = new System.Drawing.Point(306, 328);
            this.PORT1.MaxLength = 5;
            this.PORT1.Name = "PORT1";
            this.PORT1.Size = new System.Drawing.Size(46, 18);
            this.PORT1.TabIndex = 77;
            this.PORT1.Text = "10001";
            this.PORT1.TextChanged += new System.EventHandler(this.PORT1_TextChanged);
            this.PORT1.Leave += new System.EventHandler(this.PORT1_Leave);
            this.PORT1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PORT1_KeyPress);
            // 
            // PORT2
            // 
            this.PORT2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PORT2.Location = new System.Drawing.Point(306, 351);
            this.PORT2.MaxLength = 8;
            this.PORT2.Name = "PORT2";
            this.PORT2.Size = new System.Drawing.Size(46, 18);
            this.PORT2.TabIndex = 5;
            this.PORT2.Text = "10002";
            this.PORT2.TextChanged += new System.EventHandler(this.PORT2_TextChanged);
            this.PORT2.Leave += new System.EventHandler(this.PORT2_Leave);
            this.PORT2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PORT2_KeyPress);
            // 
            // PORT3
            // 
            this.PORT3.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PORT3.Location = new System.Drawing.Point(306, 375);
            this.PORT3.MaxLength = 8;
            this.PORT3.Name = "PORT3";
            this.PORT3.Size = new System.Drawing.Size(46, 18);
            this.PORT3.TabIndex = 5;
            this.PORT3.Text = "10003";
            this.PORT3.TextChanged += new System.EventHandler(this.PORT3_TextChanged);
            this.PORT3.Leave += new System.EventHandler(this.PORT3_Leave);
            this.PORT3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PORT3_KeyPress);
            // 
            // GATEWAY
            // 
            this.GATEWAY.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GATEWAY.Location = new System.Drawing.Point(435, 349);
            this.GATEWAY.MaxLength = 15;
            this.GATEWAY.Name = "GATEWAY";
            this.GATEWAY.Size = new System.Drawing.Size(114, 18);
            this.GATEWAY.TabIndex = 85;
            this.GATEWAY.Text = "0.0.0.0";
            // 
            // DNS
            // 
            this.DNS.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DNS.Location = new System.Drawing.Point(435, 394);
            this.DNS.MaxLength = 15;
            this.DNS.Name = "DNS";
            this.DNS.Size = new System.Drawing.Size(114, 18);
            this.DNS.TabIndex = 89;
            this.DNS.Text = "0.0.0.0";
            // 
            // SUBNET
            // 
            this.SUBNET.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SUBNET.Location = new System.Drawing.Point(435, 371);
            this.SUBNET.MaxLength = 15;
            this.SUBNET.Name = "SUBNET";
            this.SUBNET.Size = new System.Drawing.Size(114, 18);
            this.SUBNET.TabIndex = 87;
            this.SUBNET.Text = "0.0.0.0";
            // 
            // onair_timer
            // 
            this.onair_timer.Enabled = true;
            this.onair_timer.Interval = 335;
            this.onair_timer.Tick += new System.EventHandler(this.onair_timer_Tick);
            // 
            // dps_size_label
            // 
            this.dps_size_label.AutoSize = true;
            this.dps_size_label.Location = new System.Drawing.Point(514, 62);
            this.dps_size_label.Name = "dps_size_label";
            this.dps_size_label.Size = new System.Drawing.Size(13, 13);
            this.dps_size_label.TabIndex = 70;
            this.dps_size_label.Text = "0";
            // 
            // radiotext_size_label
            // 
            this.radiotext_size_label.AutoSize = true;
            this.radiotext_size_label.Location = new System.Drawing.Point(514, 96);
            this.radiotext_size_label.Name = "radiotext_size_label";
            this.radiotext_size_label.Size = new System.Drawing.Size(13, 13);
            this.radiotext_size_label.TabIndex = 71;
            this.radiotext_size_label.Text = "0";
            // 
            // TickMarks
            // 
            this.TickMarks.BackColor = System.Drawing.SystemColors.Control;
            this.TickMarks.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TickMarks.Enabled = false;
            this.TickMarks.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TickMarks.Location = new System.Drawing.Point(60, 81);
            this.TickMarks.Name = "TickMarks";
            this.TickMarks.ReadOnly = true;
            this.TickMarks.Size = new System.Drawing.Size(457, 12);
            this.TickMarks.TabIndex = 74;
            this.TickMarks.Text = "|.......|.......|.......|.......|.......|.......|.......|.......|....";
            // 
            // IP_label
            // 
            this.IP_label.AutoSize = true;
            this.IP_label.Location = new System.Drawing.Point(363, 329);
            this.IP_label.Name = "IP_label";
            this.IP_label.Size = new System.Drawing.Size(63, 13);
            this.IP_label.TabIndex = 76;
            this.IP_label.Text = "Assigned IP";
            // 
            // PORT1_label
            // 
            this.PORT1_label.AutoSize = true;
            this.PORT1_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PORT1_label.Location = new System.Drawing.Point(235, 329);
            this.PORT1_label.Name = "PORT1_label";
            this.PORT1_label.Size = new System.Drawing.Size(62, 13);
            this.PORT1_label.TabIndex = 78;
            this.PORT1_label.Text = "Port1 (TCP)";
            // 
            // PORT2_label
            // 
            this.PORT2_label.AutoSize = true;
            this.PORT2_label.Location = new System.Drawing.Point(235, 352);
            this.PORT2_label.Name = "PORT2_label";
            this.PORT2_label.Size = new System.Drawing.Size(62, 13);
            this.PORT2_label.TabIndex = 82;
            this.PORT2_label.Text = "Port2 (TCP)";
            this.PORT2_label.Click += new System.EventHandler(this.PORT2_label_Click);
            // 
            // PORT3_label
            // 
            this.PORT3_label.AutoSize = true;
            this.PORT3_label.Location = new System.Drawing.Point(235, 376);
            this.PORT3_label.Name = "PORT3_label";
            this.PORT3_label.Size = new System.Drawing.Size(64, 13);
            this.PORT3_label.TabIndex = 84;
            this.PORT3_label.Text = "Port3 (UDP)";
            // 
            // GATEWAY_label
            // 
            this.GATEWAY_label.AutoSize = true;
            this.GATEWAY_label.Location = new System.Drawing.Point(365, 350);
            this.GATEWAY_label.Name = "GATEWAY_label";
            this.GATEWAY_label.Size = new System.Drawing.Size(61, 13);
            this.GATEWAY_label.TabIndex = 86;
            this.GATEWAY_label.Text = "GATEWAY";
            // 
            // DNS_label
            // 
            this.DNS_label.AutoSize = true;
            this.DNS_label.Location = new System.Drawing.Point(390, 395);
            this.DNS_label.Name = "DNS_label";
            this.DNS_label.Size = new System.Drawing.Size(30, 13);
            this.DNS_label.TabIndex = 90;
            this.DNS_label.Text = "DNS";
            // 
            // SUBNET_label
            // 
            this.SUBNET_label.AutoSize = true;
            this.SUBNET_label.Location = new System.Drawing.Point(375, 372);
            this.SUBNET_label.Name = "SUBNET_label";
            this.SUBNET_label.Size = new System.Drawing.Size(51, 13);
            this.SUBNET_label.TabIndex = 88;
            this.SUBNET_label.Text = "SUBNET";
            // 
            // _730only_label
            // 
            this._730only_label.AutoSize = true;
            this._730only_label.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._730only_label.Location = new System.Drawing.Point(12, 295);
            this._730only_label.Name = "_730only_label";
            this._730only_label.Size = new System.Drawing.Size(537, 11);
            this._730only_label.TabIndex = 93;
            this._730only_label.Text = "______________________________  730 Only  __________________________________";
            // 
            // Date_label
            // 
            this.Date_label.AutoSize = true;
            this.Date_label.Location = new System.Drawing.Point(27, 368);
            this.Date_label.Name = "Date_label";
            this.Date_label.Size = new System.Drawing.Size(55, 13);
            this.Date_label.TabIndex = 101;
            this.Date_label.Text = "mm/dd/yy";
            // 
            // Time_label
            // 
            this.Time_label.AutoSize = true;
            this.Time_label.Location = new System.Drawing.Point(27, 381);
            this.Time_label.Name = "Time_label";
            this.Time_label.Size = new System.Drawing.Size(51, 13);
            this.Time_label.TabIndex = 114;
            this.Time_label.Text = "hh:mm:ss";
            // 
            // Debug_textbox
            // 
            this.Debug_textbox.Location = new System.Drawing.Point(569, 28);
            this.Debug_textbox.Multiline = true;
            this.Debug_textbox.Name = "Debug_textbox";
            this.Debug_textbox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.Debug_textbox.Size = new System.Drawing.Size(262, 355);
            this.Debug_textbox.TabIndex = 115;
            this.Debug_textbox.TextChanged += new System.EventHandler(this.Debug_textbox_TextChanged);
            // 
            // debug_button
            // 
            this.debug_button.BackColor = System.Drawing.SystemColors.Control;
            this.debug_button.Location = new System.Drawing.Point(654, 389);
            this.debug_button.Name = "debug_button";
            this.debug_button.Size = new System.Drawing.Size(96, 23);
            this.debug_button.TabIndex = 116;
            this.debug_button.Text = "Clear Debug";
            this.debug_button.UseVisualStyleBackColor = false;
            this.debug_button.Click += new System.EventHandler(this.debug_button_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // RDSlevel_label
            // 
            this.RDSlevel_label.AutoSize = true;
            this.RDSlevel_label.Location = new System.Drawing.Point(14, 399);
            this.RDSlevel_label.Name = "RDSlevel_label";
            this.RDSlevel_label.Size = new System.Drawing.Size(111, 13);
            this.RDSlevel_label.TabIndex = 121;
            this.RDSlevel_label.Text = "RDS Level=Unknown";
            this.RDSlevel_label.TextChanged += new System.EventHandler(this.RDSlevel_label_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(85, 324);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 124;
            this.label1.Text = "sec";
            // 
            // UpdateFirmwaretimer
            // 
            this.UpdateFirmwaretimer.Tick += new System.EventHandler(this.UpdateFirmwaretimer_Tick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(488, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 11);
            this.label2.TabIndex = 129;
            this.label2.Text = ":";
            // 
            // USBdemo
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(840, 441);
            this.Controls.Add(this.ECHO_label);
            this.Controls.Add(this.ECHO_comboBox);
            this.Controls.Add(this.CT_label);
            this.Controls.Add(this.CT_combobox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.RW_port);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.delay_textbox);
            this.Controls.Add(this.delay_label);
            this.Controls.Add(this.RDSlevel_label);
            this.Controls.Add(this.RDSlevel_bar);
            this.Controls.Add(this.PTYN);
            this.Controls.Add(this.PTYN_label);
            this.Controls.Add(this.debug_button);
            this.Controls.Add(this.Debug_textbox);
            this.Controls.Add(this.Time_label);
            this.Controls.Add(this.RDSenable);
            this.Controls.Add(this.Date_label);
            this.Controls.Add(this.IP_readwrite_label);
            this.Controls.Add(this.IP_readwrite);
            this.Controls.Add(this._730only_label);
            this.Controls.Add(this.DNS_label);
            this.Controls.Add(this.DNS);
            this.Controls.Add(this.SUBNET_label);
            this.Controls.Add(this.SUBNET);
            this.Controls.Add(this.GATEWAY_label);
            this.Controls.Add(this.GATEWAY);
            this.Controls.Add(this.PORT3_label);
            this.Controls.Add(this.PORT3);
            this.Controls.Add(this.PORT2_label);
            this.Controls.Add(this.PORT2);
            this.Controls.Add(this.DHCP);
            this.Controls.Add(this.PORT1_label);
            this.Controls.Add(this.PORT1);
            this.Controls.Add(this.IP_label);
            this.Controls.Add(this.IP);
            this.Controls.Add(this.TickMarks);
            this.Controls.Add(this.radiotext_size_label);
            this.Controls.Add(this.dps_size_label);
            this.Controls.Add(this.Example_label);
            this.Controls.Add(this.onair);
            this.Controls.Add(this.AF_label);
            this.Controls.Add(this.ClearAF);
            this.Controls.Add(this.Call_label);
            this.Controls.Add(this.Call);
            this.Controls.Add(this.AF);
            this.Controls.Add(this.DRTS_label);
            this.Controls.Add(this.DRTS);
            this.Controls.Add(this.DPSS_label);
            this.Controls.Add(this.DPSS);
            this.Controls.Add(this.TATIME_s_label);
            this.Controls.Add(this.TATIME);
            this.Controls.Add(this.TATIME_label);
            this.Controls.Add(this.Read_button);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.Parse_label);
            this.Controls.Add(this.Parse);
            this.Controls.Add(this.PTY_label);
            this.Controls.Add(this.PTY);
            this.Controls.Add(this.PI_label);
            this.Controls.Add(this.PI);
            this.Controls.Add(this.PS_label);
            this.Controls.Add(this.PS);
            this.Controls.Add(this.Radiotext_label);
            this.Controls.Add(this.Radiotext);
            this.Controls.Add(this.DPS_label);
            this.Controls.Add(this.DPS);
            this.Controls.Add(this.Send_button);
            this.Controls.Add(this.TP);
            this.Controls.Add(this.TA);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "USBdemo";
            this.Text = "Model 703/720/730 RDS/RBDS Encoder - Zenvatec, Inc.";
            this.Load += new System.EventHandler(this.USBdemo_Load);
            this.DragLeave += new System.EventHandler(this.USBdemo_DragLeave);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.USBdemo_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.USBdemo_DragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USBdemo_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox TA;
        private System.Windows.Forms.CheckBox TP;
        private System.Windows.Forms.Button Send_button;
        private System.Windows.Forms.TextBox DPS;
        private System.Windows.Forms.Label DPS_label;
        private System.Windows.Forms.Label Radiotext_label;
        private System.Windows.Forms.TextBox Radiotext;
        private System.Windows.Forms.Label PS_label;
        private System.Windows.Forms.TextBox PS;
        private System.Windows.Forms.Label PI_label;
        private System.Windows.Forms.TextBox PI;
        private System.Windows.Forms.ComboBox PTY;
        private System.Windows.Forms.Label PTY_label;
        private System.Windows.Forms.Label Parse_label;
        private System.Windows.Forms.ComboBox Parse;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button Read_button;
        private System.Windows.Forms.Timer timer1;
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem savetoFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reinitializeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Device703ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Device720ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSBToolStripMenuItem720;
        private System.Windows.Forms.ToolStripMenuItem rS232ToolStripMenuItem720;
        private System.Windows.Forms.ToolStripMenuItem Device730ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uSBToolStripMenuItem730;
        private System.Windows.Forms.ToolStripMenuItem rS232ToolStripMenuItem730;
        private System.Windows.Forms.ToolStripMenuItem ethernetToolStripMenuItem730;
        private System.Windows.Forms.ToolStripMenuItem port1TCPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem port3UDPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem terminalToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem daylightSavingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dynDNSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem passwordsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uECPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem schedulerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oDAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MusicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TalkToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TxmrToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem StereoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem MonoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rDSRBDSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rBDSUSAMexCandaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rDSEuropeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headeryesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem headernoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem readOnStartToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label TATIME_label;
        private System.Windows.Forms.TextBox TATIME;
        private System.Windows.Forms.Label TATIME_s_label;
        private System.Windows.Forms.Label DPSS_label;
        private System.Windows.Forms.ComboBox DPSS;
        private System.Windows.Forms.Label DRTS_label;
        private System.Windows.Forms.ComboBox DRTS;
        private System.Windows.Forms.CheckedListBox AF;
        private System.Windows.Forms.Label Call_label;
        private System.Windows.Forms.TextBox Call;
        private System.Windows.Forms.Button ClearAF;
        private System.Windows.Forms.Label AF_label;
        private System.Windows.Forms.Timer timer2;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox onair;
        private System.Windows.Forms.CheckBox DHCP;
        private System.Windows.Forms.TextBox IP_readwrite;
        private System.Windows.Forms.CheckBox RDSenable;
        private System.Windows.Forms.Label IP_readwrite_label;
        private System.Windows.Forms.TextBox RW_port;
        private System.Windows.Forms.TextBox PTYN;
        private System.Windows.Forms.TextBox delay_textbox;
        private System.Windows.Forms.Label Example_label;
        private System.Windows.Forms.Label PTYN_label;
        private System.Windows.Forms.Label delay_label;
        private System.Windows.Forms.ComboBox CT_combobox;
        private System.Windows.Forms.ComboBox ECHO_comboBox;
        private System.Windows.Forms.Label CT_label;
        private System.Windows.Forms.Label ECHO_label;
        private System.Windows.Forms.ProgressBar RDSlevel_bar;
        private System.Windows.Forms.TextBox IP;
        private System.Windows.Forms.TextBox PORT1;
        private System.Windows.Forms.TextBox PORT2;
        private System.Windows.Forms.TextBox PORT3;
        private System.Windows.Forms.TextBox GATEWAY;
        private System.Windows.Forms.TextBox DNS;
        private System.Windows.Forms.TextBox SUBNET;
        private System.Windows.Forms.Timer onair_timer;
        private System.Windows.Forms.Label dps_size_label;
        private System.Windows.Forms.Label radiotext_size_label;
        private System.Windows.Forms.TextBox TickMarks;
        private System.Windows.Forms.Label IP_label;
        private System.Windows.Forms.Label PORT1_label;
        private System.Windows.Forms.Label PORT2_label;
        private System.Windows.Forms.Label PORT3_label;
        private System.Windows.Forms.Label GATEWAY_label;
        private System.Windows.Forms.Label DNS_label;
        private System.Windows.Forms.Label SUBNET_label;
        private System.Windows.Forms.Label _730only_label;
        private System.Windows.Forms.Label Date_label;
        private System.Windows.Forms.Label Time_label;
        private System.Windows.Forms.TextBox Debug_textbox;
        private System.Windows.Forms.Button debug_button;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Label RDSlevel_label;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer UpdateFirmwaretimer;
        private System.Windows.Forms.Label label2;
	}
}
