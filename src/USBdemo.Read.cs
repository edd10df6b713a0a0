using System;
using System.Windows.Forms;
using System.Threading;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Data;

namespace WindowsApplication3
{
    public partial class USBdemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the Read button: selects one transport from the checked menu items (703 USB, 720
        /// USB, 730 USB, 730 TCP or UDP, serial) and loads the device settings into the form. Runs
        /// entirely on the UI thread, so every Sleep below freezes the window; Refresh calls are
        /// what make status text appear mid-read.
        /// </summary>
        private void Read_Click(object sender, System.EventArgs e)
        {
            int j,i;
            string usb_response="";
            bool doneread = false;
            // Saved so the port text can be put back at the very end, after Set_data or the other
            // loaders may have changed it.
            string old_RW_port_text = RW_port.Text;

            // The busy check runs before anything else so a second click during a read returns
            // without touching the controls or timers.
            if (busy) return; //stop user from pressing read button multiple times
            busy = true; //set bool busy = true to prevent more button presses
            // The auto-read and on-air timers are stopped so their own traffic cannot interleave
            // with this read on the same link; they are switched back on at the end of the method
            // and on every early return path.
            timer1.Enabled = false; //disable auto read timer1 while reading
            onair_timer.Enabled = false;
            Send_button.Enabled = false;
            Read_button.Enabled = false;
            time = 0; //set sanity timer to 0
            Thread.Sleep(200);
            toolStripProgressBar1.Value = 0;//LOADER!!
            if (Device703ToolStripMenuItem.Checked)
            {
                try
                {
                    toolStripStatusLabel1.Text = "USB Reading...";
                    this.Refresh();
                    PS.Text = ""; //clear the PS field so it's easy to see when it's loaded
                    DPS.Text = ""; //clear DPS field to see when it's loaded
                    Radiotext.Text = ""; //clear radiotext field to see when it's loaded
                    // The 703 block is one flat record read by a running index j, so the order of
                    // the reads below must match the record layout exactly (the order WRITE
                    // stores it in); inserting or skipping a j++ shifts every later field.
                    usb_int.Add(0, 0, 35); //fill byte array "stuff" with the 35 bytes from the unit
                    //fill all the form's fields with the received data:
                    j = 0;
                    // A stored parse value of 8 is shown as list entry 2; any other value is used
                    // directly as the list index.
                    if (usb_int.stuff[j] == 8) Parse.SelectedIndex = 2; else Parse.SelectedIndex = usb_int.stuff[j]; j++;
                    // This byte is skipped and not shown anywhere.
                    j++;
                    // The unit stores this index one higher than the list, so a stored 1 selects
                    // entry 0 and a stored 0 would give -1.
                    DPSS.SelectedIndex = usb_int.stuff[j++] - 1; //for some reason it's stored + 1
                    if (usb_int.stuff[j++] > 0) rBDSUSAMexCandaToolStripMenuItem_Click(null, null);//this sets the checbox
                    else rDSEuropeToolStripMenuItem_Click(null, null);
                    // The PI code is two bytes, high byte first: bytes 0x12 and 0xAB give 0x12AB,
                    // shown as "12AB".
                    i = usb_int.stuff[j++] << 8; //MSB
                    i = i | usb_int.stuff[j++]; //LSB
                    PI.Text = String.Format("{0:X4}", i); //to hex string
                    PI_KeyUp(null, null);//lame
                    // An out-of-range PTY makes SelectedIndex throw; the catch falls back to entry
                    // 0 instead of aborting the whole read.
                    try { PTY.SelectedIndex = usb_int.stuff[j]; }
                    catch { PTY.SelectedIndex = 0; }//failsafe for if unit has PTY=99
                    j++;
                    MusicToolStripMenuItem.Checked = System.Convert.ToBoolean(usb_int.stuff[j++]);
                    TalkToolStripMenuItem.Checked = !MusicToolStripMenuItem.Checked;
                    StereoToolStripMenuItem.Checked = System.Convert.ToBoolean(usb_int.stuff[j++]);
                    MonoToolStripMenuItem.Checked = !StereoToolStripMenuItem.Checked;
                    // All alternative frequencies are cleared first, so only the ones the unit
                    // reports stay checked.
                    for (i = 0; i < AF.Items.Count; i++)//first clear them all
                    {
                        AF.SetItemChecked(i, false);
                    }
                    // The frequency list ends at the first zero byte or after 25 entries,
                    // whichever comes first. Each byte is a 1-based item number, so byte 1 checks
                    // item 0.
                    for (i = 0; i < 25; i++) //at least use this to limit it to 25
                    {
                        if (usb_int.stuff[j] == 0) break; //when a zero is
                        AF.SetItemChecked(usb_int.stuff[j] - 1, true);
                        j++;
                    }

                    //speed up the load bar a bit
                    if ((toolStripProgressBar1.Value + 37) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 37;
                    else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                    //DPS: read from USB (actually RM's memory)
                    for (j = 0; j < 4 * 32; j += 32)
                    {
                        // Each 32-byte block adds only printable bytes (32 and above) to the text,
                        // so control and padding bytes are dropped. Four blocks give up to 128
                        // characters.
                        usb_int.Add(0, (byte)(32 * 4 + j), 32); //where to start and how long
                        for (i = 0; i < 32; i++)
                        {
                            if (usb_int.stuff[i] >= 32) DPS.Text = DPS.Text + (char)usb_int.stuff[i]; //ascii
                        }
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                        //2nd base
                        usb_int.Add(0, (byte)(32 * 4 + j), 32); //where to start and how long
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    }
                    //Ditto for RadioText (DPS 6~7)
                    for (j = 0; j < 2 * 32; j += 32)
                    {
                        usb_int.Add(0, (byte)(32 * 2 + j), 32); //where to start and how long
                        for (i = 0; i < 32; i++)
                        {
                            if (usb_int.stuff[i] >= 32) Radiotext.Text = Radiotext.Text + (char)usb_int.stuff[i]; //ascii
                        }
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        //2nd base
                        usb_int.Add(0, (byte)(32 * 2 + j), 32); //where to start and how long
                        if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                    }
                    // The bar is forced to full here because the capped steps above may stop short
                    // of Maximum.
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                    this.Refresh();
                    doneread = true;
                }
                catch (System.Data.SyntaxErrorException)
                {
                }
                catch (System.Exception x)
                {
                    toolStripStatusLabel1.Text = "USB READ Error!";
                    if (debugToolStripMenuItem.Checked)   System.Windows.Forms.MessageBox.Show("USB READ Error!\n" + x.ToString());
                    else System.Windows.Forms.MessageBox.Show("USB READ Error!");
                }
            }
            else 
            {
                if (uSBToolStripMenuItem720.Checked)//720
                {
                    try
                    {
                        toolStripStatusLabel1.Text = "USB Reading...";
                        this.Refresh();
                        PS.Text = "";//clear the PS field so it's easy to see when it's loaded
                        DPS.Text = ""; //clear DPS field to see when it's loaded
                        Radiotext.Text = ""; //clear radiotext field to see when it's loaded
                        // Command 0 asks the 720 for its startup data; the sleep lets the unit
                        // enter USB command mode before the 40-byte read.
                        usb_int.Add(0, 0, 1); //cmd 0 = request all startup data from RDS-720
                        Thread.Sleep(750); //give it time / let RDS-720 enter the USB command so the whole packet is received
                        // From here the 720 record is read at fixed offsets, not with a running
                        // index, so each field's position is set by the number used.
                        usb_int.Add(0, 3, 40); //fill byte array "stuff" with the 40 bytes from the unit
                        DPSS.SelectedIndex = usb_int.stuff[2];
                        if (usb_int.stuff[0] == 8) Parse.SelectedIndex = 2; else Parse.SelectedIndex = usb_int.stuff[0];
                        if (usb_int.stuff[3] > 0)rBDSUSAMexCandaToolStripMenuItem_Click(null, null);//this sets the checbox
                        else rDSEuropeToolStripMenuItem_Click(null, null);
                        try { PTY.SelectedIndex = usb_int.stuff[6]; } catch (Exception) { PTY.SelectedIndex = 0; }//failsafe for if unit has PTY=99
                        // The raw TA time is kept in TATIMEi so it can be shown again when the
                        // counter below is not usable.
                        TATIMEi = usb_int.stuff[11];//36 is '$', 0 is 'Disabled', default is 7
                        TP.Checked = System.Convert.ToBoolean(usb_int.stuff[9]);
                        TA.Checked = System.Convert.ToBoolean(usb_int.stuff[10]);
                        // The TA time box is filled from stuff[10], the same byte used for TA just
                        // above. A value above 1 is shown less one (5 shows 4); 0 or 1 shows the
                        // stored TATIMEi instead.
                        if (usb_int.stuff[10] > 1)//TATIME is decremented when it is called
                            TATIME.Text = (usb_int.stuff[10] - 1).ToString();
                        else TATIME.Text = TATIMEi.ToString();//reset if it reaches this point
                        for (j = 0; j < AF.Items.Count; j++)//first clear them all
                        {
                            AF.SetItemChecked(j, false);
                        }
                        for (j = 0; j < 25; j++) //at least use this to limit it to 25
                        {
                            // Frequencies start at offset 14 (17 - 3) and stop at the first zero
                            // byte or after 25 entries; each byte is a 1-based item number.
                            if (usb_int.stuff[17 + j - 3] == 0) break; //when a zero is
                            AF.SetItemChecked(usb_int.stuff[17 + j - 3] - 1, true);
                        }
                        StereoToolStripMenuItem.Checked = System.Convert.ToBoolean(usb_int.stuff[8]);
                        MonoToolStripMenuItem.Checked = !StereoToolStripMenuItem.Checked;
                        MusicToolStripMenuItem.Checked = System.Convert.ToBoolean(usb_int.stuff[7]);
                        TalkToolStripMenuItem.Checked = !MusicToolStripMenuItem.Checked;
                        try { DRTS.SelectedIndex = usb_int.stuff[4]; } catch (Exception) { DRTS.SelectedIndex = 0; }//failsafe for if unit has DRTS=99

                        headeryesToolStripMenuItem.Checked = Convert.ToBoolean(usb_int.stuff[12]);
                        headernoToolStripMenuItem.Checked = !headeryesToolStripMenuItem.Checked;

                        SPEED = usb_int.stuff[13];
                        ECHO_comboBox.SelectedIndex = usb_int.stuff[39];
                        //now change the serial speed to what the device has in memory.
                        try {if (serialPort1.IsOpen) serialPort1.Close(); serialPort1.BaudRate = this.SPEEDBytetoInt(SPEED);  }
                        catch(Exception) { SPEED = this.SPEEDInttoByte(9600); }//9600

                        //speed up the load bar a bit
                        if ((toolStripProgressBar1.Value + 37) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 37; else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                        // The USB command has to be entered again after the speed change before
                        // the next block read; without it the reads that follow would not return
                        // data.
                        usb_int.Add(0, 0, 1); //need to re-enter the USB cmd after changing baux!
                        Thread.Sleep(100);
                        usb_int.Add(0, 50, 10); //fill byte array "stuff" with the 10bytes from the PI Codes and PS
                        // PI is again high byte then low byte, followed by eight station-name
                        // characters taken without any filtering.
                        j = usb_int.stuff[0] << 8;
                        j = j | usb_int.stuff[1];
                        PI.Text = String.Format("{0:X4}", j); //to hex string
                        PI_KeyUp(null, null);//lame
                        for (j = 0; j < 8; j++)
                        {
                            PS.Text = PS.Text + (char)usb_int.stuff[2 + j];//start reading at 2
                        }
                        if ((toolStripProgressBar1.Value + 10) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 10; else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;

                        //DPS: read from USB (actually RM's memory)
                        for (j = 0; j < 4 * 32; j += 32)
                        {
                            // The 720 text blocks start at offset 60 (32*2 - 4) and the radio text
                            // at 190. The offset is cast to a byte, so starts above 255 would wrap
                            // around.
                            usb_int.Add(0, (byte)(32 * 2 - 4 + j), 32); //where to start and how long
                            for (i = 0; i < 32; i++)
                            {
                                if (usb_int.stuff[i] >= 32) DPS.Text = DPS.Text + (char)usb_int.stuff[i]; //ascii
                            }
                            if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                            else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                            //2nd base
                            usb_int.Add(0, (byte)(32 * 2 - 4 + j), 32); //where to start and how long
                            if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        }
                        //Ditto for RadioText
                        for (j = 0; j < 2 * 32; j += 32)
                        {
                            usb_int.Add(0, (byte)(190 + j), 32); //where to start and how long
                            for (i = 0; i < 32; i++)
                            {
                                if (usb_int.stuff[i] >= 32) Radiotext.Text = Radiotext.Text + (char)usb_int.stuff[i]; //ascii
                            }
                            if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                            //2nd base
                            usb_int.Add(0, (byte)(190 + j), 32); //where to start and how long
                            if ((toolStripProgressBar1.Value + 16) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 16;
                        }
                        //finish the bar
                        toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                        doneread = true;
                    }
                    catch (System.Data.SyntaxErrorException)
                    {
                    }
                    catch (System.Exception)
                    {
                        toolStripStatusLabel1.Text = "USB READ Error!";
                        System.Windows.Forms.MessageBox.Show("USB READ Error!");
                    }
                }
                else if (uSBToolStripMenuItem730.Checked)//730
                {
                    try
                    {
                        toolStripStatusLabel1.Text = "USB Reading...";
                        this.Refresh();
                        
                        // Only on the first 730 USB read, three blank lines are sent so the unit
                        // answers in readable text; the flag is cleared so later reads skip this
                        // step.
                        if (first_USB_read)//used to setup the unit's messages to readable values instead of Serial values
                        {
                            usb_int.send_str(" \r");
                            Thread.Sleep(100);
                            usb_int.send_str(" \r");
                            Thread.Sleep(100);
                            usb_int.send_str(" \r");
                            Thread.Sleep(100);
                            first_USB_read = false;
                        }
                        usb_int.send_str(" \r");
                        Thread.Sleep(100);
                        if ((toolStripProgressBar1.Value + 50) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 50;
                        // The full settings dump is requested with "??"; a reply is accepted only
                        // if it contains "RDS LEVEL=".
                        usb_response = usb_int.get_str("??\r", "RDS LEVEL="); //USB Serial COMMAND
                        if ((toolStripProgressBar1.Value + 50) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 50; else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                        this.Debug_textbox.Text += "USB READ:\r" + usb_response;
                        // One retry is made; if that also lacks the marker, only the status text
                        // changes and no message box is shown.
                        if (!usb_response.Contains("RDS LEVEL=")) //try just one more time
                        {
                            toolStripStatusLabel1.Text = "USB Retry";
                            this.Refresh();
                            usb_int.send_str(" \r");
                            Thread.Sleep(50);
                            // This check tests +25 but then adds 50, so the bar can go past the
                            // amount checked for.
                            if ((toolStripProgressBar1.Value + 25) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 50;
                            usb_response = usb_int.get_str("??\r", "RDS LEVEL="); //USB Serial COMMAND
                            if ((toolStripProgressBar1.Value + 25) < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 25; else toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                            this.Debug_textbox.Text += "USB READ RETRY:\r" + usb_response;
                        }
                        if (!usb_response.Contains("RDS LEVEL="))
                        {
                            toolStripStatusLabel1.Text = "USB Error";
                        }
                        else
                        { 
                            Set_data(usb_response);
                            // The schedule file is written only when the reply has the SCHEDULE=
                            // marker.
                            if (schedule_include)
                            {
                                Debug_textbox.Text += "SCHEDULE?\r";
                                usb_response = usb_int.get_str("SCHEDULE?\r", "SCHEDULE=");
                                Debug_textbox.Text += usb_response;
                                if (usb_response.Contains("SCHEDULE="))
                                {
                                    Schedule_Write_to_CSV(usb_response);
                                    Debug_textbox.Text += "\rWrote schedule.csv\r";
                                }
                            }
                            doneread = true;
                        }
                    }
                    catch (System.Data.SyntaxErrorException)
                    {
                    }
                    catch (System.Exception)
                    {
                        toolStripStatusLabel1.Text = "USB READ Error!";
                        System.Windows.Forms.MessageBox.Show("USB READ Error!\n");
                    }
                }
                else if (ethernetToolStripMenuItem730.Checked)
                {
                    Byte[] bytes = new Byte[2500];
                    bytes[0] = 0;
                    string recv = "";
                    this.toolStripProgressBar1.Value = 0;
                    // The bar's Maximum is set to 60 for network reads and is not reset here, so
                    // later reads also use this scale.
                    this.toolStripProgressBar1.Maximum = 60;
                    // Each early return re-enables the timers and buttons but does not clear busy;
                    // the next timer1 tick clears it.
                    if (this.IP_readwrite.Text.Length < 3)
                    {
                        System.Windows.Forms.MessageBox.Show("Please enter an IP address in the Read/Write IP Field.");
                        timer1.Enabled = true; //re-enable auto read timer1
                        onair_timer.Enabled = true;
                        Send_button.Enabled = true;
                        Read_button.Enabled = true;
                        return;
                    }
                    if (this.RW_port.Text.Length < 1)
                    {
                        System.Windows.Forms.MessageBox.Show("Please choose a vald Port in the Port1/2/3 field and choose it in the Device menu.");
                        timer1.Enabled = true; //re-enable auto read timer1
                        onair_timer.Enabled = true;
                        Send_button.Enabled = true;
                        Read_button.Enabled = true;
                        return;
                    }
                    // The address string is used only in messages; the connection itself uses the
                    // port field.
                    string ip_port_str = this.IP_readwrite.Text + ":" + port;
                    this.Refresh();
                    if (port1TCPToolStripMenuItem.Checked)//TCP Port 1
                    {
                        this.toolStripStatusLabel1.Text = "Looking for " + ip_port_str + " (TCP)";
                        this.Refresh();
                        TcpClient d = new TcpClient();
                        try
                        {
                            if(!d.Client.Connected)
                            d.Connect(IP_readwrite.Text, port);
                        }
                        catch
                        {
                            d.Close();
                            System.Windows.Forms.MessageBox.Show("Unable to connect to " + ip_port_str);
                            timer1.Enabled = true; //re-enable auto read timer1
                            onair_timer.Enabled = true;
                            Send_button.Enabled = true;
                            Read_button.Enabled = true;
                            return;
                        }
                        NetworkStream stream = d.GetStream();
                        try //this implementation for a TCP client is so much easier
                        {
                            this.toolStripStatusLabel1.Text = "Reading from " + ip_port_str + " (TCP)";
                            this.Refresh();
                            Thread.Sleep(200);
                            // n starts at 1 so that decoding still works when nothing has arrived;
                            // recv then holds the first buffer byte, which is 0 on the first pass,
                            // and no real reply.
                            int n = 1;//1 byte actually
                            //look for the password prompt first:
                            if (stream.DataAvailable)
                            {                           // Incoming message may be larger than the buffer size.
                                n = stream.Read(bytes, 0, bytes.Length);
                            }
                            recv = System.Text.Encoding.ASCII.GetString(bytes, 0, n);
                            Debug_textbox.Text += recv;
                            // The unit sends a password prompt first when a network password is
                            // set. A remembered password is tried before asking the user.
                            if (recv.Contains("PASSWORD:"))
                            {
                                this.toolStripStatusLabel1.Text = "Password Required";
                                this.Refresh();
                                Thread.Sleep(200);
                                if (NETPASS_trythis.Length > 0)
                                {
                                    // The byte count is the password length plus 1 for the
                                    // carriage return. This matches only while every character
                                    // encodes to a single ASCII byte.
                                    stream.Write(System.Text.Encoding.ASCII.GetBytes(NETPASS_trythis + "\r"), 0, this.NETPASS_trythis.Length + 1);
                                    Thread.Sleep(350);
                                    if (stream.DataAvailable)
                                    {                           // Incoming message may be larger than the buffer size.
                                        n = stream.Read(bytes, 0, bytes.Length);
                                    }
                                    recv = System.Text.Encoding.ASCII.GetString(bytes, 0, n);
                                    Debug_textbox.Text += recv;
                                    // After a rejected password, the remembered one is cleared and
                                    // the connection is reopened, because the device prompts again
                                    // on a fresh connection. The dialog below is then shown.
                                    if (recv.Contains("Wrong"))
                                    {
                                        NETPASS_trythis = "";
                                        stream.Close();
                                        d.Close(); 
                                        d = new TcpClient();
                                        d.Connect(IP_readwrite.Text, port);
                                        stream = d.GetStream();
                                        Thread.Sleep(200);
                                    }
                                }
                                if (NETPASS_trythis.Length < 1)
                                {
                                    Password NetPassForm = new Password();
                                    NetPassForm.password_field.Text = this.NETPASS_trythis;//show the old pass that failed
                                    // A cancelled dialog ends the read, with no message.
                                    if (NetPassForm.ShowDialog() == DialogResult.OK)
                                    {
                                        this.NETPASS_trythis = NetPassForm.password_field.Text;
                                        stream.Write(System.Text.Encoding.ASCII.GetBytes(NETPASS_trythis + "\r"), 0, this.NETPASS_trythis.Length + 1);
                                        Thread.Sleep(350);
                                    }
                                    else throw new System.SystemException("Password Cancelled");

                                    if (stream.DataAvailable)
                                    {                           // Incoming message may be larger than the buffer size.
                                        n = stream.Read(bytes, 0, bytes.Length);
                                    }
                                    recv = System.Text.Encoding.ASCII.GetString(bytes, 0, n);
                                    Debug_textbox.Text += recv;
                                    if (recv.Contains("Wrong"))
                                    {
                                        this.NETPASS_trythis = "";
                                        System.Windows.Forms.MessageBox.Show("Wrong Password");
                                        // The thrown message text is matched by the catch below so
                                        // that no second error box is shown after "Wrong
                                        // Password".
                                        throw new System.SystemException("Wrong Password");
                                    }
                                }
                            }
                            else
                            {
                                if(!d.Connected)
                                {
                                    toolStripStatusLabel1.Text = "Not Connected";
                                    // This message text selects the port-refused help text in the
                                    // catch below.
                                    throw new System.SystemException("Not Connected");
                                }
                            }
                            this.Refresh();
                            n = 1;//1 byte actually
                            // A blank line wakes the command parser; any echo is read away so it
                            // does not mix with the "??" reply.
                            stream.Write(System.Text.Encoding.ASCII.GetBytes(" \r"), 0, 2);
                            Thread.Sleep(100);
                            if (stream.DataAvailable)
                            {                           // Incoming message may be larger than the buffer size.
                                n = stream.Read(bytes, 0, bytes.Length);
                            }
                            recv = "";
                            stream.Write(System.Text.Encoding.ASCII.GetBytes("??\r"), 0, 3);
                            int delay = 0;
                            // The wait resets each time data arrives, so the reply may take as
                            // long as it likes in total. Only a silent gap of 20
                            // polls of about 50 ms each ends the loop.
                            while (!recv.Contains("RDS LEVEL=") && (delay < 20))
                            {
                                Thread.Sleep(50);
                                if (stream.DataAvailable)
                                {                           // Incoming message may be larger than the buffer size.
                                    delay = 0;
                                    n = stream.Read(bytes, 0, bytes.Length);
                                    recv += System.Text.Encoding.ASCII.GetString(bytes, 0, n);
                                    Thread.Sleep(50);
                                }
                                else delay++;
                            }
                            Debug_textbox.Text += recv;
                            if (!recv.Contains("RDS LEVEL="))
                            {
                                System.Windows.Forms.MessageBox.Show("No Response from " + ip_port_str + " (TCP)");
                            }
                            else
                            {
                                Set_data(recv);
                                if (schedule_include)
                                {
                                    stream.Write(System.Text.Encoding.ASCII.GetBytes("SCHEDULE?\r"), 0, 10);
                                    Thread.Sleep(100);
                                    recv = "";
                                    delay = 0;
                                    // The schedule wait gives up after 50 silent polls of about 75
                                    // ms. The buffer is written to CSV only when the closing
                                    // SCHEDULE= marker arrived, so a cut-short reply is dropped.
                                    while (!recv.Contains("SCHEDULE=") && (delay < 50))
                                    {
                                        Thread.Sleep(75);
                                        if (stream.DataAvailable)
                                        {                           // Incoming message may be larger than the buffer size.
                                            delay = 0;
                                            n = stream.Read(bytes, 0, bytes.Length);
                                            recv += System.Text.Encoding.ASCII.GetString(bytes, 0, n);
                                            Thread.Sleep(150);
                                        }
                                        else delay++;
                                    }
                                    Debug_textbox.Text += recv;
                                    if (recv.Contains("SCHEDULE=")) Schedule_Write_to_CSV(recv);
                                }
                                doneread = true;
                            }
                            // The client and stream are closed only on this path; the catch closes
                            // them on errors.
                            d.Close();
                            stream.Close();
                        }
                        catch (Exception x)
                        {
                            if (x.ToString().Contains("Not Connected"))
                                System.Windows.Forms.MessageBox.Show("It looks like the IP is good but the port was refused\nThings to try:\n-Ensure UECP is disabled for this port\n-IP and Port # is correct\n-TCP/UDP selection is correct for the selected port\n-TCP Password maybe be timing out. If so, wait a moment and try again\n");
                            else if(!x.ToString().Contains("Wrong Password") && !x.ToString().Contains("Password Cancelled"))
                                System.Windows.Forms.MessageBox.Show("Error during TCP Read:\n");
                            d.Close();
                            stream.Close();
                            timer1.Enabled = true; //re-enable auto read timer1
                            onair_timer.Enabled = true;
                            Send_button.Enabled = true;
                            Read_button.Enabled = true;
                            return;
                        }
                    }
                    else//UDP
                    {
                        this.toolStripStatusLabel1.Text = "Reading from " + ip_port_str + " (UDP)";
                        this.Refresh();
                        UdpClient udpClient = new UdpClient();
                        IPEndPoint RemoteIpEndPoint = null;
                        try
                        {
                            System.Net.IPAddress address;
                            // A literal address is used as is; otherwise the name is resolved and
                            // its first address is taken. A failed lookup lands in one of the two
                            // catches.
                            if (System.Net.IPAddress.TryParse(IP_readwrite.Text, out address)) RemoteIpEndPoint = new IPEndPoint(address, port);//IP entered
                            else RemoteIpEndPoint = new IPEndPoint(System.Net.Dns.GetHostEntry(IP_readwrite.Text).AddressList[0], port);//hostname entered
                        }
                        catch(FormatException) { udpClient.Close(); System.Windows.Forms.MessageBox.Show("Invalid IP\r"); timer1.Enabled = true; onair_timer.Enabled = true; Send_button.Enabled = true; Read_button.Enabled = true; return; }
                        catch (SystemException) { udpClient.Close(); System.Windows.Forms.MessageBox.Show("Something is wrong with the IP\r"); timer1.Enabled = true; onair_timer.Enabled = true; Send_button.Enabled = true; Read_button.Enabled = true; return; }
                        Thread.Sleep(50);
                        // The query is sent twice with a short gap, since a single datagram can be
                        // lost.
                        udpClient.Send(System.Text.Encoding.ASCII.GetBytes("??\r"), 3, IP_readwrite.Text, port);
                        Thread.Sleep(150); 
                        udpClient.Send(System.Text.Encoding.ASCII.GetBytes("??\r"), 3, IP_readwrite.Text, port);
                        Thread.Sleep(350);
                        int delay = 0;
                        // Each Receive returns one datagram, which is appended; the loop ends on
                        // the marker or after 30 silent polls.
                        while (!recv.Contains("RDS LEVEL=") && (delay < 30))
                        {
                            Thread.Sleep(75);
                            if (udpClient.Available > 0)
                            {
                                delay = 0;
                                recv = recv + System.Text.Encoding.ASCII.GetString(udpClient.Receive(ref RemoteIpEndPoint));
                                Thread.Sleep(50);
                            }
                            else delay++;
                        }
                        // The retry runs only when something came back without the marker; a
                        // completely silent device gets no second try.
                        if (!recv.Contains("RDS LEVEL=") && recv.Length > 0)
                        {//try one more time, sometimes Serial or LAN has a loose / slow contact which makes the device not respond immediately
                            this.toolStripStatusLabel1.Text = "Trying again...";
                            this.Refresh();
                            Thread.Sleep(500);
                            recv = "";
                            udpClient.Send(System.Text.Encoding.ASCII.GetBytes("??\r"), 3, IP_readwrite.Text, port);
                            Thread.Sleep(250);
                            delay = 0;
                            while (!recv.Contains("RDS LEVEL=") && (delay < 50))
                            {
                                Thread.Sleep(75);
                                if (udpClient.Available > 0)
                                {
                                    delay = 0;
                                    recv = recv + System.Text.Encoding.ASCII.GetString(udpClient.Receive(ref RemoteIpEndPoint));
                                    Thread.Sleep(50);
                                }
                                else delay++;
                            }

                        }
                        Debug_textbox.Text += recv;
                        udpClient.Close();
                        if (!recv.Contains("RDS LEVEL="))
                        {
                            System.Windows.Forms.MessageBox.Show("No Response from " + ip_port_str + " (UDP)");
                        }
                        else
                        {
                            Set_data(recv);
                            if (schedule_include) //re-open and do a schedule transfer too
                            {
                                // The schedule is fetched with a new client; the replies are still
                                // read into the endpoint resolved above. As on TCP, a reply that
                                // ends with the SCHEDULE= marker is written to the CSV file.
                                UdpClient udpClient2 = new UdpClient();
                                Thread.Sleep(200);
                                recv = "";
                                udpClient2.Send(System.Text.Encoding.ASCII.GetBytes("SCHEDULE?\r"), 10, IP_readwrite.Text, port);
                                recv = "";
                                Thread.Sleep(300);
                                delay = 0;
                                while (!recv.Contains("SCHEDULE=") && (delay < 10))
                                {
                                    Thread.Sleep(100);
                                    if (udpClient2.Available > 0)
                                    {
                                        delay = 0;
                                        recv = recv + System.Text.Encoding.ASCII.GetString(udpClient2.Receive(ref RemoteIpEndPoint));
                                        Thread.Sleep(100);
                                    }
                                    else delay++;
                                }
                                Debug_textbox.Text += recv;
                                if (recv.Contains("SCHEDULE=")) Schedule_Write_to_CSV(recv);
                                udpClient2.Close();
                            }
                            doneread = true;
                        }

                    }

                }//end tcp/udp part
                else if (serial_set)//Serial
                {
                    // withhead records whether the first REV probe was answered directly. If the
                    // unit answered only after ESC, it is cleared and later forces HEADER=0.
                    bool withhead = true;//previous memory, if it doesn't respons this will change
                    try
                    {
                        toolStripStatusLabel1.Text = "RS232 Reading...";
                        this.Refresh();
                        if (serialPort1.IsOpen) serialPort1.Close();//try again if needed
                        serialPort1.Open();
                        serialPort1.DiscardInBuffer();//erase any garbage before starting to transfer commands
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(" \r");
                        Thread.Sleep(75);
                        serialPort1.Write(" \r");
                        Thread.Sleep(75);
                        serialPort1.Write("REV\r"); //wake up and test for correct settings
                        Thread.Sleep(75);
                        string response = null;
                        // ReadExisting is used only when more than 2 bytes are waiting, so a short
                        // echo counts as no answer.
                        if (serialPort1.BytesToRead > 2) response = serialPort1.ReadExisting();//see if the response is only for REV or NO
                        if (response != null && (response.Contains("NO") || response.Contains("REV")))
                        {//Progress: the correct baudrate is known, and the device is responsive, is header=0 set?
                            withhead = true;
                        }
                        else//exit ESC if any other response is letting us know what was entered is a command
                        {
                            // Several ESC bytes are sent to leave whatever input mode the unit was
                            // in before probing again; a second failure throws TimeoutException,
                            // which leads to the baud-rate check.
                            serialPort1.Write("\x1B");//ESC
                            Thread.Sleep(100);
                            serialPort1.Write("\x1B");//ESC
                            Thread.Sleep(100);
                            serialPort1.Write("\x1B");//ESC
                            Thread.Sleep(100);
                            serialPort1.Write("\x1B");//ESC
                            Thread.Sleep(100);
                            serialPort1.DiscardInBuffer();
                            serialPort1.Write(" \r");
                            Thread.Sleep(150);
                            serialPort1.Write(" \r");
                            Thread.Sleep(150);
                            serialPort1.Write("REV\r"); //wake up and test for correct settings
                            Thread.Sleep(150);
                            if (serialPort1.BytesToRead > 2) 
                            { 
                                response = serialPort1.ReadExisting();//see if the response is only for REV or NO
                                if (!response.Contains("NO") && !response.Contains("REV")) throw new TimeoutException();//not a valid response
                                withhead = false; }
                            else throw new TimeoutException();
                        }
                        Thread.Sleep(150);
                        serialPort1.DiscardInBuffer();
                        serialPort1.DiscardOutBuffer();
                        serialPort1.Write(" \r");
                        Thread.Sleep(300);
                        serialPort1.Write("??\r");
                        Thread.Sleep(100);
                        int delay = 0;
                        // The serial wait also resets on each arrival; 20 silent
                        // polls of about 50 ms end it.
                        while (!usb_response.Contains("RDS LEVEL=") && delay < 20)
                        {
                            Thread.Sleep(50); //minimum 22ms is for 1 char to be transferred (at 9600bits, so this will wait a tad longer)
                            if (serialPort1.BytesToRead > 0)
                            {
                                delay = 0;
                                usb_response = usb_response + serialPort1.ReadExisting();
                                Thread.Sleep(50);
                            }
                            else delay++;
                        }
                        Debug_textbox.Text += usb_response;
                        // The port is closed between attempts, so the retry reopens it to drop any
                        // stale state.
                        if (serialPort1.IsOpen) serialPort1.Close();
                        if (!usb_response.Contains("RDS LEVEL="))
                        {//try one more time, sometimes Serial or LAN has a loose / slow contact which makes the device not respond immediately
                            toolStripStatusLabel1.Text += "Retrying....";
                            this.Refresh();
                            serialPort1.Open();
                            serialPort1.DiscardInBuffer();//erase any garbage before starting to transfer commands
                            serialPort1.DiscardOutBuffer();
                            usb_response = "";
                            serialPort1.Write("\r");
                            Thread.Sleep(100);
                            serialPort1.Write("??\r");
                            Thread.Sleep(100);
                            delay = 0;
                            while (!usb_response.Contains("RDS LEVEL=") && delay < 50)
                            {
                                Thread.Sleep(50); //minimum 22ms is for 1 char to be transferred (at 9600bits, so this will wait a tad longer)
                                if (serialPort1.BytesToRead > 0)
                                {
                                    // The bar is raised by 1 for each chunk and stops at its Maximum.
                                    if (this.toolStripProgressBar1.Value < this.toolStripProgressBar1.Maximum) this.toolStripProgressBar1.Value += 1;//show some progress
                                    this.Refresh();
                                    delay = 0;
                                    usb_response = usb_response + serialPort1.ReadExisting();
                                    Thread.Sleep(50);
                                }
                                else delay++;
                            }
                            Debug_textbox.Text += usb_response;
                        }
                        if (!usb_response.Contains("RDS LEVEL="))
                        {
                            System.Windows.Forms.MessageBox.Show("Could not find correct Data from Serial Port\n");
                        }
                        else
                        {
                            Set_data(usb_response);
                            if (schedule_include)//needs to reopen the serial port again
                            {
                                if (!serialPort1.IsOpen) serialPort1.Open();
                                serialPort1.Write("SCHEDULE?\r"); //get the schedule
                                Thread.Sleep(100);
                                usb_response = "";
                                int d = 0;
                                // Only 5 silent polls of about 50 ms are allowed here; a slow
                                // schedule reply cut short before its SCHEDULE= marker is dropped.
                                while (!usb_response.Contains("SCHEDULE=") && (d < 5))
                                {
                                    Thread.Sleep(50);
                                    if (serialPort1.BytesToRead > 0)
                                    {
                                        d = 0;
                                        usb_response = usb_response + serialPort1.ReadExisting();
                                        Thread.Sleep(50);
                                    }
                                    else d++;
                                }
                                Debug_textbox.Text += usb_response;
                                if (usb_response.Contains("SCHEDULE=")) Schedule_Write_to_CSV(usb_response);
                            }
                            if (DST_include)
                            {
                                if (!serialPort1.IsOpen) serialPort1.Open();
                                serialPort1.Write("DST?\r"); //get the DST
                                Thread.Sleep(100);
                                usb_response = "";
                                int d = 0;
                                while (!usb_response.Contains("DST=") && (d < 5))
                                {
                                    Thread.Sleep(50);
                                    if (serialPort1.BytesToRead > 0)
                                    {
                                        d = 0;
                                        usb_response = usb_response + serialPort1.ReadExisting();
                                        Thread.Sleep(50);
                                    }
                                    else d++;
                                }
                                Debug_textbox.Text += usb_response;
                                DST_Write_to_CSV(usb_response);
                                // The DST request runs once per setting and clears its own flag
                                // afterwards; the schedule flag is left set.
                                DST_include = false;
                            }
                            //similar to setting in device RDS-730 manager
                            headeryesToolStripMenuItem.Checked = withhead;
                            headernoToolStripMenuItem.Checked = !headeryesToolStripMenuItem.Checked;
                            //remove header=0 which will not allow for the Memory Transfer respons correctly
                            if (headernoToolStripMenuItem.Checked)
                            {
                                if (!serialPort1.IsOpen)
                                    serialPort1.Open();
                                Thread.Sleep(100);
                                serialPort1.Write("HEADER=0\r");
                                Thread.Sleep(100);
                                headeryesToolStripMenuItem.Checked = false;
                            }
                            doneread = true;
                        }

                    }
                    catch (System.TimeoutException)
                    {
                        int backup_serial_baudrate = serialPort1.BaudRate;
                        try
                        {
                            // On timeout the port is reopened at 9600 to decide which message to
                            // show: no reply means the cable is likely unplugged, any reply means
                            // the configured speed is wrong. The user's baud rate is then put
                            // back, also when the probe fails.
                            if (this.serialPort1.IsOpen) this.serialPort1.Close();//just to make sure bec deveice was checked
                            serialPort1.BaudRate = 9600;
                            serialPort1.Open();
                            serialPort1.DiscardInBuffer();
                            serialPort1.Write(" \r");
                            System.Threading.Thread.Sleep(200);
                            serialPort1.Write(" \r");
                            System.Threading.Thread.Sleep(200);
                            serialPort1.Write("REV\r");
                            System.Threading.Thread.Sleep(200);
                            if (serialPort1.BytesToRead == 0)
                                toolStripStatusLabel1.Text = "RS-232 Timed out - Unplugged?";
                            else
                                toolStripStatusLabel1.Text = "RS-232 Error - Baudrate Set Wrong?";
                            serialPort1.Close();
                            serialPort1.BaudRate = backup_serial_baudrate;
                        }
                        catch (Exception) { serialPort1.BaudRate = backup_serial_baudrate; toolStripStatusLabel1.Text = "RS-232 Communication Error"; }
                    }
                    catch (System.UnauthorizedAccessException)
                    {
                        toolStripStatusLabel1.Text = "RS-232 Error - Port In Use";
                    }
                    catch (System.Exception)
                    {
                        toolStripStatusLabel1.Text = "RS-232 Communication Error";
                    }
                    finally { try { if (this.serialPort1.IsOpen) this.serialPort1.Close(); } catch (Exception) { } }//just to make sure in edge cases
                    if (this.serialPort1.IsOpen) this.serialPort1.Close();
                }
                else
                {
                    toolStripStatusLabel1.Text = "Choose an Interface";
                }
            }//end else regular 720/730/703 read
            //choose final status///
            if (doneread)//then, done reading, tidy up
            {
                toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                toolStripStatusLabel1.Text = "Transfer Complete";
            }
            // The pause lets trailing bytes arrive before the timers resume polling.
            Thread.Sleep(500);//just enough to let the last data come through
            timer1.Enabled = true; //re-enable auto read timer1
            onair_timer.Enabled = true;
            Send_button.Enabled = true;
            Read_button.Enabled = true;
            // timer2 is started only when TA is checked, so the RD=0x1A replies do not flood the
            // link during the read.
            if (TA.Checked) timer2.Enabled = true;//turned off to avoid RD=0x1A response spam
            RW_port.Text = old_RW_port_text;
        }//end Read_Click()
    }    
}
