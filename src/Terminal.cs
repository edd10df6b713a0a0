/*
 * Lets the user type command lines, send them to the encoder over serial, USB, TCP or UDP, and see
 * each line and any reply in one read-only box. The caller assigns the serial port and USB
 * interface to public fields before showing the form. The send handler creates the TCP connection
 * and UDP client on first use and keeps them in fields, and the 100 ms timer tick reads replies
 * from those same fields. Both handlers switch on the drop-down, so only the chosen link is
 * written or read. Load starts the polling; FormClosed stops it and closes the network objects and
 * the serial port.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace WindowsApplication3
{
    /// <summary>
    /// Tools > Terminal: sends a typed command line, ended with "\r", to the encoder on the link
    /// chosen in comboBox1 and shows what comes back. timer1 polls the chosen link for replies,
    /// as the main form's timer1 polls its own.
    /// </summary>
    public class Terminal : Form
    {
        /// <summary>
        /// Owns timer1 and toolTip1, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label link_label;
        private Label ip_label;
        private Label port_label;
        /// <summary>
        /// The link: 0 RS-232, 1 USB, 2 TCP, 3 UDP.
        /// </summary>
        public ComboBox comboBox1;
        /// <summary>
        /// IP address or host name for TCP and UDP.
        /// </summary>
        public TextBox textBox1;
        /// <summary>
        /// Port for TCP and UDP.
        /// </summary>
        public TextBox textBox2;
        /// <summary>
        /// The command line to send. Enter sends it.
        /// </summary>
        public TextBox send_textBox;
        /// <summary>
        /// The commands sent and the replies received.
        /// </summary>
        public TextBox receive_textBox;
        public Button Send_button;
        /// <summary>
        /// Closes the terminal through its DialogResult, with no click handler.
        /// </summary>
        private Button OK_button;
        public Timer timer1;
        public ToolTip toolTip1;
        /// <summary>
        /// The main form's serial port, handed over closed; the terminal opens it on the first
        /// RS-232 send. May be null.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort3;
        /// <summary>
        /// The main form's USB interface. May be null.
        /// </summary>
        public usb_api.usb_interface usb_int2;
        /// <summary>
        /// Created on the first TCP send and reused for later lines; Close_network sets it back to
        /// null.
        /// </summary>
        private TcpClient tcp_client;
        /// <summary>
        /// Written by the send handler and read by the timer tick; null whenever there is no
        /// connection, which the tick checks before reading.
        /// </summary>
        private NetworkStream tcp_stream;
        /// <summary>
        /// The "host:port" text the connection was made to; a send whose IP or Port boxes no longer
        /// match it reconnects first.
        /// </summary>
        private string tcp_target = "";
        /// <summary>
        /// Created on the first UDP send and kept; the tick reads replies from this same client, so
        /// they must come back to the local port it sent from.
        /// </summary>
        private UdpClient udp_client;

        public Terminal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sends the typed line on the chosen link (Send or Enter). A failure is shown in the
        /// output box.
        /// </summary>
        public void Send_button_Click(object sender, EventArgs e)
        {
            string line = send_textBox.Text;
            // The device gets the line ended by CR only; Encoding.ASCII turns any non-ASCII
            // character into '?'.
            byte[] data = Encoding.ASCII.GetBytes(line + "\r");
            // The echo ends in CR LF because a TextBox breaks lines only on that pair; it is shown
            // before sending, so it appears even when the send fails.
            Show_text(line + "\r\n");
            try
            {
                // SelectedIndex is -1 until a link is chosen, which falls to the default case.
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        if (serialPort3 == null)
                        {
                            throw new InvalidOperationException("no serial port");
                        }
                        // The port is opened on first use and left open for the next lines and for
                        // the tick to read; an Open failure lands in the catch below.
                        if (!serialPort3.IsOpen)
                        {
                            serialPort3.Open();
                        }
                        serialPort3.Write(line + "\r");
                        break;
                    case 1:
                        if (usb_int2 == null)
                        {
                            throw new InvalidOperationException("no USB interface");
                        }
                        usb_int2.send_str(line + "\r");
                        break;
                    case 2:
                        // The connection is kept open for the next lines, and made again when the
                        // address changes or a send failed. An encoder that asks for its password
                        // as soon as a client connects (as Send_Click waits for it) is not sent the
                        // line: the prompt is shown and the next line typed is the password.
                        if (tcp_client == null || !tcp_client.Connected || tcp_target != textBox1.Text + ":" + textBox2.Text)
                        {
                            Close_network();
                            tcp_client = new TcpClient();
                            // Connect blocks the window until it succeeds or fails; a Port box
                            // that is empty, not a number or above 65535 makes Convert.ToUInt16
                            // throw, which the catch reports.
                            tcp_client.Connect(textBox1.Text, Convert.ToUInt16(textBox2.Text));
                            tcp_stream = tcp_client.GetStream();
                            tcp_target = textBox1.Text + ":" + textBox2.Text;
                            // The 350 ms wait lets a greeting arrive, so it can be checked for the
                            // password prompt before the line goes out.
                            System.Threading.Thread.Sleep(350);
                            if (tcp_stream.DataAvailable)
                            {
                                byte[] buffer = new byte[2500];
                                // A single Read of at most 2500 bytes; any part of the greeting
                                // that arrives later is shown by the timer tick.
                                string prompt = Encoding.ASCII.GetString(buffer, 0, tcp_stream.Read(buffer, 0, buffer.Length));
                                // CRs are dropped and each LF becomes CR LF, so a device's CR LF
                                // shows as one break; the added CR LF ends the block.
                                Show_text(prompt.Replace("\r", "").Replace("\n", "\r\n") + "\r\n");
                                if (prompt.Contains("PASSWORD:"))
                                {
                                    break;
                                }
                            }
                        }
                        // Reached both for a reused connection and after a greeting without the
                        // prompt.
                        tcp_stream.Write(data, 0, data.Length);
                        break;
                    case 3:
                        if (udp_client == null)
                        {
                            udp_client = new UdpClient();
                        }
                        // Each call resolves the host in the IP box and sends one datagram; no
                        // connection is kept between lines.
                        udp_client.Send(data, data.Length, textBox1.Text, Convert.ToUInt16(textBox2.Text));
                        break;
                    default:
                        Show_text("Choose a link.\r\n");
                        break;
                }
            }
            catch (Exception ex)
            {
                Show_text("Error: " + ex.Message + "\r\n");
                // The TCP connection is dropped after a failure on any link, so the next TCP send
                // starts a new one.
                Close_network();
            }
            // The line is cleared whether or not it was sent.
            send_textBox.Clear();
            // Under Mono the box loses the focus when Enter presses Send; the next line goes here.
            send_textBox.Focus();
        }

        /// <summary>
        /// Shows whatever the chosen link has received since the last tick.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            string received = "";
            // Any read error is swallowed; received then stays empty and the next tick tries
            // again.
            try
            {
                switch (comboBox1.SelectedIndex)
                {
                    case 0:
                        // IsOpen is checked so the tick never opens the port; only a send does.
                        if (serialPort3 != null && serialPort3.IsOpen && serialPort3.BytesToRead > 0)
                        {
                            received = serialPort3.ReadExisting();
                        }
                        break;
                    case 1:
                        if (usb_int2 != null)
                        {
                            received = usb_int2.USB_terminal_read();
                        }
                        break;
                    case 2:
                        // DataAvailable keeps Read from blocking the window when nothing has
                        // arrived; each tick takes at most 2500 bytes and leaves the rest for the
                        // next tick, 100 ms later.
                        if (tcp_stream != null && tcp_stream.DataAvailable)
                        {
                            byte[] buffer = new byte[2500];
                            int i = tcp_stream.Read(buffer, 0, buffer.Length);
                            received = Encoding.ASCII.GetString(buffer, 0, i);
                        }
                        break;
                    case 3:
                        // Available above 0 keeps Receive from blocking; one datagram is taken per
                        // tick, and the sender written to from is not used.
                        if (udp_client != null && udp_client.Available > 0)
                        {
                            System.Net.IPEndPoint from = null;
                            received = Encoding.ASCII.GetString(udp_client.Receive(ref from));
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
            // The device ends its lines with CR LF; NULs (empty USB packets) are not shown.
            received = received.Replace("\0", "").Replace("\r", "");
            // For example "OK\r\n" becomes "OK\n" above and is shown as "OK\r\n".
            if (received.Length > 0)
            {
                Show_text(received.Replace("\n", "\r\n"));
            }
        }

        private void Show_text(string text)
        {
            receive_textBox.AppendText(text);
        }

        /// <summary>
        /// Closes the stream before its client, ignores errors from either, and clears all three
        /// fields, so the next TCP send reconnects and the tick stops reading; UDP and serial are
        /// left alone.
        /// </summary>
        private void Close_network()
        {
            try
            {
                if (tcp_stream != null) tcp_stream.Close();
                if (tcp_client != null) tcp_client.Close();
            }
            catch (Exception)
            {
            }
            tcp_stream = null;
            tcp_client = null;
            tcp_target = "";
        }

        /// <summary>
        /// Polling starts when the terminal opens, so a terminal that is never shown takes no
        /// replies meant for the main form.
        /// </summary>
        private void Terminal_Load(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Stops polling and closes the network links and the serial port.
        /// </summary>
        private void Terminal_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            Close_network();
            try
            {
                if (udp_client != null) udp_client.Close();
                // The serial port is closed again, so the caller gets it back in the state it was
                // handed over in.
                if (serialPort3 != null && serialPort3.IsOpen) serialPort3.Close();
            }
            catch (Exception)
            {
            }
            udp_client = null;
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
        /// Enter presses Send through AcceptButton and Escape presses Close through CancelButton;
        /// the timer is set to 100 ms but stays off until Load, and StartPosition is Manual, so the
        /// caller's Location places the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.link_label = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ip_label = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.port_label = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.receive_textBox = new System.Windows.Forms.TextBox();
            this.send_textBox = new System.Windows.Forms.TextBox();
            this.Send_button = new System.Windows.Forms.Button();
            this.OK_button = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // link_label
            // 
            this.link_label.AutoSize = true;
            this.link_label.Location = new System.Drawing.Point(12, 15);
            this.link_label.Name = "link_label";
            this.link_label.Size = new System.Drawing.Size(27, 13);
            this.link_label.TabIndex = 10;
            this.link_label.Text = "Link";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "RS-232",
            "USB",
            "TCP",
            "UDP"});
            this.comboBox1.Location = new System.Drawing.Point(45, 12);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(70, 21);
            this.comboBox1.TabIndex = 2;
            this.toolTip1.SetToolTip(this.comboBox1, "Link to the encoder. TCP and UDP use the IP and Port fields.");
            // 
            // ip_label
            // 
            this.ip_label.AutoSize = true;
            this.ip_label.Location = new System.Drawing.Point(125, 15);
            this.ip_label.Name = "ip_label";
            this.ip_label.Size = new System.Drawing.Size(17, 13);
            this.ip_label.TabIndex = 11;
            this.ip_label.Text = "IP";
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox1.Location = new System.Drawing.Point(145, 13);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(120, 18);
            this.textBox1.TabIndex = 3;
            this.toolTip1.SetToolTip(this.textBox1, "IP address or host name of the encoder (TCP and UDP).");
            // 
            // port_label
            // 
            this.port_label.AutoSize = true;
            this.port_label.Location = new System.Drawing.Point(275, 15);
            this.port_label.Name = "port_label";
            this.port_label.Size = new System.Drawing.Size(26, 13);
            this.port_label.TabIndex = 12;
            this.port_label.Text = "Port";
            // 
            // textBox2
            // 
            this.textBox2.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox2.Location = new System.Drawing.Point(305, 13);
            this.textBox2.MaxLength = 5;
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(46, 18);
            this.textBox2.TabIndex = 4;
            this.toolTip1.SetToolTip(this.textBox2, "Port of the encoder (TCP and UDP).");
            // 
            // receive_textBox
            // 
            this.receive_textBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.receive_textBox.Location = new System.Drawing.Point(12, 40);
            this.receive_textBox.Multiline = true;
            this.receive_textBox.Name = "receive_textBox";
            this.receive_textBox.ReadOnly = true;
            this.receive_textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.receive_textBox.Size = new System.Drawing.Size(340, 200);
            this.receive_textBox.TabIndex = 5;
            // 
            // send_textBox
            // 
            this.send_textBox.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.send_textBox.Location = new System.Drawing.Point(12, 249);
            this.send_textBox.Name = "send_textBox";
            this.send_textBox.Size = new System.Drawing.Size(259, 18);
            this.send_textBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.send_textBox, "Command to send, for example REV or ??. Enter sends it.");
            // 
            // Send_button
            // 
            this.Send_button.Location = new System.Drawing.Point(277, 246);
            this.Send_button.Name = "Send_button";
            this.Send_button.Size = new System.Drawing.Size(75, 23);
            this.Send_button.TabIndex = 1;
            this.Send_button.Text = "Send";
            this.Send_button.UseVisualStyleBackColor = true;
            this.Send_button.Click += new System.EventHandler(this.Send_button_Click);
            // 
            // OK_button
            // 
            this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK_button.Location = new System.Drawing.Point(145, 277);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new System.Drawing.Size(75, 23);
            this.OK_button.TabIndex = 6;
            this.OK_button.Text = "Close";
            this.OK_button.UseVisualStyleBackColor = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // Terminal
            // 
            this.AcceptButton = this.Send_button;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OK_button;
            this.ClientSize = new System.Drawing.Size(364, 312);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.Send_button);
            this.Controls.Add(this.send_textBox);
            this.Controls.Add(this.receive_textBox);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.port_label);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ip_label);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.link_label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Terminal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Terminal";
            this.Load += new System.EventHandler(this.Terminal_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Terminal_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
