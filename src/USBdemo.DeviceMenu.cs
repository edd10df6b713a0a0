/*
 * Switches the main form between the 703, 720 and 730 device layouts and their USB, RS232 and
 * Ethernet (TCP port 1 or UDP port 3) transports, and checks the port number boxes. Set_720_menus
 * and Set_730_menus set control visibility and menu states and clear every transport check. The
 * USB and Ethernet handlers then check their own item, save a Device code in UserAppDataRegistry
 * and call timer1_Tick. The RS232 handlers snapshot all checks and run doRS232_form2, which opens
 * Form2 with timer1 stopped and serialPort1 closed; on a false result they rebuild the earlier
 * layout and restore the snapshot. The RW_port and PORT1/2/3 handlers filter keys, keep the port
 * field in step with RW_port, and fall back to default ports.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplication3
{
    public partial class USBdemo : System.Windows.Forms.Form
    {
        /// <summary>
        /// Selects the 703 layout: hides the PS, DRTS, TA/TP/TATIME, delay, PTYN, echo and IP
        /// fields, disables most menus and clears every other device and transport check. Unlike
        /// the 720 and 730 paths, it does not set force_draw or call timer1_Tick. The RS232
        /// handlers also call it to restore a 703 layout after a failed dialog.
        /// </summary>
        private void Device703ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            delay_label.Visible = false;
            delay_textbox.Visible = false;
            PTYN.Visible = false;
            PTYN_label.Visible = false;
            updateFirmwareToolStripMenuItem.Enabled = false;
            rTToolStripMenuItem.Enabled = false;

            // Here the DPS label reads "PS" while the separate PS box and its label are hidden;
            // Set_720_menus and Set_730_menus set it back to "DPS".
            this.DPS_label.Text = "PS";
            this.PS.Visible = false;
            this.PS_label.Visible = false;

            this.DRTS.Visible = false;
            this.DRTS_label.Visible = false;

            this.TA.Visible = false;
            this.TP.Visible = false;
            this.TATIME.Visible = false;
            this.TATIME_label.Visible = false;
            this.TATIME_s_label.Visible = false;

            terminalToolStripMenuItem1.Enabled = false;
            headerToolStripMenuItem.Enabled = false;
            schedulerToolStripMenuItem.Enabled = false;
            oDAToolStripMenuItem.Enabled = false;

            // Read before the item is checked below, so change_size is true only when arriving
            // from another device; clicking 703 while it is already checked gives false.
            change_size = !Device703ToolStripMenuItem.Checked;

            this.Send_button.Enabled = false;
            this.Read_button.Enabled = false;
            this.Device703ToolStripMenuItem.Checked = true;
            this.manualToolStripMenuItem.Text = "Manual (703)";
            this.uECPToolStripMenuItem.Enabled = false;
            Device720ToolStripMenuItem.Checked = false;
            uSBToolStripMenuItem720.Checked = false;
            rS232ToolStripMenuItem720.Checked = false;
            Device730ToolStripMenuItem.Checked = false;
            uSBToolStripMenuItem730.Checked = false;
            rS232ToolStripMenuItem730.Checked = false;
            ethernetToolStripMenuItem730.Checked = false;
            port1TCPToolStripMenuItem.Checked = false;
            port3UDPToolStripMenuItem.Checked = false;
            this.dynDNSToolStripMenuItem.Enabled = false;
            this.daylightSavingToolStripMenuItem.Enabled = false;
            this.passwordsToolStripMenuItem.Enabled = false;

            _730only_label.Visible = false;
            ECHO_comboBox.Visible = false;
            ECHO_label.Visible = false;
            IP_readwrite.Visible = false;
            IP_readwrite_label.Visible = false;
            RW_port.Visible = false;
            // label2 follows RW_port's visibility here and in every other layout in this file.
            label2.Visible = RW_port.Visible;

            DPSS_SelectedIndexChanged(null,null);

            // Code 7 marks the 703 in the saved Device value; the full list of codes is beside the
            // RS232 save in doRS232_form2.
            Application.UserAppDataRegistry.SetValue("Device", 7);
            Set_DPSS();
            Set_ToolTip();
            Set_Parse();
        }

        /// <summary>
        /// Builds the 720 layout shared by the USB and RS232 paths: shows PS, DRTS, TA/TP/TATIME
        /// and echo, and enables the terminal and header menus. It leaves both 720 transport items
        /// unchecked, so the caller checks the one it wants. Send and Read stay off, and no device
        /// code is saved here.
        /// </summary>
        private void Set_720_menus()
        {
            delay_label.Visible = false;
            delay_textbox.Visible = false;
            PTYN.Visible = false;
            PTYN_label.Visible = false;
            updateFirmwareToolStripMenuItem.Enabled = false;
            rTToolStripMenuItem.Enabled = false;

            this.DPS_label.Text = "DPS";
            this.PS.Visible = true;
            this.PS_label.Visible = true;

            this.DRTS.Visible = true;
            this.DRTS_label.Visible = true;

            this.TA.Visible = true;
            this.TP.Visible = true;

            this.TATIME.Visible = true;
            this.TATIME_label.Visible = true;
            this.TATIME_s_label.Visible = true;

            terminalToolStripMenuItem1.Enabled = true;
            headerToolStripMenuItem.Enabled = true;
            // Read before uSBToolStripMenuItem720 is cleared further down. A USB click while
            // already on 720 USB gives change_size false; any other starting point, including 720
            // RS232, gives true.
            change_size = !uSBToolStripMenuItem720.Checked;
            schedulerToolStripMenuItem.Enabled = false;
            oDAToolStripMenuItem.Enabled = false;

            ECHO_comboBox.Visible = true;
            ECHO_label.Visible = true;

            this.Send_button.Enabled = false;
            this.Read_button.Enabled = false;
            this.manualToolStripMenuItem.Text = "Manual (720)";
            Device720ToolStripMenuItem.Checked = true;
            this.uECPToolStripMenuItem.Enabled = false;

            Device703ToolStripMenuItem.Checked = false;
            Device730ToolStripMenuItem.Checked = false;
            uSBToolStripMenuItem730.Checked = false;
            rS232ToolStripMenuItem730.Checked = false;
            ethernetToolStripMenuItem730.Checked = false;
            port1TCPToolStripMenuItem.Checked = false;
            port3UDPToolStripMenuItem.Checked = false;
            this.dynDNSToolStripMenuItem.Enabled = false;
            this.daylightSavingToolStripMenuItem.Enabled = false;
            this.passwordsToolStripMenuItem.Enabled = false;

            IP_readwrite.Visible = false;
            IP_readwrite_label.Visible = false;
            RW_port.Visible = false;
            label2.Visible = RW_port.Visible;

            // Both 720 transports are cleared at the end. The USB handler checks its item
            // afterwards, and the RS232 path checks its item only when the serial dialog applies a
            // port and baud.
            uSBToolStripMenuItem720.Checked = false;
            rS232ToolStripMenuItem720.Checked = false;
            _730only_label.Visible = false;

            DPSS_SelectedIndexChanged(null, null);
            Set_DPSS();
            force_draw = true;
            Set_ToolTip();
            Set_Parse();
        }

        /// <summary>
        /// Saves code 0 and calls timer1_Tick directly. DPSS_SelectedIndexChanged then runs a
        /// second time, now with the USB item checked; inside Set_720_menus it ran while no
        /// transport was checked.
        /// </summary>
        private void uSBToolStripMenuItem720_Click(object sender, EventArgs e)
        {
            Set_720_menus();
            uSBToolStripMenuItem720.Checked = true;
            Application.UserAppDataRegistry.SetValue("Device", 0);
            timer1_Tick(null, null);
            DPSS_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Builds the 730 layout shared by USB, RS232 and Ethernet: shows delay, PTYN, DRTS,
        /// TA/TP/TATIME and echo, hides PS, and enables the RT, scheduler, ODA, UECP, DynDNS,
        /// daylight saving and password menus. Every transport check is cleared. Firmware update,
        /// Send, Read and the IP fields stay off; only the TCP and UDP handlers turn them on.
        /// </summary>
        private void Set_730_menus()
        {
            delay_label.Visible = true;
            delay_textbox.Visible = true;
            PTYN.Visible = true;
            PTYN_label.Visible = true;

            updateFirmwareToolStripMenuItem.Enabled = false;
            rTToolStripMenuItem.Enabled = true;
            this.DPS_label.Text = "DPS";
            this.PS.Visible = false;
            this.PS_label.Visible = false;
            this.DRTS.Visible = true;
            this.DRTS_label.Visible = true;
            this.TATIME.Visible = true;
            this.TATIME_label.Visible = true;
            this.TATIME_s_label.Visible = true;
            this.TA.Visible = true;
            this.TP.Visible = true;
            terminalToolStripMenuItem1.Enabled = true;
            headerToolStripMenuItem.Enabled = true;
            schedulerToolStripMenuItem.Enabled = true;
            oDAToolStripMenuItem.Enabled = true;
            ECHO_comboBox.Visible = true;
            ECHO_label.Visible = true;

            // RW_port starts with PORT1's text; the UDP handler later replaces it with PORT3's.
            RW_port.Text = PORT1.Text;
            // Read before Device730ToolStripMenuItem is checked below. Switching between 730
            // transports gives false; arriving from 703 or 720 gives true.
            change_size = !Device730ToolStripMenuItem.Checked;
            this.Send_button.Enabled = false;
            this.Read_button.Enabled = false;
            Device703ToolStripMenuItem.Checked = false;
            this.manualToolStripMenuItem.Text = "Manual (730)";
            Device720ToolStripMenuItem.Checked = false;
            uSBToolStripMenuItem720.Checked = false;
            rS232ToolStripMenuItem720.Checked = false;
            this.uECPToolStripMenuItem.Enabled = true;
            Device730ToolStripMenuItem.Checked = true;
            uSBToolStripMenuItem730.Checked = false;
            rS232ToolStripMenuItem730.Checked = false;
            ethernetToolStripMenuItem730.Checked = false;
            port1TCPToolStripMenuItem.Checked = false;
            port3UDPToolStripMenuItem.Checked = false;
            this.dynDNSToolStripMenuItem.Enabled = true;
            this.daylightSavingToolStripMenuItem.Enabled = true;
            this.passwordsToolStripMenuItem.Enabled = true;
            IP_readwrite.Visible = false;
            IP_readwrite_label.Visible = false;
            RW_port.Visible = false;
            label2.Visible = RW_port.Visible;
            Set_DPSS();
            force_draw = true;
            // _730only_label is shown only in this layout; the 703 and 720 paths hide it.
            _730only_label.Visible = true;
            Set_ToolTip();
            DPSS_SelectedIndexChanged(null, null);
            Set_Parse();
        }

        /// <summary>
        /// Saves code 2. Set_730_menus has already checked Device730ToolStripMenuItem, so only the
        /// USB item is new here.
        /// </summary>
        private void uSBToolStripMenuItem730_Click(object sender, EventArgs e)
        {
            Set_730_menus();
            Device730ToolStripMenuItem.Checked = true;
            uSBToolStripMenuItem730.Checked = true;
            Application.UserAppDataRegistry.SetValue("Device", 2);
            timer1_Tick(null, null);
        }

        /// <summary>
        /// TCP on port 1. On top of the 730 layout it checks Ethernet and port 1, shows the IP and
        /// RW_port fields, copies PORT1 into RW_port and enables Send, Read and firmware update. It
        /// then saves code 4 and calls timer1_Tick.
        /// </summary>
        private void port1TCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Set_730_menus();
            updateFirmwareToolStripMenuItem.Enabled = true;
            ethernetToolStripMenuItem730.Checked = true;
            port1TCPToolStripMenuItem.Checked = true;
            this.IP_readwrite.Visible = true;
            this.IP_readwrite_label.Visible = true;
            this.RW_port.Visible = true;
            this.label2.Visible = this.RW_port.Visible;
            this.RW_port.Text = this.PORT1.Text;
            this.updateFirmwareToolStripMenuItem.Enabled = true;
            this.Send_button.Enabled = true;
            this.Read_button.Enabled = true;

            Application.UserAppDataRegistry.SetValue("Device", 4);

            this.RW_port.Text = this.PORT1.Text;
            timer1_Tick(null, null);
        }

        /// <summary>
        /// Works like the TCP handler, but copies PORT3 into RW_port and saves code 6.
        /// </summary>
        private void port3UDPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Set_730_menus();
            updateFirmwareToolStripMenuItem.Enabled = true;
            ethernetToolStripMenuItem730.Checked = true;
            port3UDPToolStripMenuItem.Checked = true;
            this.IP_readwrite.Visible = true;
            this.IP_readwrite_label.Visible = true;
            this.RW_port.Visible = true;
            this.label2.Visible = this.RW_port.Visible;
            RW_port.Text = PORT3.Text;
            this.Send_button.Enabled = true;
            this.Read_button.Enabled = true;

            Application.UserAppDataRegistry.SetValue("Device", 6);
            this.RW_port.Text = this.PORT3.Text;
            timer1_Tick(null, null);
        }

        /// <summary>
        /// Snapshots every device and transport check, then shows the 720 layout while Form2 is
        /// open. On a false result it rebuilds the earlier layout and restores the checks.
        /// Device703ToolStripMenuItem is not in the restore list, because the 703 branch checks it
        /// itself.
        /// </summary>
        private void rS232ToolStripMenuItem720_Click(object sender, EventArgs e)
        {
            bool old_device_703 = Device703ToolStripMenuItem.Checked;
            bool old_uSBToolStripMenuItem720 = uSBToolStripMenuItem720.Checked;
            bool old_rS232ToolStripMenuItem720 = rS232ToolStripMenuItem720.Checked;
            bool old_Device720ToolStripMenuItem = Device720ToolStripMenuItem.Checked;
            bool old_uSBToolStripMenuItem730 = uSBToolStripMenuItem730.Checked;
            bool old_rS232ToolStripMenuItem730 = rS232ToolStripMenuItem730.Checked;
            bool old_ethernetToolStripMenuItem730 = ethernetToolStripMenuItem730.Checked;
            bool old_port1TCPToolStripMenuItem = port1TCPToolStripMenuItem.Checked;
            bool old_port3UDPToolStripMenuItem = port3UDPToolStripMenuItem.Checked;
            bool old_Device730ToolStripMenuItem = Device730ToolStripMenuItem.Checked;
            Set_720_menus();
            Device720ToolStripMenuItem.Checked = true;
            // doRS232_form2 sets the RS232 checks and saves code 1 only when OK is pressed with
            // both a port and a baud rate chosen.
            if (!doRS232_form2(720))
            {
                // The branches test the old checks in this order: 703, then 720, then Ethernet,
                // then anything else (730 USB or RS232, or no device). Restoring 703 or an
                // Ethernet port also writes that device's code back to the saved Device value.
                if (old_device_703)
                {
                    Device703ToolStripMenuItem_Click(null, null);
                }
                else
                if (old_Device720ToolStripMenuItem)
                {
                    Set_720_menus();
                }
                else
                if (old_ethernetToolStripMenuItem730)
                {
                    // The Ethernet handlers also turn Send/Read, firmware update and the IP
                    // fields back on, which Set_730_menus leaves off.
                    if (old_port1TCPToolStripMenuItem) port1TCPToolStripMenuItem_Click(null, null);
                    else port3UDPToolStripMenuItem_Click(null, null);
                }
                else
                {
                    Set_730_menus();
                }
                // The layout calls above clear the transport checks, so they are put back from the
                // snapshot here. For example, a cancelled dialog while on 720 USB returns with
                // Device720 and its USB item checked again.
                Device720ToolStripMenuItem.Checked = old_Device720ToolStripMenuItem;
                uSBToolStripMenuItem720.Checked = old_uSBToolStripMenuItem720;
                rS232ToolStripMenuItem720.Checked = old_rS232ToolStripMenuItem720;
                Device730ToolStripMenuItem.Checked = old_Device730ToolStripMenuItem;
                uSBToolStripMenuItem730.Checked = old_uSBToolStripMenuItem730;
                rS232ToolStripMenuItem730.Checked = old_rS232ToolStripMenuItem730;
                ethernetToolStripMenuItem730.Checked = old_ethernetToolStripMenuItem730;
                port1TCPToolStripMenuItem.Checked = old_port1TCPToolStripMenuItem;
                port3UDPToolStripMenuItem.Checked = old_port3UDPToolStripMenuItem;
            }
        }

        /// <summary>
        /// Uses the same snapshot-and-restore flow as the 720 RS232 handler, with the 730 layout
        /// shown during the dialog and code 3 saved on success.
        /// </summary>
        private void rS232ToolStripMenuItem730_Click(object sender, EventArgs e)
        {
            bool old_device_703 = Device703ToolStripMenuItem.Checked;
            bool old_uSBToolStripMenuItem720 = uSBToolStripMenuItem720.Checked;
            bool old_rS232ToolStripMenuItem720 = rS232ToolStripMenuItem720.Checked;
            bool old_Device720ToolStripMenuItem = Device720ToolStripMenuItem.Checked;
            bool old_uSBToolStripMenuItem730 = uSBToolStripMenuItem730.Checked;
            bool old_rS232ToolStripMenuItem730 = rS232ToolStripMenuItem730.Checked;
            bool old_ethernetToolStripMenuItem730 = ethernetToolStripMenuItem730.Checked;
            bool old_port1TCPToolStripMenuItem = port1TCPToolStripMenuItem.Checked;
            bool old_port3UDPToolStripMenuItem = port3UDPToolStripMenuItem.Checked;
            bool old_Device730ToolStripMenuItem = Device730ToolStripMenuItem.Checked;
            Set_730_menus();
            Device730ToolStripMenuItem.Checked = true;
            if (!doRS232_form2(730))
            {
                if (old_device_703)
                {
                    Device703ToolStripMenuItem_Click(null, null);
                }
                else
                if (old_Device720ToolStripMenuItem)
                {
                    Set_720_menus();
                }
                else
                if (old_ethernetToolStripMenuItem730)
                {
                    // The Ethernet handlers also turn Send/Read, firmware update and the IP
                    // fields back on, which Set_730_menus leaves off.
                    if (old_port1TCPToolStripMenuItem) port1TCPToolStripMenuItem_Click(null, null);
                    else port3UDPToolStripMenuItem_Click(null, null);
                }
                else
                {
                    Set_730_menus();
                }
                Device720ToolStripMenuItem.Checked = old_Device720ToolStripMenuItem;
                uSBToolStripMenuItem720.Checked = old_uSBToolStripMenuItem720;
                rS232ToolStripMenuItem720.Checked = old_rS232ToolStripMenuItem720;
                Device730ToolStripMenuItem.Checked = old_Device730ToolStripMenuItem;
                uSBToolStripMenuItem730.Checked = old_uSBToolStripMenuItem730;
                rS232ToolStripMenuItem730.Checked = old_rS232ToolStripMenuItem730;
                ethernetToolStripMenuItem730.Checked = old_ethernetToolStripMenuItem730;
                port1TCPToolStripMenuItem.Checked = old_port1TCPToolStripMenuItem;
                port3UDPToolStripMenuItem.Checked = old_port3UDPToolStripMenuItem;
            }
        }

        /// <summary>
        /// Shows Form2 to choose the serial port, baud rate, encoder speed and one-way mode, with
        /// timer1 stopped and serialPort1 closed. On OK with a port and baud chosen, it applies the
        /// RS232 layout for source 720 or 730, saves the device code and port settings, and returns
        /// true. OK without both a port and a baud also returns true, applying only the speed and
        /// one-way settings. Cancel or a caught exception returns false.
        /// </summary>
        public bool doRS232_form2(int source)
        {
            bool success = false;
            Form2 f = new Form2();
            timer1.Enabled = false;
            // The dialog's Location is the main form's plus (80, 100); a main form at (200, 150)
            // puts it at (280, 250).
            f.Location = new Point(this.Location.X + 80, this.Location.Y + 100);
            try
            {
                // A failing Close is ignored and the dialog still opens.
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            catch (Exception)
            {
            }
            try
            {
                // serial_set becomes true below once a port and baud have been applied. While it
                // is false, this block does not fill the port list and does not preselect a port
                // or baud.
                if (serial_set)
                {
                    int i;
                    string[] arrayPortNames = System.IO.Ports.SerialPort.GetPortNames();
                    for (i = 0; i < arrayPortNames.Length; i++)
                    {
                        f.comboBox1.Items.Add(arrayPortNames[i]);
                        // Exact string match on the port name; if the current port is no longer
                        // listed, comboBox1 stays unselected.
                        if (arrayPortNames[i] == serialPort1.PortName)
                        {
                            f.comboBox1.SelectedIndex = i;
                        }
                    }
                    // Form2 gets a reference to the same SerialPort object.
                    f.serialPort2 = serialPort1;
                    // SPEEDInttoByte turns the current baud into a list index. An index outside
                    // comboBox2's items makes the setter throw, which lands in the catch below.
                    f.comboBox2.SelectedIndex = (SPEEDInttoByte(serialPort1.BaudRate));
                }
                f.speed_encoder = SPEED;
                // Only SPEED values below 8 are selected in comboBox3; 8 leaves it blank.
                if (SPEED < 8)
                {
                    f.comboBox3.SelectedIndex = SPEED;
                }
            }
            catch (Exception)
            {
                // Any failure clears all three selections and sets SPEED to 8, a value the check
                // above never selects.
                f.comboBox1.SelectedIndex = -1;
                f.comboBox2.SelectedIndex = -1;
                SPEED = 8;
                f.comboBox3.SelectedIndex = -1;
            }
            f.toolTip2.Active = toolTip1.Active;
            timer1.Enabled = false;
            f.Oneway_checkBox.Checked = oneway_link;
            // ShowDialog blocks until Form2 closes; only DialogResult.OK applies anything.
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.BringToFront();
                Activate();
                oneway_link = f.Oneway_checkBox.Checked;
                try
                {
                    // The port is closed again before PortName and BaudRate change below, because
                    // SerialPort throws InvalidOperationException on a PortName change while open.
                    if (serialPort1.IsOpen)
                    {
                        serialPort1.Close();
                    }

                    // Both a port and a baud rate are needed to change the device. If either is
                    // missing, the layout and saved device stay as they are, and only the speed
                    // below can change.
                    if (f.comboBox1.SelectedIndex != -1 && f.comboBox2.SelectedIndex != -1)
                    {
                        if (source == 720)
                        {
                            // The RS232 menu handlers clear this item through Set_720_menus before
                            // calling here, so on that path change_size is set to true.
                            if (!rS232ToolStripMenuItem720.Checked)
                            {
                                change_size = true;
                            }
                            Send_button.Enabled = false;
                            Read_button.Enabled = false;
                            manualToolStripMenuItem.Text = "Manual (720)";
                            uECPToolStripMenuItem.Enabled = false;
                            Device703ToolStripMenuItem.Checked = false;
                            Device720ToolStripMenuItem.Checked = true;
                            uSBToolStripMenuItem720.Checked = false;
                            rS232ToolStripMenuItem720.Checked = true;
                            Device730ToolStripMenuItem.Checked = false;
                            uSBToolStripMenuItem730.Checked = false;
                            rS232ToolStripMenuItem730.Checked = false;
                            ethernetToolStripMenuItem730.Checked = false;
                            port1TCPToolStripMenuItem.Checked = false;
                            port3UDPToolStripMenuItem.Checked = false;
                            dynDNSToolStripMenuItem.Enabled = false;
                            daylightSavingToolStripMenuItem.Enabled = false;
                            passwordsToolStripMenuItem.Enabled = false;
                            IP_readwrite.Visible = false;
                            IP_readwrite_label.Visible = false;
                            RW_port.Visible = false;
                            label2.Visible = RW_port.Visible;
                            // The saved "Device" codes used in this file are 0 = 720 USB, 1 = 720
                            // RS232, 2 = 730 USB, 3 = 730 RS232, 4 = 730 TCP port 1, 6 = 730 UDP
                            // port 3, and 7 = 703.
                            Application.UserAppDataRegistry.SetValue("Device", 1);
                            timer1_Tick(null, null);
                        }
                        else
                        if (source == 730)
                        {
                            // As on the 720 path, Set_730_menus has already cleared this item when
                            // the 730 RS232 handler calls here.
                            if (!rS232ToolStripMenuItem730.Checked)
                            {
                                change_size = true;
                            }
                            Send_button.Enabled = false;
                            Read_button.Enabled = false;
                            manualToolStripMenuItem.Text = "Manual (730)";
                            uECPToolStripMenuItem.Enabled = true;
                            Device703ToolStripMenuItem.Checked = false;
                            Device720ToolStripMenuItem.Checked = false;
                            uSBToolStripMenuItem720.Checked = false;
                            rS232ToolStripMenuItem720.Checked = false;
                            Device730ToolStripMenuItem.Checked = true;
                            uSBToolStripMenuItem730.Checked = false;
                            rS232ToolStripMenuItem730.Checked = true;
                            ethernetToolStripMenuItem730.Checked = false;
                            port1TCPToolStripMenuItem.Checked = false;
                            port3UDPToolStripMenuItem.Checked = false;
                            dynDNSToolStripMenuItem.Enabled = true;
                            daylightSavingToolStripMenuItem.Enabled = true;
                            passwordsToolStripMenuItem.Enabled = true;
                            IP_readwrite.Visible = false;
                            IP_readwrite_label.Visible = false;
                            RW_port.Visible = false;
                            label2.Visible = RW_port.Visible;
                            Application.UserAppDataRegistry.SetValue("Device", 3);
                            timer1_Tick(null, null);
                        }
                        // serial_set lets the next dialog preselect this port and baud. BaudRate
                        // is parsed from the item's text, so "19200" gives 19200; a non-numeric
                        // item throws and makes the result false.
                        serial_set = true;
                        serialPort1.BaudRate = Convert.ToInt32(f.comboBox2.SelectedItem.ToString());
                        serialPort1.PortName = f.comboBox1.SelectedItem.ToString();
                        // Stored under RS232_baud and RS232_port in the per-user application
                        // registry key.
                        Application.UserAppDataRegistry.SetValue("RS232_baud", serialPort1.BaudRate);
                        Application.UserAppDataRegistry.SetValue("RS232_port", serialPort1.PortName);
                    }
                    // The speed choice is separate from the port choice and is saved even when no
                    // port or baud was picked.
                    if (f.comboBox3.SelectedIndex != -1)
                    {
                        SPEED = f.comboBox3.SelectedIndex;
                        Application.UserAppDataRegistry.SetValue("RS232_speed", SPEED);
                    }
                    // Form2 is disposed on the success path, on an exception and on Cancel.
                    f.Dispose();
                    success = true;
                }
                catch (Exception)
                {
                    try { f.Dispose(); }
                    catch { }
                    success = false;
                }
            }
            else
            {
                f.Dispose();
                success = false;
            }
            // Turning TopMost on and then off brings the main form in front of other windows after
            // the dialog closes, without leaving it always on top.
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
            Activate();
            force_draw = true;
            // With time at 10, the next timer1 tick counts past 10 and forces a status redraw.
            time = 10;
            // timer1 is restarted on every outcome, even if it was off before the call.
            timer1.Enabled = true;
            return success;
        }

        /// <summary>
        /// Keeps port equal to the number in RW_port, 0 when the box is empty or holds no valid
        /// port number. The text is left as typed, so WRITE and READ still see an empty box.
        /// </summary>
        private void RW_port_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToUInt16 throws on "" or letters and overflows above 65535, so "70000"
                // gives 0 while "80" gives 80.
                port = Convert.ToUInt16(RW_port.Text);
            }
            catch (Exception)
            {
                port = 0;
            }
        }

        /// <summary>
        /// A valid number is written back in normal form, so "0080" becomes "80".
        /// </summary>
        private void RW_port_Leave(object sender, EventArgs e)
        {
            RW_port_TextChanged(null, null);
            // When port is 0 the text is kept as typed, so "", "0" or "000" stay unchanged.
            if (port > 0)
            {
                RW_port.Text = port.ToString();
            }
        }

        /// <summary>
        /// Only the digits 0..9 and backspace (char 8) are accepted.
        /// </summary>
        private void RW_port_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled = true drops the key, so '-' or '.' never reach the box. Text pasted from
            // the context menu does not pass through here; in the PORT boxes, Check_port handles
            // letters.
            e.Handled = !((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8);
        }

        /// <summary>
        /// Shared by the PORT1/2/3 boxes, which hold the encoder's TCP, UECP and UDP ports. An
        /// empty box is allowed while typing; any other text that is not a UInt16 (over 65535,
        /// or pasted letters) is replaced by the box's default port. On leaving, an empty box
        /// gets the default and a valid number is written back in normal form. RW_port is not
        /// touched: the Device menu copies PORT1 or PORT3 into it.
        /// </summary>
        private void Check_port(TextBox box, string default_port, bool leaving)
        {
            try
            {
                // While typing, an empty box skips the conversion so it can be cleared. On
                // leaving, an empty box goes to Convert, throws and gets the default, so a blank
                // PORT2 becomes "10002".
                if (box.Text.Length > 0 || leaving)
                {
                    UInt16 number = Convert.ToUInt16(box.Text);
                    if (leaving)
                    {
                        // Leaving with "0080" writes "80"; "0" passes as a valid number here.
                        box.Text = number.ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Setting Text here raises TextChanged again; the default is a valid number, so
                // the second call changes nothing.
                box.Text = default_port;
            }
        }

        private void PORT1_TextChanged(object sender, EventArgs e)
        {
            // The defaults are 10001 for PORT1, 10002 for PORT2 and 10003 for PORT3. The TCP
            // handler copies PORT1 into RW_port, and the UDP handler copies PORT3.
            Check_port(PORT1, "10001", false);
        }

        private void PORT1_Leave(object sender, EventArgs e)
        {
            Check_port(PORT1, "10001", true);
        }

        private void PORT1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Each PORT box reuses the RW_port digit filter.
            RW_port_KeyPress(sender, e);
        }

        private void PORT2_TextChanged(object sender, EventArgs e)
        {
            Check_port(PORT2, "10002", false);
        }

        private void PORT2_Leave(object sender, EventArgs e)
        {
            Check_port(PORT2, "10002", true);
        }

        private void PORT2_KeyPress(object sender, KeyPressEventArgs e)
        {
            RW_port_KeyPress(sender, e);
        }

        private void PORT3_TextChanged(object sender, EventArgs e)
        {
            Check_port(PORT3, "10003", false);
        }

        private void PORT3_Leave(object sender, EventArgs e)
        {
            Check_port(PORT3, "10003", true);
        }

        private void PORT3_KeyPress(object sender, KeyPressEventArgs e)
        {
            RW_port_KeyPress(sender, e);
        }
    }
}
