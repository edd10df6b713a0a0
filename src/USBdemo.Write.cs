/*
 * Pushes the form's encoder settings to a device over whichever interface is selected. That may be
 * byte blocks over USB for the 703 or 720, text commands over USB 730, Ethernet TCP or UDP, or
 * RS-232 serial. The text-command paths share one sequence: every string from Get_send_string,
 * then optional scheduler rows, then optional DST rows from the CSV readers, then "SAVE\r".
 * Everything runs on the calling UI thread, paced by Thread.Sleep and repainted through Refresh,
 * with the timers and buttons disabled until the end. The shared usb_int.stuff buffer is reused
 * from block to block, and NETPASS_trythis and first_USB_write carry state from one send to the
 * next.
 */
using System;
using System.IO.Ports;
using System.Globalization;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;



namespace WindowsApplication3
{
	public partial class USBdemo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Chooses a branch by the first checked interface item in the order 703, USB 720, USB 730,
		/// Ethernet 730, then serial, and shows "Select an Interface" if none applies. Only a
		/// branch that reaches its end sets send_success, which drives the completion tail below.
		/// Ethernet failures return early and skip that tail. Every other path falls through to the
		/// shared re-enable code at the end.
		/// </summary>
		private void Send_Click(object sender, System.EventArgs e)
        {

            // counter walks the settings index from -1 up to send_end - 1, so 96 strings are
            // requested by default and 44 when the 720 device item is checked.
            int counter;
            int send_end = 95;
            int i, j;
            bool send_success = false;

            // Guards against re-entry: a click while busy is set returns at once without touching
            // the form.
            if (busy) return;
            busy = true;

            // send_end serves as both the loop bound for Get_send_string and the first
            // progress-bar Maximum, so the two stay in step.
            if (Device720ToolStripMenuItem.Checked)
                send_end = 43;

            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = send_end;


            UInt16 pi_code;
            string temps = "";

            // Stops timer1, timer2 and onair_timer and disables both buttons, so nothing else
            // drives the link during the send. Each exit path turns them back on; the early
            // Ethernet returns re-enable timer1, onair_timer and both buttons.
            timer1.Enabled = false;
            timer2.Enabled = false;
            onair_timer.Enabled = false;
            Send_button.Enabled = false;
            Read_button.Enabled = false;

            toolStripProgressBar1.Value = 0;
            time = 0;

            // Settling pause before any interface is touched.
            Thread.Sleep(200);

            if (Device703ToolStripMenuItem.Checked)
            {
                // Zeroes the whole staging buffer, so bytes not written below go out as 0.
                for (i = 0; i < usb_int.stuff.Length; i++) usb_int.stuff[i] = 0;

                try
                {
                    // PI is read as hexadecimal: "A1B2" gives 0xA1B2, staged below as the bytes
                    // 0xA1 then 0xB2. Text that does not parse, such as "XYZ", throws and falls
                    // back to 0. A zero result, whether parsed or fallen back, rewrites the field
                    // as "0000".
                    pi_code = UInt16.Parse(PI.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                    if (pi_code == 0)
                        PI.Text = "0000";
                }
                catch (System.SystemException) { pi_code = 0; PI.Text = "0000"; }

                i = 0;
                // i is a running write index. Parse index 2 is stored as the byte 8, and any other
                // index is stored as itself.
                if (Parse.SelectedIndex == 2) usb_int.stuff[i++] = 8;
                else usb_int.stuff[i++] = (byte)Parse.SelectedIndex;
                usb_int.stuff[i++] = 0;
                // The 703 layout stores the DPSS index plus one, while the 720 layout below stores
                // the raw index.
                usb_int.stuff[i++] = Convert.ToByte(DPSS.SelectedIndex + 1);
                usb_int.stuff[i++] = Convert.ToByte(rBDSUSAMexCandaToolStripMenuItem.Checked);
                usb_int.stuff[i++] = (byte)(pi_code >> 8);
                usb_int.stuff[i++] = (byte)(pi_code & 0xff);
                usb_int.stuff[i++] = (byte)PTY.SelectedIndex;
                usb_int.stuff[i++] = Convert.ToByte(MusicToolStripMenuItem.Checked);
                usb_int.stuff[i++] = Convert.ToByte(StereoToolStripMenuItem.Checked);

                // Each checked AF item j appends the byte j + 1 after the fixed fields. The i <=
                // 35 test stops writing once index 35 has been filled, so extra checked items are
                // dropped.
                for (j = 0; j < AF.Items.Count; j++) {
                  if (AF.GetItemChecked(j) && (i <= 35)) usb_int.stuff[i++] = (byte)(j + 1);
                }
                

                // Hands the staged settings block to usb_int with arguments (1, 0, 35).
                usb_int.Add(1, 0, 35);
                // Progress steps only while value plus step stays below Maximum, so the bar never
                // fills until success sets it to Maximum at the end.
                if ((toolStripProgressBar1.Value+17) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 17;

                // Sends the DPS text in 32-byte chunks, with the second Add argument stepping with
                // i: 128, then 160, and so on up to DPS_SIZE. Each char is cast to a byte, keeping
                // only its low 8 bits.
                for (i = 0; i < DPS_SIZE; i += 32)
                {
                    for (j = 0; j < 32; j++)
                    {
                        // Chunk fill rule: text bytes, then 0x0d at the index equal to the text
                        // length, then zeros. For a 40-char text, chunk 0 holds chars 0 to 31 and
                        // chunk 1 holds chars 32 to 39, with 0x0d at byte 8 and zeros in bytes 9
                        // to 31. A text that exactly fills the range gets no 0x0d, and anything
                        // past it is not sent.
                        if (i + j < DPS.Text.Length) usb_int.stuff[j] = (byte)(DPS.Text[i + j]);
                        else if (i + j == DPS.Text.Length) usb_int.stuff[j] = 0x0d;
                        else usb_int.stuff[j] = 0;
                    }

                    if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    usb_int.Add(1, (byte)(128 + i), 32);
                    if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                }

                // Radiotext is sent the same way but always as two 32-byte chunks, 64 bytes in
                // all, with second arguments 64 and 96.
                for (i = 0; i < 64; i += 32)
                {
                    for (j = 0; j < 32; j++)
                    {
                        if (i + j < Radiotext.Text.Length) usb_int.stuff[j] = (byte)(Radiotext.Text[i + j]);
                        else if (i + j == Radiotext.Text.Length) usb_int.stuff[j] = 0x0d;
                        else usb_int.stuff[j] = 0;
                    }

                    if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    usb_int.Add(1, (byte)(64 + i), 32);
                    if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                }

                // No exception handler wraps this branch, so any failure here propagates out of
                // the click handler before success is set.
                send_success = true;

            }
            else if (uSBToolStripMenuItem720.Checked)
            {
                try
                {

                    // Fixed positions instead of a running index. Bytes 1 and 5 are left at zero,
                    // and the PI goes in a separate block further down.
                    for (i = 0; i < usb_int.stuff.Length; i++) usb_int.stuff[i] = 0;

                    if (Parse.SelectedIndex == 2) usb_int.stuff[0] = 8;
                    else usb_int.stuff[0] = (byte)Parse.SelectedIndex;
                    usb_int.stuff[2] = Convert.ToByte(DPSS.SelectedIndex);
                    usb_int.stuff[3] = Convert.ToByte(rBDSUSAMexCandaToolStripMenuItem.Checked);
                    usb_int.stuff[4] = (byte)DRTS.SelectedIndex;
                    usb_int.stuff[6] = (byte)PTY.SelectedIndex;
                    usb_int.stuff[7] = Convert.ToByte(MusicToolStripMenuItem.Checked);
                    usb_int.stuff[8] = Convert.ToByte(StereoToolStripMenuItem.Checked);
                    usb_int.stuff[9] = Convert.ToByte(TP.Checked);
                    usb_int.stuff[10] = Convert.ToByte(TA.Checked);
                    usb_int.stuff[11] = TATIMEi;
                    usb_int.stuff[12] = Convert.ToByte(headeryesToolStripMenuItem.Checked);
                    usb_int.stuff[13] = (byte)SPEED;

                    // j counts checked AF items, up to 25. Item i is written at index 14 + j,
                    // which is 17 + j - 3, so AF bytes fill indices 14 to 38. That leaves index 39
                    // free for the echo byte.
                    for (j = 0, i = 0; i < AF.Items.Count; i++)
                    {
                        if (AF.GetItemChecked(i) && (j < 25)) { checked { usb_int.stuff[17 + j - 3] = (byte)(i + 1); } j++; }
                    }

                    usb_int.stuff[39] = (byte)ECHO_comboBox.SelectedIndex;  // ECHO BYTE

                    // First 720 block: the 40 staged bytes, indices 0 to 39, with arguments (1, 3,
                    // 40), followed by a 500 ms pause.
                    usb_int.Add(1, 3, 40);
                    if ((toolStripProgressBar1.Value + 17) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 17;

                    Thread.Sleep(500);

                    try
                    {
                        // Same hex PI parse and fallback as the 703 path.
                        pi_code = UInt16.Parse(PI.Text, System.Globalization.NumberStyles.AllowHexSpecifier);
                        if (pi_code == 0) PI.Text = "0000";
                    }
                    catch (System.SystemException) { pi_code = 0; PI.Text = "0000"; }

                    // Second 720 block reuses the buffer. PI high and low bytes go in indices 0
                    // and 1, and PS goes in indices 2 to 9, which is 52 + i - 50.
                    usb_int.stuff[0] = (byte)(pi_code >> 8);
                    usb_int.stuff[1] = (byte)(pi_code & 0xff);

                    for (i = 0; i < 8; i++)
                    {
                        // Up to 8 PS chars are copied, and shorter text is padded with spaces.
                        // "ABC" gives "ABC" followed by five spaces, and chars past the eighth are
                        // ignored.
                        if (i < PS.Text.Length) { checked { usb_int.stuff[52 + i - 50] = (byte)PS.Text[i]; } }
                        else usb_int.stuff[52 + i - 50] = (byte)' ';
                    }

                    if ((toolStripProgressBar1.Value + 5) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 5;
                    // Sends those 10 bytes with second argument 50. Bytes 10 onward still hold
                    // data from the first block, but only 10 bytes are requested here.
                    usb_int.Add(1, 50, 10);
                    if ((toolStripProgressBar1.Value + 5) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 5;

                    Thread.Sleep(100);

                    // DPS chunks use the same fill rule as the 703 path, with second arguments
                    // starting at 60 and stepping by 32.
                    for (i = 0; i < DPS_SIZE; i += 32)
                    {
                        for (j = 0; j < 32; j++)
                        {
                            if (i + j < DPS.Text.Length) usb_int.stuff[j] = (byte)(DPS.Text[i + j]);
                            else if (i + j == DPS.Text.Length) usb_int.stuff[j] = 0x0d;
                            else usb_int.stuff[j] = 0;
                        }

                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        usb_int.Add(1, (byte)(60 + i), 32);
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    }

                    Thread.Sleep(100);

                    // Radiotext chunks use the same fill rule, with second arguments 190 and 222.
                    for (i = 0; i < 64; i += 32)
                    {
                        for (j = 0; j < 32; j++)
                        {
                            if (i + j < Radiotext.Text.Length) usb_int.stuff[j] = (byte)(Radiotext.Text[i + j]);
                            else if (i + j == Radiotext.Text.Length) usb_int.stuff[j] = 0x0d;
                            else usb_int.stuff[j] = 0;
                        }

                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        usb_int.Add(1, (byte)(190 + i), 32);
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    }

                    Thread.Sleep(50);
                    // A final one-byte block with second argument 0 ends the 720 sequence,
                    // followed by a 200 ms pause.
                    usb_int.Add(1, 0, 1);
                    Thread.Sleep(200);
                    send_success = true;
                }
                catch (System.SystemException)
                {
                    toolStripStatusLabel1.Text = "USB SEND Error!";
                }


            }
            else if (uSBToolStripMenuItem730.Checked)
            {
                try
                {
                    // USB SEND 730
                    toolStripStatusLabel1.Text = "USB Writing...";
                    Refresh();
                    // Two " \r" lines, 100 ms apart, go out only on the first USB 730 write of the
                    // session, because the flag is cleared straight after.
                    if (first_USB_write)
                    {
                        usb_int.send_str(" \r");
                        Thread.Sleep(100);
                        usb_int.send_str(" \r");
                        Thread.Sleep(100);
                        first_USB_write = false;
                    }


                    // EACH VALUE/KEY/VARIABLE
                    for (counter = -1; counter < send_end; counter++)
                    {
                        // Index 28 is skipped here and in both network paths, while the serial
                        // path below sends it.
                        if (counter == 28) temps = "";
                        else temps = Get_send_string(counter);

                        Debug_textbox.Text += temps;

                        // SEND RF LEVEL WITH SPECIAL ECHO PARAMETERS 
                        if (temps.Length > 0)
                        {
                            // The RF level command is sent through get_str with "OK" as the second
                            // argument, and the returned text is checked for "OK". Without it, the
                            // level label is restored from RDSlevel_label_backup and RevA_warning
                            // is shown, and the loop carries on.
                            if (temps.Contains("RDSlevel="))
                            {
                                if (!usb_int.get_str(temps, "OK").Contains("OK"))
                                {
                                    RDSlevel_label.Text = RDSlevel_label_backup;
                                    MessageBox.Show(RevA_warning);
                                }
                            }
                            else usb_int.send_str(temps);
                            // 60 ms pacing follows each non-empty command. Empty strings are
                            // skipped with no delay.
                            Thread.Sleep(60);
                        }

                    }

                    // SEND SCHEDULER
                    if (schedule_include)
                    {
                        // The scheduler sequence starts with "SCHEDULE0=0\r" and a 1.5 s wait. Up
                        // to SCHEDULER_CAPACITY CSV rows follow, stopping at the first null. The
                        // bar is rescaled to 0 to 100, and each row adds 1.
                        usb_int.send_str("SCHEDULE0=0\r");
                        Thread.Sleep(1500);

                        toolStripProgressBar1.Value = 0;
                        toolStripProgressBar1.Maximum = 100;

                        for (i = 1; i <= SCHEDULER_CAPACITY; i++)
                        {

                            temps = Schedule_Read_from_CSV(i);

                            if (temps == null) break;
                            else
                            {
                                usb_int.send_str(temps);

                                if ((toolStripProgressBar1.Value + 1) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
                                Refresh();
                                Thread.Sleep(100);
                            }
                        }

                        // A 2 s wait after the scheduler rows, before DST or SAVE.
                        Thread.Sleep(2000);
                    }

                    // SEND DST
                    if (DST_include)
                    {
                        Thread.Sleep(100);
                        // DST sequence: "DST=0,0\r", then rows 1 to 99 from DST_Read_from_CSV
                        // until a null, each followed by 125 ms, then "DST=1\r". Each row adds 10
                        // to the bar, capped below Maximum. Maximum is 100 only if the scheduler
                        // ran; otherwise it is still send_end.
                        usb_int.send_str("DST=0,0\r");
                        Thread.Sleep(500);  // 500

                        toolStripProgressBar1.Value = 0;

                        for (i = 1; i < 100; i++)
                        {

                            temps = DST_Read_from_CSV(i);

                            if (temps == null) break;
                            else
                            {
                                usb_int.send_str(temps);
                                Thread.Sleep(125);

                                if ((toolStripProgressBar1.Value + 10) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 10;
                            }
                        }

                        usb_int.send_str("DST=1\r");
                        Thread.Sleep(2000);
                    }

                    // SEND SAVE
                    usb_int.send_str("SAVE\r");

                    // "USB Send Complete!" is overwritten by "Transfer Complete" in the success
                    // tail at the end.
                    toolStripStatusLabel1.Text = "USB Send Complete!";
                    send_success = true;

                }
                catch (System.SystemException)
                {
                    toolStripStatusLabel1.Text = "USB SEND Error!";
                    MessageBox.Show("USB SEND Error!\n");
                }
            }
            else if (ethernetToolStripMenuItem730.Checked)
            {

                byte[] send_buffer;
                // receive_buffer[0] is set to zero on purpose; see the note on the welcome read
                // below.
                byte[] receive_buffer = new byte[2500];
                receive_buffer[0] = 0;
                String returndata = "";

                // Fewer than 3 characters counts as no address. This check and the port check
                // re-enable the timers and buttons themselves because they return before the
                // shared tail.
                if (IP_readwrite.Text.Length < 3)
                {
                    MessageBox.Show("Please enter an IP address in the Read/Write IP Field.");
                    timer1.Enabled = true;
                    onair_timer.Enabled = true;
                    Send_button.Enabled = true;
                    Read_button.Enabled = true;
                    return;
                }

                // RW_port.Text is only checked for being non-empty. The connection itself uses the
                // port field.
                if (RW_port.Text.Length < 1)
                {
                    MessageBox.Show("Please choose a vald Port in the Port1/2/3 field and choose it in the Device menu.");
                    timer1.Enabled = true;
                    onair_timer.Enabled = true;
                    Send_button.Enabled = true;
                    Read_button.Enabled = true;
                    return;
                }

                // ipaddresstring is used only in status and message text. Connect, Send and the
                // endpoint all take IP_readwrite.Text and port separately.
                String ipaddresstring = IP_readwrite.Text + ":" + port.ToString();
                Refresh();

                if (port1TCPToolStripMenuItem.Checked)
                {

                    toolStripStatusLabel1.Text = "Connecting to " + ipaddresstring + " (TCP)";
                    Refresh();

                    TcpClient tcp_client = new TcpClient();
                    try
                    {
                        // A new TcpClient is not connected, so Connect always runs. A connect
                        // failure closes the client, shows a message, restores the controls and
                        // returns.
                        if (!tcp_client.Client.Connected) tcp_client.Connect(IP_readwrite.Text, port);
                    }
                    catch
                    {
                        tcp_client.Close();
                        MessageBox.Show("Unable to connect to " + ipaddresstring);
                        timer1.Enabled = true;
                        onair_timer.Enabled = true;
                        Send_button.Enabled = true;
                        Read_button.Enabled = true;
                        return;
                    }

                    NetworkStream stream = tcp_client.GetStream();
                    // 200 ms pause so any greeting from the device has time to arrive before the
                    // first read.
                    Thread.Sleep(200);

                    try
                    {
                        toolStripStatusLabel1.Text = "Writing to " + ipaddresstring + " (TCP)";
                        // i starts at 1 so that, when nothing is waiting, returndata decodes just
                        // the zero byte set at receive_buffer[0]. That string holds no prompt
                        // text, so the password branch is not taken.
                        i = 1;
                        if (stream.DataAvailable) i = stream.Read(receive_buffer, 0, receive_buffer.Length);   // clear possible "Welcome" msg
                        returndata = Encoding.ASCII.GetString(receive_buffer, 0, i);
                        Debug_textbox.Text += returndata;
                        Refresh();

                        if (returndata.Contains("PASSWORD:"))       // HANDLE TCP PASSWORD
                        {
                            toolStripStatusLabel1.Text = "Password Required";
                            Refresh();
                            Thread.Sleep(200);

                            // A password remembered from an earlier send is tried first. The write
                            // length is the password length plus 1 for the "\r", since ASCII
                            // encodes one byte per char.
                            if (NETPASS_trythis.Length > 0)
                            {
                                stream.Write(Encoding.ASCII.GetBytes(NETPASS_trythis + "\r"), 0, NETPASS_trythis.Length + 1);
                                Thread.Sleep(350);
                                if (stream.DataAvailable) i = stream.Read(receive_buffer, 0, receive_buffer.Length);
                                returndata = Encoding.ASCII.GetString(receive_buffer, 0, i);
                                Debug_textbox.Text += returndata;
                                // A reply containing "Wrong" clears the remembered password and
                                // reopens the connection. The cleared field then makes the prompt
                                // block below ask the user on the fresh stream.
                                if (returndata.Contains("Wrong"))
                                {
                                    NETPASS_trythis = "";
                                    // RE-OPEN CONNECTION
                                    stream.Close();
                                    tcp_client.Close();
                                    tcp_client = new TcpClient();
                                    tcp_client.Connect(IP_readwrite.Text, port);
                                    stream = tcp_client.GetStream();
                                    Thread.Sleep(200);
                                }
                            }

                            // This asks the user when no password is remembered or the stored one
                            // was rejected. If the reply contains "Wrong", the cleared password
                            // and the exception end the send; a cancelled dialog ends it too. The
                            // "Wrong Password" and "Password Cancelled" texts are how the catch
                            // knows not to show a second message.
                            if (NETPASS_trythis.Length < 1)
                            {
                                Password passwordform = new Password();
                                passwordform.password_field.Text = NETPASS_trythis;
                                if (passwordform.ShowDialog() == DialogResult.OK)
                                {
                                    NETPASS_trythis = passwordform.password_field.Text;
                                    stream.Write(Encoding.ASCII.GetBytes(NETPASS_trythis + "\r"), 0, NETPASS_trythis.Length + 1);
                                    Thread.Sleep(350);
                                    // SEE IF THERE'S A RESPONSE i.e. ERROR
                                }
                                else throw new System.SystemException("Password Cancelled");
                                if (stream.DataAvailable) i = stream.Read(receive_buffer, 0, receive_buffer.Length);
                                returndata = Encoding.ASCII.GetString(receive_buffer, 0, i);
                                Debug_textbox.Text += returndata;
                                if (returndata.Contains("Wrong"))
                                {
                                    NETPASS_trythis = "";
                                    MessageBox.Show("Wrong Password");
                                    throw new System.SystemException("Wrong Password");
                                }

                            }
                        }
                        else if (!tcp_client.Connected)
                        {
                            toolStripStatusLabel1.Text = "Not Connected";
                            throw new System.SystemException("Not Connected");
                        }
                        toolStripStatusLabel1.Text = "Writing to " + ipaddresstring + " (TCP)";
                        Refresh();

                        // EACH VALUE/KEY/VARIABLE

                        for (counter = -1; counter < send_end; counter++)
                        {
                            // Before each command, waits 10 ms and drains any pending reply into
                            // the debug box, so RDSlevel replies are not mixed with earlier
                            // echoes.
                            Thread.Sleep(10);
                            if (stream.DataAvailable)
                            {
                                i = stream.Read(receive_buffer, 0, receive_buffer.Length);
                                returndata = Encoding.ASCII.GetString(receive_buffer, 0, i);
                                Debug_textbox.Text += returndata;
                            }
                            if (counter == 28) temps = "";
                            else temps = Get_send_string(counter);

                            Debug_textbox.Text += temps;
                            if (temps.Length > 0)
                            {

                                try
                                {
                                    send_buffer = Encoding.ASCII.GetBytes(temps);

                                    // SEND RF LEVEL WITH SPECIAL ECHO PARAMETERS 
                                    if (temps.Contains("RDSlevel="))
                                    {
                                        stream.Write(send_buffer, 0, send_buffer.Length);
                                        Thread.Sleep(100);
                                        returndata = "";
                                        if (stream.DataAvailable)
                                        {
                                            i = stream.Read(receive_buffer, 0, receive_buffer.Length);
                                            returndata = Encoding.ASCII.GetString(receive_buffer, 0, i);
                                            Debug_textbox.Text += returndata;
                                        }
                                        if (!returndata.Contains("OK"))
                                        {
                                            RDSlevel_label.Text = RDSlevel_label_backup;
                                            MessageBox.Show(RevA_warning);
                                        }
                                    }
                                    else stream.Write(send_buffer, 0, send_buffer.Length);
                                }
                                catch (System.SystemException)
                                {
                                    Debug_textbox.Text += "This is a strange place to crash. Did you just change a port?";
                                }
                                Thread.Sleep(50);
                            }

                        }

                        // SEND SCHEDULER
                        if (schedule_include)
                        {
                            // The TCP path waits only 100 ms after "SCHEDULE0=0\r", where the USB,
                            // UDP and serial paths wait 1500 ms. The row loop and the 2 s wait
                            // after it match theirs.
                            send_buffer = Encoding.ASCII.GetBytes("SCHEDULE0=0\r");
                            stream.Write(send_buffer, 0, send_buffer.Length);
                            Thread.Sleep(100);

                            toolStripProgressBar1.Value = 0;
                            toolStripProgressBar1.Maximum = 100;

                            for (i = 1; i <= SCHEDULER_CAPACITY; i++)
                            {

                                temps = Schedule_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    send_buffer = Encoding.ASCII.GetBytes(temps);
                                    stream.Write(send_buffer, 0, send_buffer.Length);

                                    if ((toolStripProgressBar1.Value + 1) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
                                    Refresh();
                                    Thread.Sleep(100);
                                }
                            }

                            Thread.Sleep(2000);
                        }

                        // SEND DST
                        if (DST_include)
                        {
                            Thread.Sleep(100);
                            send_buffer = Encoding.ASCII.GetBytes("DST=0,0\r");
                            stream.Write(send_buffer, 0, send_buffer.Length);
                            Thread.Sleep(500);  // 500

                            toolStripProgressBar1.Value = 0;

                            for (i = 1; i < 100; i++)
                            {

                                temps = DST_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    send_buffer = Encoding.ASCII.GetBytes(temps);
                                    stream.Write(send_buffer, 0, send_buffer.Length);
                                    Thread.Sleep(125);

                                    if ((toolStripProgressBar1.Value + 10) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 10;
                                }
                            }

                            // Unlike the USB path, no 2 s pause follows "DST=1\r" here; only the
                            // 50 ms pause before SAVE.
                            send_buffer = Encoding.ASCII.GetBytes("DST=1\r");
                            stream.Write(send_buffer, 0, send_buffer.Length);
                        }

                        Refresh();
                        Thread.Sleep(50);

                        Debug_textbox.Text += "SAVE\n";
                        send_buffer = Encoding.ASCII.GetBytes("SAVE\r");
                        stream.Write(send_buffer, 0, send_buffer.Length);
                        Thread.Sleep(50);
                        Debug_textbox.Text += "SEND COMPLETE\n";

                        // The stream and client are closed only on this success path or in the
                        // catch below.
                        stream.Close();
                        tcp_client.Close();
                        send_success = true;
                    }
                    catch (System.SystemException exception_noted)
                    {
                        // Exception.ToString includes the message, so the messages thrown above
                        // decide the dialog. "Not Connected" gets the hint list, the two password
                        // messages get none since the user was already told, and anything else
                        // gets a generic error.
                        if (exception_noted.ToString().Contains("Not Connected"))
                            MessageBox.Show("It looks like the IP is good but the port was refused\nThings to try:\n-Ensure UECP is disabled for this port\n-IP and Port # are correct\n-TCP/UDP selection is correct for the selected port\n-TCP Password maybe be wrong");
                        else if (!exception_noted.ToString().Contains("Wrong Password") && !exception_noted.ToString().Contains("Password Cancelled"))
                            MessageBox.Show("Error during TCP Read");
                        // After cleanup this returns at once, skipping the success tail, the final
                        // 500 ms pause and the timer2 handling.
                        tcp_client.Close();
                        stream.Close();
                        timer1.Enabled = true;
                        onair_timer.Enabled = true;
                        Send_button.Enabled = true;
                        Read_button.Enabled = true;
                        return;
                    }




                }
                else
                {
                    UdpClient udpc_send = new UdpClient();
                    try
                    {
                        toolStripStatusLabel1.Text = "Looking for " + ipaddresstring + " (UDP)";
                        Refresh();

                        // The endpoint is a parsed IP, or failing that the first DNS address. A
                        // lookup failure is swallowed and leaves ip_send null. Sends do not use
                        // ip_send; they pass the host text and port each time.
                        IPEndPoint ip_send = null;

                        try
                        {
                            IPAddress result;
                            if (IPAddress.TryParse(IP_readwrite.Text, out result)) ip_send = new IPEndPoint(result, port);
                            else ip_send = new IPEndPoint(Dns.GetHostEntry(IP_readwrite.Text).AddressList[0], port);
                        }
                        catch { }

                        toolStripStatusLabel1.Text = "Writing to " + ipaddresstring + " (UDP)";
                        Refresh();

                        // 50 ms pacing and a drain of any waiting datagram come before each
                        // command.
                        for (counter = -1; counter < send_end; counter++)
                        {

                            Thread.Sleep(50);
                            if (udpc_send.Available > 0)
                            {
                                returndata = Encoding.ASCII.GetString(udpc_send.Receive(ref ip_send));
                                Debug_textbox.Text += returndata;
                            }

                            if (counter == 28) temps = "";
                            else temps = Get_send_string(counter);

                            Debug_textbox.Text += temps;
                            if (temps.Length > 0)
                            {

                                send_buffer = Encoding.ASCII.GetBytes(temps);
                                udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);

                                // SEND RF LEVEL WITH SPECIAL ECHO PARAMETERS 
                                if (temps.Contains("RDSlevel="))
                                {
                                    Thread.Sleep(100);
                                    returndata = "";
                                    if (udpc_send.Available > 0)
                                    {
                                        returndata = Encoding.ASCII.GetString(udpc_send.Receive(ref ip_send));
                                        Debug_textbox.Text += returndata;
                                    }
                                    if (!returndata.Contains("OK"))
                                    {
                                        RDSlevel_label.Text = RDSlevel_label_backup;
                                        MessageBox.Show(RevA_warning);
                                    }
                                }
                            }

                        }

                        // SEND SCHEDULER
                        if (schedule_include)
                        {
                            send_buffer = Encoding.ASCII.GetBytes("SCHEDULE0=0\r");
                            udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);
                            Thread.Sleep(1500);

                            toolStripProgressBar1.Value = 0;
                            toolStripProgressBar1.Maximum = 100;

                            for (i = 1; i <= SCHEDULER_CAPACITY; i++)
                            {

                                temps = Schedule_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    send_buffer = Encoding.ASCII.GetBytes(temps);
                                    udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);

                                    if ((toolStripProgressBar1.Value + 1) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
                                    Refresh();
                                    Thread.Sleep(100);
                                }
                            }

                            Thread.Sleep(2000);
                        }

                        // SEND DST
                        if (DST_include)
                        {
                            Thread.Sleep(100);
                            send_buffer = Encoding.ASCII.GetBytes("DST=0,0\r");
                            udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);
                            Thread.Sleep(500);  // 500

                            toolStripProgressBar1.Value = 0;

                            for (i = 1; i < 100; i++)
                            {

                                temps = DST_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    send_buffer = Encoding.ASCII.GetBytes(temps);
                                    udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);
                                    Thread.Sleep(125);

                                    if ((toolStripProgressBar1.Value + 10) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 10;
                                }
                            }

                            send_buffer = Encoding.ASCII.GetBytes("DST=1\r");
                            udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);
                        }

                        // SEND SAVE
                        send_buffer = Encoding.ASCII.GetBytes("SAVE\r");
                        udpc_send.Send(send_buffer, send_buffer.Length, IP_readwrite.Text, port);

                        // The client is closed on success here, and in the catch on failure.
                        udpc_send.Close();
                        send_success = true;
                    }
                    catch (System.SystemException) { udpc_send.Close(); MessageBox.Show("Error while sending UDP"); }
                }

            }




            else if (serial_set)
            {
                toolStripStatusLabel1.Text = "RS232 Sending...";
                Refresh();
                try
                {
                    // The port is closed and reopened so each send starts from a fresh open at the
                    // current BaudRate, with pending output discarded.
                    if (serialPort1.IsOpen) serialPort1.Close();
                    serialPort1.Open();
                    serialPort1.DiscardOutBuffer();
                    serialPort1.Write(" \r");
                    Thread.Sleep(0);
                    // Four ESC bytes 50 ms apart, then the input buffer is discarded so their echo
                    // does not count as the REV reply.
                    serialPort1.Write("\x1b");  //ESC
                    Thread.Sleep(50);
                    serialPort1.Write("\x1b");  //ESC
                    Thread.Sleep(50);
                    serialPort1.Write("\x1b");  //ESC
                    Thread.Sleep(50);
                    serialPort1.Write("\x1b");  //ESC
                    Thread.Sleep(50);
                    serialPort1.DiscardInBuffer();
                    serialPort1.Write(" \r");
                    Thread.Sleep(50);
                    serialPort1.Write(" \r");
                    Thread.Sleep(50);
                    serialPort1.Write("REV\r");
                    Thread.Sleep(50);
                    // Unless the link is one-way, the REV probe needs more than 2 bytes back, and
                    // they must contain "NO" or "REV". Anything else throws TimeoutException,
                    // which leads to the diagnostic block below.
                    if (!oneway_link)
                    {
                        if (serialPort1.BytesToRead > 2)
                        {
                            temps = serialPort1.ReadExisting();
                            if (!temps.Contains("NO") && !temps.Contains("REV")) throw new TimeoutException();
                        }
                        else throw new TimeoutException();
                    }

                    //Check To see if we should open serial port @ a different speed
                    if ((SPEED < 8) && (SPEEDBytetoInt(SPEED) != serialPort1.BaudRate))
                    {
                        if (serialPort1.IsOpen) serialPort1.Close();
                        serialPort1.Open();
                        serialPort1.Write("SPEED=" + SPEEDBytetoString(SPEED) + "\r");
                        Thread.Sleep(250);
                        // Errors closing the port after the speed change are ignored, so the
                        // reopen at the new rate still runs.
                        try
                        {
                            if (serialPort1.IsOpen) serialPort1.Close();
                        }
                        catch (System.Exception) { }
                        serialPort1.BaudRate = SPEEDBytetoInt(SPEED);
                        serialPort1.Open();
                        serialPort1.Write(" \r");
                        Thread.Sleep(50);
                        serialPort1.Write(" \r");
                        Thread.Sleep(50);
                        serialPort1.Write("REV\r");
                        Thread.Sleep(50);
                        if (!oneway_link)
                        {
                            if (serialPort1.BytesToRead > 2)
                            {
                                temps = serialPort1.ReadExisting();
                                if (!temps.Contains("NO") && !temps.Contains("REV")) throw new TimeoutException();
                            }
                            else throw new TimeoutException();
                        }
                    }

                    serialPort1.Write(" \r");
                    Thread.Sleep(50);
                    Thread.Sleep(50);
                    // Leftover echo is read and thrown away so it does not get mixed into later
                    // replies. Mono's ReadExisting throws TimeoutException when nothing is
                    // waiting (an encoder set to no echo), so each read here checks BytesToRead.
                    if (!oneway_link && serialPort1.BytesToRead > 0) temps = serialPort1.ReadExisting();

                    // NOW RDS
                    for (counter = -1; counter < send_end; counter++)
                    {

                        // Index 28 is sent here, unlike the USB 730 and network loops. Filtering
                        // happens instead on the "HEADER=" prefix, and for 730 units on "PS=".
                        temps = Get_send_string(counter);

                        // Header only appends on a FULL WRITE - for all units
                        if ((temps.Length > 0) && (!temps.StartsWith("HEADER=")))
                        {
                            // For 730 units skip the PS write because it causes lockup
                            if ((Device730ToolStripMenuItem.Checked && !temps.StartsWith("PS=")) || (!Device730ToolStripMenuItem.Checked))
                            {
                                serialPort1.Write(temps);
                                Thread.Sleep(50);

                                // SPECIAL RF ECHO
                                if (temps.StartsWith("RDSlevel="))
                                {
                                    string level_reply = "";
                                    Thread.Sleep(100);
                                    if (serialPort1.BytesToRead > 0) level_reply = serialPort1.ReadExisting();
                                    Debug_textbox.Text += level_reply;
                                    if (!oneway_link && (ECHO_comboBox.SelectedIndex != 2) && !level_reply.Contains("OK"))
                                    {
                                        RDSlevel_label.Text = RDSlevel_label_backup;
                                        MessageBox.Show(RevA_warning);
                                    }
                                }
                                // Any other echo left waiting is drained into the debug box after
                                // each command.
                                if (serialPort1.BytesToRead > 0) Debug_textbox.Text += serialPort1.ReadExisting();
                            }
                        }

                    }

                    // Over serial, scheduler and DST rows go only to 730 units. Other devices get
                    // just the settings and SAVE.
                    if (Device730ToolStripMenuItem.Checked)
                    {
                        // SEND SCHEDULER

                        if (schedule_include)
                        {
                            serialPort1.Write("SCHEDULE0=0\r");
                            Thread.Sleep(1500);

                            toolStripProgressBar1.Value = 0;
                            toolStripProgressBar1.Maximum = 100;

                            for (i = 1; i <= SCHEDULER_CAPACITY; i++)
                            {

                                temps = Schedule_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    serialPort1.Write(temps);

                                    if ((toolStripProgressBar1.Value + 1) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
                                    Refresh();
                                    Thread.Sleep(100);
                                }
                            }

                            Thread.Sleep(2000);
                        }

                        // SEND DST
                        if (DST_include)
                        {
                            Thread.Sleep(100);
                            serialPort1.Write("DST=0,0\r");
                            Debug_textbox.Text += "DST=0,0\n";
                            Thread.Sleep(500);  // 500

                            toolStripProgressBar1.Value = 0;

                            for (i = 1; i < 100; i++)
                            {

                                temps = DST_Read_from_CSV(i);

                                if (temps == null) break;
                                else
                                {
                                    serialPort1.Write(temps);
                                    Debug_textbox.Text += temps;
                                    Thread.Sleep(125);

                                    if ((toolStripProgressBar1.Value + 10) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 10;
                                }
                            }

                            serialPort1.Write("DST=1\r");
                            Debug_textbox.Text += "DST=1\n";
                        }
                    }

                    serialPort1.Write("SAVE\r");

                    Debug_textbox.Text += "SAVE\n";

                    // With the "no header" item checked, "HEADER=0\r" goes after SAVE, since
                    // HEADER= strings were filtered out of the loop above.
                    if (headernoToolStripMenuItem.Checked)
                    {
                        Thread.Sleep(100);
                        serialPort1.Write("HEADER=0\r");
                        Thread.Sleep(100);
                    }

                    // WE'RE DONE HERE, CLOSE THE PORT
                    if (serialPort1.IsOpen) serialPort1.Close();

                    send_success = true;
                }
                catch (System.TimeoutException)
                {
                    int currbaudrate = serialPort1.BaudRate;
                    try
                    {
                        toolStripStatusLabel1.Text = "Testing RS232";
                        if (serialPort1.IsOpen) serialPort1.Close();
                        serialPort1.BaudRate = 9600;
                        serialPort1.Open();
                        serialPort1.DiscardInBuffer();
                        serialPort1.Write(" \r");
                        Thread.Sleep(200);
                        serialPort1.Write(" \r");
                        Thread.Sleep(200);
                        serialPort1.Write("REV\r");
                        Thread.Sleep(200);
                        if (serialPort1.BytesToRead == 0)
                            toolStripStatusLabel1.Text = "RS-232 Timed out - Unplugged?";
                        else
                            toolStripStatusLabel1.Text = "RS-232 Error - Baudrate Set Wrong?";
                        serialPort1.Close();
                        serialPort1.BaudRate = currbaudrate;
                    }
                    catch (System.Exception) { serialPort1.BaudRate = currbaudrate; toolStripStatusLabel1.Text = "RS-232 Communication Error"; }
                }
                catch (System.UnauthorizedAccessException) { toolStripStatusLabel1.Text = "RS-232 Error - Port In Use"; }
                catch (System.Exception) { toolStripStatusLabel1.Text = "RS-232 Communication Error"; MessageBox.Show("RS-232 Communication Error"); }
                finally { try { if (serialPort1.IsOpen) serialPort1.Close(); } catch (System.Exception) { } }


                // In the serial path timer2 restarts when TA is checked, whether or not the send
                // succeeded.
                if (TA.Checked) timer2.Enabled = true;
            }
            else toolStripStatusLabel1.Text = "Select an Interface";

            if (send_success)
            {
                // Success fills the bar, since the guarded steps always stop short of Maximum.
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                toolStripStatusLabel1.Text = "Transfer Complete";
                // With TA checked, the timer2 handler is called once directly with null sender and
                // args for an immediate tick, then the timer is enabled.
                if (TA.Checked) { timer2_Tick(null, null); timer2.Enabled = true; }
            }


            // The final pause comes before re-enabling. Read_button, disabled at the start, comes
            // back here only for the RS-232 720 or 730 selections on a two-way link. Other paths
            // leave it disabled unless an early Ethernet return already re-enabled it.
            Thread.Sleep(500);
            timer1.Enabled = true;
            onair_timer.Enabled = true;
            Send_button.Enabled = true;

            if (rS232ToolStripMenuItem720.Checked || rS232ToolStripMenuItem730.Checked)
            {
                if (!oneway_link) Read_button.Enabled = true;
            }
        }
    }
}
