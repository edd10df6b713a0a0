/*
 * Drives the main form's Tools dialogs from start to finish. Open runs a dialog's menu handler
 * while Ui's timer fills or reads its fields and closes it. Write (Send_Click) and Read
 * (Read_Click) carry the values to the encoder and back, and each expects the status "Transfer
 * Complete". Links switch between USB, TCP, UDP and serial to the rds_device process that
 * App.Device starts. Values that must be refused are entered after a good Write, then the dialog
 * is read again to show the old ones stayed. Errors lets through only the read-on-start question.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
    /// <summary>
    /// The Tools menu: the terminal, the TCP password, the 730's UECP, RT+, ODA, DynDNS,
    /// scheduler and daylight-saving settings, and the debug column.
    /// </summary>
    public class ToolsTests
    {
        [Fact]
        public void TerminalCommandsReachTheEncoderOnEveryLink()
        {
            Ui.Run(() =>
            {
                // Disposing sends SIGTERM so rds_device removes its serial link even when an
                // assertion throws.
                using (Device dev = App.Device())
                {
                    // StartUsb clicks the 730 USB item and waits until the status line names the
                    // 730.
                    USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                    // What the terminal shows is checked after it is closed, so that a failed
                    // check cannot leave it open.
                    string[] shown = null;
                    Open<Terminal>(form, "terminalToolStripMenuItem1_Click", t =>
                    {
                        // The first reply is taken before the link changes, so it comes from the
                        // link the terminal opened on, asserted below to be USB.
                        string link = t.comboBox1.Text, usb = Type(t, "REV");
                        // Index 2 is used with the address and TCP port typed next; index 3 later
                        // reuses that address with the UDP port.
                        t.comboBox1.SelectedIndex = 2;
                        t.textBox1.Text = "127.0.0.1";
                        t.textBox2.Text = dev.Tcp;
                        string tcp = Type(t, "??");
                        t.comboBox1.SelectedIndex = 3;
                        t.textBox2.Text = dev.Udp;
                        // The last Type is evaluated while building the array, after the switch to
                        // index 3 and the UDP port.
                        shown = new[] { link, usb, tcp, Type(t, "REV") };
                        // Setting DialogResult closes the modal terminal, so the menu handler
                        // returns and Open can rethrow a failure.
                        t.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal("USB", shown[0]);
                    Assert.Contains("REV=3.10", shown[1]);
                    Assert.Contains("RDS LEVEL=", shown[2]);
                    Assert.Contains("REV=3.10", shown[3]);

                    // Selects the device's serial path at 9600 and asserts the RS-232 730 item is
                    // checked.
                    Serial730(form, dev);
                    Open<Terminal>(form, "terminalToolStripMenuItem1_Click", t =>
                    {
                        // The reopened terminal shows RS-232, so its link follows the main form's
                        // current one.
                        shown = new[] { t.comboBox1.Text, Type(t, "REV") };
                        t.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal("RS-232", shown[0]);
                    Assert.Contains("REV=3.10", shown[1]);
                    Assert.Empty(Errors());
                }
            });
        }

        [Fact]
        public void TcpPasswordIsSentOnceAndAskedOnTheNextConnection()
        {
            Ui.Run(() =>
            {
                using (Device dev = App.Device())
                {
                    // Starts with a cleared store and moves the form to TCP on the device's port.
                    USBdemo form = Tcp730(dev);
                    Open<Password>(form, "passwordsToolStripMenuItem_Click", p =>
                    {
                        p.password_field.Text = "secret";
                        p.DialogResult = DialogResult.OK;
                    });
                    // This first Write after the password is set carries it, which the count below
                    // depends on.
                    Write(form);

                    // The next connection is asked for it, and the program asks the user.
                    bool asked = false;
                    // Queued before Read so Ui's timer fills the Password dialog that the program
                    // opens during the read.
                    Ui.On<Password>(p =>
                    {
                        asked = true;
                        p.password_field.Text = "secret";
                        p.DialogResult = DialogResult.OK;
                    });
                    Read(form);
                    Assert.True(asked);

                    // A later WRITE logs in with it and does not send it again.
                    Write(form);
                    // Count steps one character at a time, so it finds every occurrence. Exactly
                    // one across both Writes and the Read shows the password went out once.
                    Assert.Equal(1, Count(Reach.Text(form, "Debug_textbox"), "NETPASS=secret"));
                    Assert.Empty(Errors());
                }
            });
        }

        [Fact]
        public void UecpSettingsGoOutWithWriteComeBackWithReadAndRefuseOutOfRange()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                // All three are inside the ranges in the next comment, so this is the set that
                // Write sends and later checks expect.
                Uecp(form, DialogResult.OK, "12", "1000", "60");
                Write(form);

                // Set_data's ranges: 0..15, 0..1023, 0..63; not a number; Cancel.
                Uecp(form, DialogResult.OK, "16", "1024", "64");
                Uecp(form, DialogResult.OK, "x", "-1", "");
                Uecp(form, DialogResult.Cancel, "1", "2", "3");
                // This overload reopens the dialog, copies the three texts and cancels, so nothing
                // is changed by looking.
                Assert.Equal(new[] { "12", "1000", "60" }, Uecp(form));

                // Overwritten with zeros so only Read can bring back the written set.
                Uecp(form, DialogResult.OK, "0", "0", "0");
                Read(form);
                Assert.Equal(new[] { "12", "1000", "60" }, Uecp(form));
                Assert.Empty(Errors());
            });
        }

        [Fact]
        public void RtPlusAndDefaultsGoOutWithWriteComeBackWithReadAndRefuseOutOfRange()
        {
            // Order follows RtpFields: six RTP, six RTPDEFAULT, two RTPCFG, RTPRUN, RTPTOG,
            // DPSDEFAULT, DPSTIMER, RTDEFAULT, RTTIMER.
            string[] written = { "01", "02", "03", "04", "05", "06", "11", "12", "13", "14", "15", "16", "B", "1234", "2", "3", "Default DPS", "30", "Default RT", "40" };
            Ui.Run(() =>
            {
                USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                Rtp(form, written);
                Write(form);

                // Each refused as Set_data refuses it; the old value stays.
                Rtp(form, new[] { "01", "02", "03", "100", "05", "06", "11", "12", "13", "14", "15", "-1", "10", "1234", "3", "4", new string('D', 129), "256", new string('R', 65), "x" });
                // Here: non-numbers, a letter G where B was written, and five digits where four
                // were.
                Rtp(form, new[] { "01", "02", "03", "04", "05", "xx", "11", "12", "13", "14", "15", "16", "G", "12345", "x", "x", "Default DPS", "x", "Default RT", "256" });
                Assert.Equal(written, Rtp(form));

                // Every field gets a different value, so only Read can restore written.
                Rtp(form, new[] { "00", "00", "00", "00", "00", "00", "00", "00", "00", "00", "00", "00", "A", "0000", "1", "1", "", "0", "", "0" });
                Read(form);
                Assert.Equal(written, Rtp(form));
                Assert.Empty(Errors());
            });
        }

        [Fact]
        public void OdaAutoRepeatGoesOutWithWriteComesBackWithReadAndRefusesBadFormat()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                // The first value's lowercase hex is shown in uppercase afterwards, as the asserts
                // below expect.
                Oda(form, "123,4,0123456789ab", "999,9,ABCDEF012345");
                Write(form);

                // Not ddd,n,hhhhhhhhhhhh: n of 0, a letter in ddd, a non-hex digit, too short.
                Oda(form, "123,0,0123456789AB", "12A,4,0123456789AB");
                Oda(form, "123,4,0123456789AG", "123,4,0123");
                Assert.Equal(new[] { "123,4,0123456789AB", "999,9,ABCDEF012345" }, Oda(form));

                // Both entries are overwritten so that Read alone must bring the written pair
                // back.
                Oda(form, "000,1,000000000000", "000,1,000000000000");
                Read(form);
                Assert.Equal(new[] { "123,4,0123456789AB", "999,9,ABCDEF012345" }, Oda(form));
                Assert.Empty(Errors());
            });
        }

        [Fact]
        public void DynDnsGoesOutWithWriteAndComesBackWithRead()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                // Mode index 2 with a host and a user.
                DynDns(form, 2, "station.example.org", "studio");
                Write(form);
                // Cleared so the values below can only come from Read.
                DynDns(form, 0, "", "");
                Read(form);
                Assert.Equal(new object[] { 2, "station.example.org", "studio" }, DynDns(form));

                // A settings text with no mode, or one below '0', keeps the mode and the rest.
                Reach.Call(form, "Set_data", "DynDNS=\r\nDynDNSHost=other.example.org\r\nDynDNS=/\r\n");
                // Only the DynDNSHost line changes anything: the host is replaced, and the mode
                // and user stay.
                Assert.Equal(new object[] { 2, "other.example.org", "studio" }, DynDns(form));
                Assert.Empty(Errors());
            });
        }

        [Fact]
        public void SchedulerEventsAreSavedSentAndReadBackOnUsbTcpUdpAndSerial()
        {
            Ui.Run(() =>
            {
                // Removes a file from an earlier run, so the file checked is the one this dialog
                // writes.
                File.Delete("schedule.csv");
                try
                {
                    USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                    Open<Scheduler>(form, "schedulerToolStripMenuItem_Click", s =>
                    {
                        DataGridView grid = s.dataGridView1;
                        // Armed before the click: the add dialog opens modally inside the click,
                        // while Ui's timer is still running this Scheduler fill.
                        Nested<Scheduler_add>(a =>
                        {
                            a.dateTimePicker1.Value = new DateTime(2000, 1, 1, 7, 30, 0);
                            a.checkBox_Mon.Checked = a.checkBox_Fri.Checked = true;
                            a.DialogResult = DialogResult.OK;
                        });
                        // The click on row 0 opens the first armed add dialog.
                        Click(grid, 0, 0);
                        // A header clicked once the dialog has cleared the current cell (the grid
                        // raises CellClick with row -1 for it) opens nothing: the next dialog is
                        // for the click on row 1 below.
                        Nested<Scheduler_add>(a =>
                        {
                            a.dateTimePicker1.Value = new DateTime(2000, 1, 1, 18, 0, 5);
                            a.radioButton_Date.Checked = true;
                            a.dateTimePicker2.Value = new DateTime(2025, 12, 24);
                            a.DialogResult = DialogResult.OK;
                        });
                        Reach.Call(s, "dataGridView1_CellClick", grid, new DataGridViewCellEventArgs(0, -1));
                        // Duration "30" is saved as "030". The text in column 4 keeps its comma.
                        Type(grid, 1, 0, "30");
                        Type(grid, 4, 0, "Morning, news");
                        // The click on row 1 opens the second dialog. Its date choice gives 12/24
                        // and an empty weekday mask.
                        Click(grid, 2, 1);
                        Type(grid, 1, 1, "5");
                        Type(grid, 4, 1, "Eve");
                        s.Schedule_include.Checked = true;
                        Reach.Get<Button>(s, "button_OK").PerformClick();
                    });
                    // Each line ends in a comma. Weekday rows have date 00/00, with M and F in the
                    // places of the ticked days; dated rows have no letters. Text with a comma is
                    // written unquoted.
                    string saved = "Time,Duration,Date,Weekday,Text,\n07:30:00,030,00/00,-M---F-,Morning, news,\n18:00:05,005,12/24,-------,Eve,\n";
                    Assert.Equal(saved, Csv("schedule.csv"));

                    // The file is deleted after Write, so Read must rebuild it from the encoder's
                    // reply.
                    Write(form);
                    File.Delete("schedule.csv");
                    Read(form);
                    Assert.Equal(saved, Csv("schedule.csv"));

                    using (Device dev = App.Device())
                    {
                        // Puts a single Noon event into the device over a separate TCP client.
                        // Each of the three links below must then read back exactly that row.
                        Tell(dev, "SCHEDULE0=0\rSCHEDULE1=12:00:00,010,00/00,S-----S,Noon\rSCHEDULE=1\r");
                        saved = "Time,Duration,Date,Weekday,Text,\n12:00:00,010,00/00,S-----S,Noon,\n";
                        ToTcp(form, dev);
                        Read(form);
                        Assert.Equal(saved, Csv("schedule.csv"));
                        File.Delete("schedule.csv");
                        // Puts the device's UDP port in PORT3; the menu click then selects the UDP
                        // link.
                        Reach.Get<TextBox>(form, "PORT3").Text = dev.Udp;
                        Reach.Call(form, "port3UDPToolStripMenuItem_Click");
                        Read(form);
                        Assert.Equal(saved, Csv("schedule.csv"));
                        File.Delete("schedule.csv");
                        Serial730(form, dev);
                        Read(form);
                        Assert.Equal(saved, Csv("schedule.csv"));
                    }
                    Assert.Empty(Errors());
                }
                finally
                {
                    File.Delete("schedule.csv");
                }
            });
        }

        [Fact]
        public void DaylightSavingRowsAreSentByWriteAndReadBackOverSerial()
        {
            Ui.Run(() =>
            {
                File.Delete("DST.csv");
                try
                {
                    using (Device dev = App.Device())
                    {
                        USBdemo form = App.Start();
                        Serial730(form, dev);
                        // Start and end dates are typed as mm/dd/yy in columns 1 and 2 of two
                        // rows.
                        Open<DST>(form, "daylightSavingToolStripMenuItem_Click", d =>
                        {
                            Type(d.dataGridView1, 1, 0, "03/09/25");
                            Type(d.dataGridView1, 2, 0, "11/02/25");
                            Type(d.dataGridView1, 1, 1, "03/08/26");
                            Type(d.dataGridView1, 2, 1, "11/01/26");
                            d.Include.Checked = true;
                            Reach.Get<Button>(d, "OK").PerformClick();
                        });
                        // The header line and each row end in a comma.
                        string saved = "Start,End,\n03/09/25,11/02/25,\n03/08/26,11/01/26,\n";
                        Assert.Equal(saved, Csv("DST.csv"));

                        Write(form);
                        File.Delete("DST.csv");
                        Read(form);
                        Assert.Equal(saved, Csv("DST.csv"));
                        // Asks the device directly over TCP. Its reply holding the second row
                        // shows Write reached the device, not only the file.
                        Assert.Contains("DST=03/08/26,11/01/26", Ask(dev, "DST?"));
                        Assert.Empty(Errors());
                    }
                }
                finally
                {
                    File.Delete("DST.csv");
                }
            });
        }

        [Fact]
        public void DebugUnlockShowsTheDebugColumnWithTheTraffic()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.StartUsb("uSBToolStripMenuItem730_Click", 730);
                ToolStripMenuItem debug = Reach.Get<ToolStripMenuItem>(form, "debugToolStripMenuItem");
                TextBox box = Reach.Get<TextBox>(form, "Debug_textbox");
                // The Debug item is hidden until the unlock below.
                Assert.False(debug.Available);
                // The answer double-clicks the About title, then closes the box. This step, the
                // PORT2 label click and the TA toggle come before the assert that the item is
                // available.
                Ui.On<AboutBox>(a =>
                {
                    Reach.Call(a, "title_label_DoubleClick");
                    a.DialogResult = DialogResult.OK;
                });
                Reach.Call(form, "AboutToolStripMenuItem_Click");
                Reach.Call(form, "PORT2_label_Click");
                // TA can be clicked once TP is on.
                Reach.Get<CheckBox>(form, "TP").Checked = true;
                CheckBox ta = Reach.Get<CheckBox>(form, "TA");
                Assert.True(ta.Enabled);
                ta.Checked = !ta.Checked;
                Assert.True(debug.Available, "menu");

                // The box lies past the client width until the item is checked, then within it.
                Assert.True(box.Right > form.ClientSize.Width);
                debug.PerformClick();
                Assert.True(debug.Checked);
                Assert.True(box.Right <= form.ClientSize.Width, box.Right + " > " + form.ClientSize.Width);

                Write(form);
                Assert.Contains("PI=", box.Text);
                Read(form);
                Assert.Contains("RDS LEVEL=", box.Text);
                // The debug button empties the traffic shown.
                Reach.Get<Button>(form, "debug_button").PerformClick();
                Assert.Equal("", box.Text);

                debug.PerformClick();
                Assert.True(box.Right > form.ClientSize.Width);
                Assert.Empty(Errors());
            });
        }

        [Fact]
        public void CsvReadersAndWritersCopeWithNoFileAndRepliesWithoutRows()
        {
            Ui.Run(() =>
            {
                File.Delete("schedule.csv");
                File.Delete("DST.csv");
                try
                {
                    USBdemo form = App.Start();
                    // No file: nothing to send.
                    Assert.Null(Reach.Call(form, "Schedule_Read_from_CSV", 1));
                    Assert.Null(Reach.Call(form, "DST_Read_from_CSV", 1));

                    // A reply without rows leaves the file alone (here: none is made).
                    Reach.Call(form, "Schedule_Write_to_CSV", "SCHEDULE=0\r\n");
                    Reach.Call(form, "DST_Write_to_CSV", "");
                    Assert.False(File.Exists("schedule.csv"));
                    Assert.False(File.Exists("DST.csv"));

                    // Rows: the text may hold commas; the DST table keeps at most 10 rows.
                    Reach.Call(form, "Schedule_Write_to_CSV", "SCHEDULE1=07:30:00,030,00/00,-M---F-,News, weather\r\nSCHEDULE=1\r\n");
                    StringBuilder reply = new StringBuilder();
                    // Twelve rows, with days 10 to 21. Row 10 reads back day 19 and row 11 reads
                    // null, so only the first ten are kept.
                    for (int i = 10; i < 22; i++) reply.Append("DST=03/" + i + "/25,11/" + i + "/25\r\n");
                    Reach.Call(form, "DST_Write_to_CSV", reply.ToString());
                    // The row comes back as one line ending in "\r", with the comma inside its
                    // text kept.
                    Assert.Equal("SCHEDULE1=07:30:00,030,00/00,-M---F-,News, weather\r", Reach.Call(form, "Schedule_Read_from_CSV", 1));
                    // Null, because the reply held only one row.
                    Assert.Null(Reach.Call(form, "Schedule_Read_from_CSV", 2));
                    Assert.Equal("DST=03/19/25,11/19/25\r", Reach.Call(form, "DST_Read_from_CSV", 10));
                    Assert.Null(Reach.Call(form, "DST_Read_from_CSV", 11));

                    // ...and a later reply without rows leaves them alone.
                    Reach.Call(form, "Schedule_Write_to_CSV", "SCHEDULE=0\r\n");
                    Reach.Call(form, "DST_Write_to_CSV", "\r\n");
                    Assert.NotNull(Reach.Call(form, "Schedule_Read_from_CSV", 1));
                    Assert.NotNull(Reach.Call(form, "DST_Read_from_CSV", 1));
                }
                finally
                {
                    File.Delete("schedule.csv");
                    File.Delete("DST.csv");
                }
            });
        }

        // ---- helpers ----

        /// <summary>Opens a dialog through its menu handler; fill sets its fields and DialogResult.</summary>
        static void Open<T>(USBdemo form, string handler, Action<T> fill) where T : Form
        {
            // Set by the answer, so a handler that never shows the dialog fails below instead of
            // passing.
            bool shown = false;
            Exception error = null;
            Ui.On<T>(d =>
            {
                shown = true;
                // A failure inside the dialog closes it and is raised once it is closed.
                try { fill(d); }
                catch (Exception e) { error = e; d.DialogResult = DialogResult.Cancel; }
            });
            // Blocks in the dialog's modal loop until the fill sets DialogResult; Ui's timer runs
            // the fill meanwhile.
            Reach.Call(form, handler);
            // Rethrown after the dialog has closed, keeping the original stack trace.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            Assert.True(shown, typeof(T).Name + " was not shown");
        }

        /// <summary>
        /// Answers a dialog that opens while another dialog's answer is still running (Ui's own
        /// answering timer is busy then).
        /// </summary>
        static void Nested<T>(Action<T> fill) where T : Form
        {
            // A Forms timer ticks on the UI thread, so it also runs inside the modal loop of the
            // dialog opened from the outer answer.
            Timer t = new Timer();
            DateTime end = DateTime.Now.AddSeconds(10);
            t.Interval = 50;
            t.Tick += (s, e) =>
            {
                // Gives up after ten seconds and disposes itself, so it cannot answer a later
                // dialog of type T.
                if (DateTime.Now > end) { t.Dispose(); return; }
                foreach (Form f in Application.OpenForms)
                {
                    if (f is T && f.Visible && f.Modal && f.DialogResult == DialogResult.None)
                    {
                        // Disposed before the fill, so ticks during the fill's own modal loops
                        // cannot answer a second dialog.
                        t.Dispose();
                        fill((T)f);
                        return;
                    }
                }
            };
            t.Start();
        }

        /// <summary>Clicks a cell with the mouse, as the grid gets it.</summary>
        static void Click(DataGridView grid, int col, int row)
        {
            // Aims at the cell's centre. The protected handlers are invoked directly, skipping the
            // message queue, in the order a real click arrives.
            System.Drawing.Rectangle r = grid.GetCellDisplayRectangle(col, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(Control).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { e });
        }

        static void Type(DataGridView grid, int col, int row, string text)
        {
            // Makes the cell current before setting its value, as a user edit would.
            grid.CurrentCell = grid[col, row];
            grid[col, row].Value = text;
        }

        /// <summary>Types a line in the terminal and returns what it shows in reply.</summary>
        static string Type(Terminal t, string line)
        {
            // Only text after this length is returned, so earlier traffic is left out.
            int start = t.receive_textBox.Text.Length;
            t.send_textBox.Text = line;
            t.Send_button.PerformClick();
            // Waits up to five seconds for more than the echoed line plus its line end, ending in
            // "\n". For "REV" typed into an empty box, that means more than five characters. On
            // timeout it returns whatever came.
            Ui.Until(() => t.receive_textBox.Text.Length > start + line.Length + 2 && t.receive_textBox.Text.EndsWith("\n"), 5000);
            return t.receive_textBox.Text.Substring(start);
        }

        static USBdemo Tcp730(Device dev)
        {
            USBdemo form = App.Start();
            ToTcp(form, dev);
            return form;
        }

        static void ToTcp(USBdemo form, Device dev)
        {
            Reach.Get<TextBox>(form, "IP_readwrite").Text = "127.0.0.1";
            Reach.Get<TextBox>(form, "PORT1").Text = dev.Tcp;
            Reach.Call(form, "port1TCPToolStripMenuItem_Click");
        }

        static void Serial730(USBdemo form, Device dev)
        {
            Open<Form2>(form, "rS232ToolStripMenuItem730_Click", f =>
            {
                f.comboBox1.SelectedItem = dev.Serial;
                f.comboBox2.SelectedItem = "9600";
                f.DialogResult = DialogResult.OK;
            });
            Assert.True(Reach.Get<ToolStripMenuItem>(form, "rS232ToolStripMenuItem730").Checked);
        }

        static void Write(USBdemo form)
        {
            // Waits until the busy flag clears, so the Send does not overlap a transfer still
            // running.
            Ui.Until(() => !Reach.Get<bool>(form, "busy"));
            Reach.Call(form, "Send_Click");
            // Checked as soon as the handler returns, so the whole transfer must finish inside
            // Send_Click.
            Assert.Equal("Transfer Complete", App.Status(form));
        }

        static void Read(USBdemo form)
        {
            Ui.Until(() => !Reach.Get<bool>(form, "busy"));
            Reach.Call(form, "Read_Click");
            Assert.Equal("Transfer Complete", App.Status(form));
        }

        /// <summary>
        /// This overload sets the three texts and closes with the given answer; the one below only
        /// reads them.
        /// </summary>
        static void Uecp(USBdemo form, DialogResult answer, string data, string site, string encoder)
        {
            Open<UECP>(form, "uECPToolStripMenuItem_Click", d =>
            {
                d.UECPdata.Text = data;
                d.UECP_Site_Address.Text = site;
                d.UECP_Encoder_Address.Text = encoder;
                d.DialogResult = answer;
            });
        }

        static string[] Uecp(USBdemo form)
        {
            string[] shown = null;
            Open<UECP>(form, "uECPToolStripMenuItem_Click", d =>
            {
                shown = new[] { d.UECPdata.Text, d.UECP_Site_Address.Text, d.UECP_Encoder_Address.Text };
                d.DialogResult = DialogResult.Cancel;
            });
            return shown;
        }

        /// <summary>
        /// Same order as the twenty-value arrays passed to Rtp.
        /// </summary>
        static TextBox[] RtpFields(RTP d)
        {
            return new[] { d.RTP0, d.RTP1, d.RTP2, d.RTP3, d.RTP4, d.RTP5, d.RTPDEFAULT0, d.RTPDEFAULT1, d.RTPDEFAULT2, d.RTPDEFAULT3, d.RTPDEFAULT4, d.RTPDEFAULT5, d.RTPCFG0, d.RTPCFG1, d.RTPRUN, d.RTPTOG, d.DPSDEFAULT, d.DPSTIMER, d.RTDEFAULT, d.RTTIMER };
        }

        static void Rtp(USBdemo form, string[] values)
        {
            Open<RTP>(form, "rTToolStripMenuItem_Click", d =>
            {
                TextBox[] fields = RtpFields(d);
                // values must hold at least as many texts as there are fields.
                for (int i = 0; i < fields.Length; i++) fields[i].Text = values[i];
                d.DialogResult = DialogResult.OK;
            });
        }

        static string[] Rtp(USBdemo form)
        {
            string[] shown = null;
            Open<RTP>(form, "rTToolStripMenuItem_Click", d =>
            {
                shown = Array.ConvertAll(RtpFields(d), f => f.Text);
                d.DialogResult = DialogResult.Cancel;
            });
            return shown;
        }

        static void Oda(USBdemo form, string oda1, string oda2)
        {
            Open<ODA>(form, "oDAToolStripMenuItem_Click", d =>
            {
                d.ODA1.Text = oda1;
                d.ODA2.Text = oda2;
                d.DialogResult = DialogResult.OK;
            });
        }

        static string[] Oda(USBdemo form)
        {
            string[] shown = null;
            Open<ODA>(form, "oDAToolStripMenuItem_Click", d =>
            {
                shown = new[] { d.ODA1.Text, d.ODA2.Text };
                d.DialogResult = DialogResult.Cancel;
            });
            return shown;
        }

        static void DynDns(USBdemo form, int mode, string host, string user)
        {
            Open<DynDNS>(form, "dynDNSToolStripMenuItem_Click", d =>
            {
                d.DynDNS_mode.SelectedIndex = mode;
                d.DynDNS_Host.Text = host;
                d.DynDNS_User.Text = user;
                d.DialogResult = DialogResult.OK;
            });
        }

        static object[] DynDns(USBdemo form)
        {
            object[] shown = null;
            Open<DynDNS>(form, "dynDNSToolStripMenuItem_Click", d =>
            {
                shown = new object[] { d.DynDNS_mode.SelectedIndex, d.DynDNS_Host.Text, d.DynDNS_User.Text };
                d.DialogResult = DialogResult.Cancel;
            });
            return shown;
        }

        /// <summary>The messages shown, less the read-on-start question (answered No).</summary>
        static System.Collections.Generic.List<string> Errors()
        {
            // Kept only when the text does not start with the read-on-start question.
            return Ui.Messages.FindAll(m => !m.StartsWith("Would you like READ"));
        }

        /// <summary>A CSV file with its line ends as "\n".</summary>
        static string Csv(string name)
        {
            // Line ends are unified, so the expected strings compare the same whatever ends the
            // writer used.
            return File.ReadAllText(name).Replace("\r\n", "\n");
        }

        static int Count(string text, string part)
        {
            int n = 0;
            for (int i = text.IndexOf(part); i >= 0; i = text.IndexOf(part, i + 1)) n++;
            return n;
        }

        /// <summary>Sends lines to the network stand-in over TCP, as another client would.</summary>
        static void Tell(Device dev, string lines)
        {
            Ask(dev, lines);
        }

        /// <summary>Sends lines over TCP and returns what the stand-in answers.</summary>
        static string Ask(Device dev, string lines)
        {
            // A new TCP connection for each call; "\r" is appended to the last line.
            using (TcpClient c = new TcpClient("127.0.0.1", int.Parse(dev.Tcp)))
            {
                NetworkStream s = c.GetStream();
                byte[] data = Encoding.ASCII.GetBytes(lines + "\r");
                s.Write(data, 0, data.Length);
                string reply = "";
                byte[] buffer = new byte[4096];
                // Always reads for the full 500 ms, since the reply has no end marker.
                DateTime end = DateTime.Now.AddMilliseconds(500);
                while (DateTime.Now < end)
                {
                    // DataAvailable is checked first so that Read cannot block past the deadline.
                    if (s.DataAvailable) reply += Encoding.ASCII.GetString(buffer, 0, s.Read(buffer, 0, buffer.Length));
                    else System.Threading.Thread.Sleep(20);
                }
                return reply;
            }
        }
    }
}
