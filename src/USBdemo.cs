/*
 * Starts the program's main window, restores its saved settings and sets up the link to the
 * encoder before the user can act. Main runs the form, and its Load handler shows a progress
 * window that update_LoadingForm advances after each step. Load scales the form sizes for the
 * screen DPI, fills the AF list and stops early if the USB driver file could not be extracted or
 * the USB check returns its failure code. When the saved VALID marker matches, it picks the device
 * and link from "Device", then reads the station, DynDNS, AF, network and RTP values from the
 * per-user application registry key in a fixed order; any failed read loads factory defaults
 * instead, and a first launch sets similar defaults. It ends by pairing opposite menu items,
 * copying tooltips to labels, replaying change handlers, starting backgroundWorker1 and enabling
 * timer1, whose ticks and handlers share the public fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using usb_api;
using Microsoft.Win32;
using System.IO;
using WindowsApplication3;
using System.IO.Ports;

namespace WindowsApplication3
{
    /// <summary>
    /// Class USBdemo.
    /// </summary>
    public partial class USBdemo : Form
    {
        /// <summary>
        /// The oneway_link
        /// </summary>
        public bool oneway_link;
        /// <summary>
        /// The schedule_enabled
        /// </summary>
        public bool schedule_enabled;
        /// <summary>
        /// The serial_set
        /// </summary>
        public bool serial_set;
        /// <summary>
        /// The time
        /// </summary>
        public int time;
        /// <summary>
        /// The TATIMEi
        /// </summary>
        public byte TATIMEi;
        /// <summary>
        /// Interval in ms of timer1.
        /// </summary>
        public const int timer1_reset = 1000;
        /// <summary>
        /// Rows of the scheduler grid.
        /// </summary>
        public const int SCHEDULER_CAPACITY = 20;
        public const int DPS_SIZE = 128;
        /// <summary>
        /// Saved as "VALID" on close; settings are trusted only when it matches on start.
        /// </summary>
        public const string VALID_string = "WA3-SETTINGS-1";
        public string RevA_warning = "The encoder did not accept the new RDS level.\nThis firmware revision cannot set the RDS level from the PC.";
        public string software_REV = "1.0";
        /// <summary>
        /// Created with the form; Load calls IsUSBConnected(703) on it before any saved setting is
        /// read.
        /// </summary>
        public usb_interface usb_int = new usb_interface();
        /// <summary>
        /// Created with the form, shown at the start of Load and closed once loading ends or stops;
        /// update_LoadingForm writes to its bar, percent label and status text.
        /// </summary>
        public Loading LoadingForm = new Loading();
        /// <summary>
        /// TCP/UDP port of the selected link, kept in step with RW_port.
        /// </summary>
        public int port;
        /// <summary>
        /// Encoder speed code 0..7 for SPEED_list; 8 means none chosen, so no SPEED= is sent.
        /// </summary>
        public int SPEED = 8;
        /// <summary>
        /// Indexed by SPEED; for example SPEED 3 selects 9600 and SPEED 7 selects 115200, while the
        /// default 8 lies past the end.
        /// </summary>
        public int[] SPEED_list = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// RDS level in Vpp to send with the next write; negative when none is pending.
        /// </summary>
        public double SetRDSlevel = -1;
        public string NETPASS = "";
        public bool NETPASS_set;
        public string NETPASS_trythis = "";
        public bool first_USB_write = true;
        public bool first_USB_read = true;
        /// <summary>
        /// timer1 ticks left before the read-on-start prompt.
        /// </summary>
        public int Booting = 3;
        /// <summary>
        /// Six values, loaded from registry keys RTP0 to RTP5.
        /// </summary>
        public int[] RTP_command = new int[6];
        /// <summary>
        /// Six values, loaded from registry keys RTPDEFAULT0 to RTPDEFAULT5.
        /// </summary>
        public int[] RTPDEFAULT_command = new int[6];
        /// <summary>
        /// Two values, loaded from RTPCFG0 and RTPCFG1; both default paths in Load reset them to 10
        /// and 0.
        /// </summary>
        public int[] RTPCFG_command = { 10, 0 };
        public string RTPRUN = "1";
        public string RTPTOG = "1";
        /// <summary>
        /// Load restores this same string on both default paths, and ODA2 likewise.
        /// </summary>
        public string ODA1 = "000,1,000000000000";
        public string ODA2 = "000,1,000000000000";
        public string UECP_Site_Address = "1";
        public string UECP_Encoder_Address = "1";
        public byte UECPdata;
        public string DPSDEFAULT = "";
        public string RTDEFAULT = "";
        public string DPSTIMER = "0";
        public string RTTIMER = "0";
        /// <summary>
        /// Loaded from the "DynDNS" registry key together with the host, user and password below.
        /// </summary>
        public int DynDNS_mode;
        public string DynDNS_Host = "";
        public string DynDNS_User = "";
        public string DynDNS_Pass = "";
        public bool schedule_include;
        public bool DST_include;
        /// <summary>
        /// Outer form sizes at 96 DPI: without/with the debug column, without/with the
        /// 730-only rows.
        /// </summary>
        public int form1width_min = 578;
        public int form1width_max = 856;
        public int form1height_min = 356;
        public int form1height_max = 480;
        public bool busy;
        public bool change_size;
        public bool force_draw;
        public int debug;
        /// <summary>
        /// Model found on USB and model chosen in the menu, set by backgroundWorker1.
        /// </summary>
        public int USB_found;
        public int USB_want;
        public string firmware_REV = "";
        public string RDSlevel_label_backup = "";
        public char[] parse_buffer = new char[8];
        public int DPS_index;
        public int DPS_stall;
        public int DPS_reset;
        public int DRTS_index;
        public int DRTS_temp;
        public int PS_index;
        public int Parse9_pause;

        /// <summary>
        /// Only builds the designer controls; saved settings are applied later, in USBdemo_Load.
        /// </summary>
        public USBdemo()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created non-control parts, and is disposed only on an
            // explicit Dispose call, not from the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs, clipboard
        /// and other COM-based features.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Runs the message loop until this form closes, which also ends the program.
            Application.Run(new USBdemo());
        }

        /// <summary>
        /// Updates the LoadingForm.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="text">The text.</param>
        private void update_LoadingForm(int value, string text)
        {
            // A negative value leaves the bar alone so only the status text changes; zero
            // refreshes without moving it.
            if (value >= 0)
            {
                // ProgressBar.Value throws when set above Maximum, so the step is clamped: with a
                // Maximum of 100, a Value of 95 plus a step of 10 is pinned at 100.
                if ((LoadingForm.progressBar1.Value + value) <= LoadingForm.progressBar1.Maximum)
                {
                    LoadingForm.progressBar1.Value += value;
                }
                else
                {
                    LoadingForm.progressBar1.Value = LoadingForm.progressBar1.Maximum;
                }
                // The label shows the raw bar value followed by a percent sign.
                LoadingForm.label1.Text = LoadingForm.progressBar1.Value.ToString() + "%";
            }
            // Null or empty text keeps the previous status message.
            if ((text != null) && (text.Length > 0))
            {
                LoadingForm.status.Text = text;
            }
            // Load runs on the UI thread without pumping messages between steps, so the window is
            // repainted here or it would not update until Load returns.
            LoadingForm.Refresh();
        }

        /// <summary>
        /// Updates the LoadingForm.
        /// </summary>
        /// <param name="value">The value.</param>
        private void update_LoadingForm(int value)
        {
            // Advances the bar without changing the status text.
            update_LoadingForm(value, null);
        }

        /// <summary>
        /// Handles the Load event of the USBdemo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void USBdemo_Load(System.Object sender, System.EventArgs e)
        {
            int i;
            bool settings_valid = false;
            // Counts registry reads so a debugger can see which one stopped the load; see the note
            // where it is first set.
            int load_step = 0;

            #region	 Set Screen Displays with DPI scaling 

            // CreateGraphics gives the screen DPI; the using block disposes the Graphics object at
            // once.
            using (Graphics g = CreateGraphics())
            {
                // Scales each size from 96 DPI; at 144 DPI the factor is 1.5, so 578 becomes 867,
                // 856 becomes 1284, 356 becomes 534 and 480 becomes 720.
                form1width_min = (int)(form1width_min * (g.DpiX / 96.0));
                form1width_max = (int)(form1width_max * (g.DpiX / 96.0));
                form1height_min = (int)(form1height_min * (g.DpiY / 96.0));
                form1height_max = (int)(form1height_max * (g.DpiY / 96.0));
            }
            #endregion

            RDSlevel_bar.Maximum = 330;
            // Kept off while settings load so no tick runs on half-set state; it is enabled again
            // at the end of Load.
            timer1.Enabled = false;
            LoadingForm.Show();
            LoadingForm.BringToFront();
            update_LoadingForm(10, "Initializing...");
            // Builds 204 entries, one per 0.1 MHz step: i = 0 gives 876 / 10.0 = "87.6 MHz" and i
            // = 203 gives "107.9 MHz". The AF registry loop below checks these items by position.
            this.AF.Items.Clear();
            for (i = 0; i <= 203; i++)
            {
                this.AF.Items.Add(((876 + i) / 10.0).ToString("00.0") + " MHz");
            }
            update_LoadingForm(1);

            //Stop if the USB driver file could not be extracted
            if (usb_interface.dll_extract_failed == 1)
            {
                // Close does not return from this method, so loading ends here as well. No
                // setting was loaded, so closing must not save the form's blank ones over them.
                LoadingForm.Close();
                this.FormClosing -= this.USBdemo_FormClosing;
                this.Close();
                return;
            }
            update_LoadingForm(1);

            // A return of 12345 from this check is handled as a damaged support file: the progress
            // window closes, the user is asked to relaunch, and mpusbapi.dll is deleted from the
            // current working directory if present, with delete failures ignored.
            if (usb_int.IsUSBConnected(703) == 12345)
            {
                update_LoadingForm(50);
                LoadingForm.Close();
                MessageBox.Show("Support File Is Currupted. Please Re-Launch the Application to Fix the Problem");
                try
                {
                    if (File.Exists("mpusbapi.dll"))
                    {
                        File.Delete("mpusbapi.dll");
                    }
                }
                catch (SystemException)
                {

                    //Ignore and continue
                }
                // As in the branch above, the closing handler is removed first so nothing is saved
                // over the stored settings.
                this.FormClosing -= this.USBdemo_FormClosing;
                this.Close();
                return;
            }
            //read Retistry and initialize GUI
            try
            {
                // settings_valid is true only when a saved VALID marker equals VALID_string. A
                // missing key gives null and fails the test, and a read error leaves it false,
                // which leads to the default branch.
                if ((string)Application.UserAppDataRegistry.GetValue("VALID") == VALID_string)
                {
                    settings_valid = true;
                }
            }
            catch (SystemException)
            {
            }

            update_LoadingForm(1, "Configuring Serial Port settings");

            // Only reached when the VALID marker matched; otherwise the first-launch defaults
            // below are set.
            if (settings_valid)
            {
                update_LoadingForm(5);
                // serial_set ends true only when the saved port opens and closes without error.
                serial_set = false;
                try
                {

                    update_LoadingForm(2, "Closing Port");
                    if (serialPort1.IsOpen) serialPort1.Close();
                    update_LoadingForm(2, "Fetching Baudrate");
                    // A missing value returns null and the unboxing cast throws, as does a value
                    // of another type; the catch below ignores both and leaves serial_set false.
                    serialPort1.BaudRate = (int)Application.UserAppDataRegistry.GetValue("RS232_baud");
                    update_LoadingForm(2, "Fetching COM Port(s)");
                    serialPort1.PortName = (string)Application.UserAppDataRegistry.GetValue("RS232_port");

                    update_LoadingForm(2, "Testing Port " + serialPort1.PortName);
                    // Opening and closing at once tests that the port exists and is free, and
                    // leaves it closed for later use.
                    serialPort1.Open();
                    update_LoadingForm(2, "Closing Port " + serialPort1.PortName);
                    serialPort1.Close();
                    serial_set = true;
                    update_LoadingForm(2, "Serial Port Loaded");
                }
                catch (SystemException) { }//Ignore and continue
                update_LoadingForm(1);

                try
                {
                    this.Send_button.Enabled = false;
                    this.Read_button.Enabled = false;

                    update_LoadingForm(5, "Loading Registry Values");
                    // Selects the device and link: 0 USB on the 720, 1 RS232 on the 720, 2 USB on
                    // the 730, 3 RS232 on the 730, 4 and 5 TCP port 1, 6 UDP port 3, 7 the 703,
                    // and any other code USB on the 730. A missing "Device" value makes the cast
                    // throw, which loads factory defaults.
                    switch ((int)Application.UserAppDataRegistry.GetValue("Device"))
                    {

                        case 0:
                            uSBToolStripMenuItem720_Click(null, null);
                            this.Height = form1height_min;
                            break;

                        case 1:
                            // RS232 is set up here without calling a menu handler: the 720 rows
                            // hide the 730-only menus and the read/write IP fields, and use the
                            // short form height.
                            Set_720_menus();

                            this.Device720ToolStripMenuItem.Checked = true;
                            this.uSBToolStripMenuItem720.Checked = false;
                            this.rS232ToolStripMenuItem720.Checked = true;

                            this.Device730ToolStripMenuItem.Checked = false;
                            this.uSBToolStripMenuItem730.Checked = false;
                            this.rS232ToolStripMenuItem730.Checked = false;
                            this.ethernetToolStripMenuItem730.Checked = false;
                            this.port1TCPToolStripMenuItem.Checked = false;
                            this.port3UDPToolStripMenuItem.Checked = false;

                            this.schedulerToolStripMenuItem.Enabled = false;
                            this.dynDNSToolStripMenuItem.Enabled = false;
                            this.daylightSavingToolStripMenuItem.Enabled = false;
                            this.passwordsToolStripMenuItem.Enabled = false;
                            this.IP_readwrite.Visible = false;
                            this.IP_readwrite_label.Visible = false;
                            this.RW_port.Visible = false;
                            // label2 follows RW_port's visibility, so it is hidden with it.
                            this.label2.Visible = RW_port.Visible;
                            this.Height = form1height_min;

                            try
                            {
                                if (serialPort1.IsOpen) serialPort1.Close();

                                serialPort1.BaudRate = (int)Application.UserAppDataRegistry.GetValue("RS232_baud");
                                serialPort1.PortName = (string)Application.UserAppDataRegistry.GetValue("RS232_port");

                                try
                                {
                                    // An IOException, such as a missing or busy port, falls back
                                    // to USB on the 720; any other exception is ignored and leaves
                                    // serial_set as the first test set it.
                                    serialPort1.Open();
                                    serialPort1.Close();
                                    this.serial_set = true;
                                }
                                catch (System.IO.IOException) { serial_set = false; this.uSBToolStripMenuItem720_Click(null, null); }
                                catch (Exception){}

                                // Read even after a fallback to USB; the code indexes SPEED_list
                                // unless it is 8.
                                SPEED = (int)Application.UserAppDataRegistry.GetValue("RS232_speed");
                            }
                            catch (Exception)
                            {
                                this.uSBToolStripMenuItem720_Click(null, null);
                                this.Height = form1height_min;
                            }
                            break;

                        case 2:
                            uSBToolStripMenuItem730_Click(null, null);
                            this.Height = form1height_max;
                            break;

                        case 3:
                            // Mirrors case 1 for the 730, but enables the scheduler, DynDNS,
                            // daylight saving and password menus and uses the tall form.
                            Set_730_menus();

                            this.Device720ToolStripMenuItem.Checked = false;
                            this.uSBToolStripMenuItem720.Checked = false;
                            this.rS232ToolStripMenuItem720.Checked = false;

                            this.Device730ToolStripMenuItem.Checked = true;
                            this.uSBToolStripMenuItem730.Checked = false;
                            this.rS232ToolStripMenuItem730.Checked = true;
                            this.ethernetToolStripMenuItem730.Checked = false;
                            this.port1TCPToolStripMenuItem.Checked = false;
                            this.port3UDPToolStripMenuItem.Checked = false;

                            this.schedulerToolStripMenuItem.Enabled = true;
                            this.dynDNSToolStripMenuItem.Enabled = true;
                            this.daylightSavingToolStripMenuItem.Enabled = true;
                            this.passwordsToolStripMenuItem.Enabled = true;
                            this.IP_readwrite.Visible = false;
                            this.IP_readwrite_label.Visible = false;
                            this.RW_port.Visible = false;
                            this.label2.Visible = RW_port.Visible;
                            this.Height = form1height_max;

                            try
                            {
                                if (serialPort1.IsOpen) serialPort1.Close();
                                serialPort1.BaudRate = (int)Application.UserAppDataRegistry.GetValue("RS232_baud");
                                serialPort1.PortName = (string)Application.UserAppDataRegistry.GetValue("RS232_port");

                                try
                                {
                                    serialPort1.Open();
                                    serialPort1.Close();
                                    serial_set = true;
                                }
                                catch (System.IO.IOException) { serial_set = false; uSBToolStripMenuItem730_Click(null, null); this.Height = form1height_max; }
                                catch (Exception){}

                                SPEED = (int)Application.UserAppDataRegistry.GetValue("RS232_speed");
                            }
                            catch (Exception)
                            {
                                // Shown only when a saved baud, port or speed value could not be
                                // read or applied, before the USB fallback.
                                MessageBox.Show("Booting wihth RS232 failed1:\n");
                                uSBToolStripMenuItem730_Click(null, null);
                                this.Height = form1height_max;
                            }
                            break;

                        // Codes 4 and 5 both select TCP on port 1.
                        case 4:
                        case 5:
                            port1TCPToolStripMenuItem_Click(null, null);
                            this.Height = form1height_max;
                            break;

                        case 6:
                            port3UDPToolStripMenuItem_Click(null, null);
                            this.Height = form1height_max;
                            break;

                        case 7:
                            Device703ToolStripMenuItem_Click(null, null);
                            this.Height = form1height_min;
                            break;

                        default:
                            uSBToolStripMenuItem730_Click(null, null);
                            this.Height = form1height_max;
                            break;
                    }

                    update_LoadingForm(50);
                    // From here load_step is bumped after each read, so its value shows how far
                    // loading got: 50s for station data, 200s for DynDNS, 250 for AF, 300s for
                    // networking. The catch block never reads it.
                    load_step = 50;
                    // Convert.ToBoolean returns false for a missing (null) value, so boolean keys
                    // never throw here, unlike the int casts.
                    rBDSUSAMexCandaToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("USA"));
                    load_step++;
                    // The region handler is called so its settings are applied, not just the check
                    // mark.
                    if (rBDSUSAMexCandaToolStripMenuItem.Checked)
                    {
                        rBDSUSAMexCandaToolStripMenuItem_Click(null, null);
                    }
                    else
                    {
                        rDSEuropeToolStripMenuItem_Click(null, null);
                    }
                    load_step++;
                    update_LoadingForm(5);

                    // A missing string key gives null without throwing, so it does not trigger the
                    // defaults; the field or box is left empty or null.
                    DPS.Text = (string)Application.UserAppDataRegistry.GetValue("DPS");
                    load_step++;

                    DPSDEFAULT = (string)Application.UserAppDataRegistry.GetValue("DPSDEFAULT");
                    load_step++;

                    RTDEFAULT = (string)Application.UserAppDataRegistry.GetValue("RTDEFAULT");
                    load_step++;

                    DPSTIMER = (string)Application.UserAppDataRegistry.GetValue("DPSTIMER");
                    load_step++;

                    RTTIMER = (string)Application.UserAppDataRegistry.GetValue("RTTIMER");
                    load_step++;

                    // SelectedIndex throws when the stored index is outside the list, which sends
                    // loading to the default branch.
                    Parse.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("PARSE");
                    load_step++;

                    PS.Text = (string)Application.UserAppDataRegistry.GetValue("PS");
                    load_step++;
                    update_LoadingForm(5);

                    DPSS.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("DPSS");
                    load_step++;

                    Radiotext.Text = (string)Application.UserAppDataRegistry.GetValue("TEXT");
                    load_step++;

                    DRTS.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("DRTS");
                    load_step++;

                    PI.Text = (string)Application.UserAppDataRegistry.GetValue("PI");
                    load_step++;
                    update_LoadingForm(5);

                    PTY.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("PTY");
                    load_step++;

                    this.MusicToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("MS"));
                    load_step++;

                    this.StereoToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("DI"));
                    load_step++;

                    this.TP.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("TP"));
                    load_step++;

                    this.TATIME.Text = (string)Application.UserAppDataRegistry.GetValue("TATIME");
                    load_step++;
                    update_LoadingForm(5);

                    this.headeryesToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("HEADER"));
                    load_step++;

                    // Header yes and no are kept as an opposite pair.
                    this.headernoToolStripMenuItem.Checked = !this.headeryesToolStripMenuItem.Checked;

                    this.HelpToolStripMenuItem1.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("HELP"));
                    load_step++;

                    // Applies the loaded help setting as if the user had toggled it.
                    HelpToolStripMenuItem1_CheckedChanged(null, null);
                    load_step++;

                    this.schedule_enabled = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("SCHEDULE_EN"));
                    load_step++;

                    // Stored as an int and narrowed to a byte without an overflow check, so a
                    // stored 300 becomes 44 (300 - 256).
                    this.UECPdata = (byte)(int)Application.UserAppDataRegistry.GetValue("UECP");
                    load_step++;
                    update_LoadingForm(5);

                    #region Read in DynDNS and network password settings
                    load_step = 200;
                    DynDNS_mode = (int)Application.UserAppDataRegistry.GetValue("DynDNS");
                    load_step++;
                    DynDNS_Host = (string)Application.UserAppDataRegistry.GetValue("DynDNSHost");
                    load_step++;
                    DynDNS_User = (string)Application.UserAppDataRegistry.GetValue("DynDNSUser");
                    load_step++;
                    DynDNS_Pass = (string)Application.UserAppDataRegistry.GetValue("DynDNSPass");
                    load_step++;
                    NETPASS = (string)Application.UserAppDataRegistry.GetValue("NETPASS");
                    load_step++;
                    PTYN.Text = (string)Application.UserAppDataRegistry.GetValue("PTYN");
                    load_step++;

                    update_LoadingForm(5);

                    #endregion

                    load_step = 250;
                    // Keys AF1 to AF25 each hold a 1-based index into the AF list, and 0 or a
                    // missing key means an empty slot. A stored 5 checks item 4, "88.0 MHz". An
                    // index above 204 makes SetItemChecked throw and a negative one makes ToUInt16
                    // throw, and either loads the defaults.
                    for (i = 1; i <= 25; i++)
                    {
                        int j = Convert.ToUInt16(Application.UserAppDataRegistry.GetValue("AF" + i.ToString()));
                        if (j > 0)
                            this.AF.SetItemChecked(j - 1, true);
                    }
                    update_LoadingForm(5);

                    load_step = 300;

                    #region Networking tab
                    this.CT_combobox.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("CT");
                    load_step++;
                    this.IP.Text = (string)Application.UserAppDataRegistry.GetValue("IP");
                    load_step++;
                    this.GATEWAY.Text = (string)Application.UserAppDataRegistry.GetValue("GATEWAY");
                    load_step++;
                    this.SUBNET.Text = (string)Application.UserAppDataRegistry.GetValue("SUBNET");
                    load_step++;
                    this.DHCP.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("DHCP"));
                    load_step++;
                    this.DNS.Text = (string)Application.UserAppDataRegistry.GetValue("DNS");
                    load_step++;
                    update_LoadingForm(5);
                    this.PORT1.Text = (string)Application.UserAppDataRegistry.GetValue("PORT1");
                    load_step++;
                    this.PORT2.Text = (string)Application.UserAppDataRegistry.GetValue("PORT2");
                    load_step++;
                    this.PORT3.Text = (string)Application.UserAppDataRegistry.GetValue("PORT3");
                    load_step++;
                    this.ECHO_comboBox.SelectedIndex = (int)Application.UserAppDataRegistry.GetValue("ECHO");
                    load_step++;
                    this.RDSenable.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("RDSenable"));
                    load_step++;
                    this.IP_readwrite.Text = (string)Application.UserAppDataRegistry.GetValue("IP_readwrite");
                    load_step++;
                    this.RW_port.Text = (string)Application.UserAppDataRegistry.GetValue("RW_port");
                    load_step++;

                    readOnStartToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("ReadOnStart"));
                    load_step++;

                    // The two debug keys have their own catch, so a bad value there leaves the
                    // other settings as loaded.
                    try
                    {
                        debugToolStripMenuItem.Visible = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("DEBUG1"));
                        load_step++;
                        debugToolStripMenuItem.Checked = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("DEBUG2"));
                        load_step++;
                    }
                    catch { }

                    // A missing value leaves the label empty; the "Vpp" test near the end of Load
                    // then shows it as unknown.
                    this.RDSlevel_label.Text = (string)Application.UserAppDataRegistry.GetValue("RDSLLEVEL");
                    load_step++;
                    this.delay_textbox.Text = (string)Application.UserAppDataRegistry.GetValue("DELAY");
                    load_step++;
                    #endregion

                    update_LoadingForm(5);
                    #region New for RTP statups
                    // One load_step increment covers all six reads, so a failure inside a loop
                    // does not show which index failed.
                    for (i = 0; i < 6; i++)
                    {
                        RTP_command[i] = (int)Application.UserAppDataRegistry.GetValue("RTP" + i);
                    }
                    load_step++;

                    for (i = 0; i < 6; i++)
                    {
                        RTPDEFAULT_command[i] = (int)Application.UserAppDataRegistry.GetValue("RTPDEFAULT" + i);
                    }
                    load_step++;

                    for (i = 0; i < 2; i++)
                    {
                        RTPCFG_command[i] = (int)Application.UserAppDataRegistry.GetValue("RTPCFG" + i);
                    }
                    load_step++;

                    RTPRUN = (string)Application.UserAppDataRegistry.GetValue("RTPRUN");
                    load_step++;

                    RTPTOG = (string)Application.UserAppDataRegistry.GetValue("RTPTOG");
                    load_step++;

                    this.UECP_Site_Address = (string)Application.UserAppDataRegistry.GetValue("UECP_Site");
                    load_step++;

                    this.UECP_Encoder_Address = (string)Application.UserAppDataRegistry.GetValue("UECP_Encoder");
                    load_step++;

                    this.ODA1 = (string)Application.UserAppDataRegistry.GetValue("ODA1");
                    load_step++;

                    this.ODA2 = (string)Application.UserAppDataRegistry.GetValue("ODA2");
                    load_step++;

                    this.oneway_link = Convert.ToBoolean(Application.UserAppDataRegistry.GetValue("ONEWAY"));
                    load_step++;

                    #endregion
                    update_LoadingForm(5);

                }
                catch (SystemException)
                {
                    ODA1 = "000,1,000000000000";
                    ODA2 = "000,1,000000000000";
                    oneway_link = false;
                    this.IP_readwrite.Text = "0.0.0.0";
                    this.RW_port.Text = "10001";
                    UECP_Site_Address = "1";
                    UECP_Encoder_Address = "1";
                    debugToolStripMenuItem.Visible = false;
                    debugToolStripMenuItem.Checked = false;
                    this.Height = form1height_min;

                    // Menu and click handlers are replayed with null sender and arguments, so they
                    // must not rely on either.
                    uSBToolStripMenuItem720_Click(null, null);    //select USB mode
                    DHCP_CheckedChanged(null, null);
                    HelpToolStripMenuItem1.Checked = true;
                    HelpToolStripMenuItem1_CheckedChanged(null, null);
                    StereoToolStripMenuItem_Click(null, null);
                    MusicToolStripMenuItem_Click(null, null);
                    rBDSUSAMexCandaToolStripMenuItem_Click(null, null);
                    headeryesToolStripMenuItem_Click(null, null);
                    PTY.SelectedIndex = 1;
                    TP.CheckState = CheckState.Unchecked;
                    TP_CheckedChanged(null, null);
                    Parse.SelectedIndex = 0;
                    DPSS.SelectedIndex = 6;
                    DRTS.SelectedIndex = 3;
                    TATIME.Text = "30";
                    // TATIMEi is set to the same 30 as the TATIME box text.
                    TATIMEi = 30;
                    RTPRUN = "1";
                    RTPTOG = "1";

                    ECHO_comboBox.SelectedIndex = 1;
                    CT_combobox.SelectedIndex = 0;

                    RTPCFG_command[0] = 10;
                    RTPCFG_command[1] = 0;

                    // Unchecks the AF list, so no alternative frequency is selected.
                    this.ClearAF_Click(null, null);

                    // Loading still goes on after this message, with the defaults in place.
                    MessageBox.Show("There was a problem loading your previous settings. Please close\nand reopen this program. Factory Defaults have been loaded.\r\n");
                }
            }
            else		//I never launched before set defaults
            {
                // First launch: the failure path's defaults, less the IP, port, UECP and debug
                // menu settings, which it leaves as they are, plus a zero delay.
                ODA1 = "000,1,000000000000";
                ODA2 = "000,1,000000000000";
                oneway_link = false;
                this.debugToolStripMenuItem.Checked = false;
                this.Height = form1height_min;

                uSBToolStripMenuItem720_Click(null, null);    //select USB mode
                DHCP_CheckedChanged(null, null);
                HelpToolStripMenuItem1.Checked = true;
                HelpToolStripMenuItem1_CheckedChanged(null, null);
                StereoToolStripMenuItem_Click(null, null);
                MusicToolStripMenuItem_Click(null, null);
                rBDSUSAMexCandaToolStripMenuItem_Click(null, null);
                headeryesToolStripMenuItem_Click(null, null);
                PTY.SelectedIndex = 1;
                TP.CheckState = CheckState.Unchecked;
                TP_CheckedChanged(null, null);
                Parse.SelectedIndex = 0;
                DPSS.SelectedIndex = 6;
                DRTS.SelectedIndex = 3;
                TATIME.Text = "30";
                TATIMEi = 30;
                // Unlike the failure path, the delay box is set to zero here.
                delay_textbox.Text = "0";
                RTPRUN = "1";
                RTPTOG = "1";
                ECHO_comboBox.SelectedIndex = 1;
                CT_combobox.SelectedIndex = 0;

                RTPCFG_command[0] = 10;
                RTPCFG_command[1] = 0;
                this.ClearAF_Click(null, null);
            }
            // Whichever path ran, each opposite pair is made consistent: Talk is the inverse of
            // Music and Mono the inverse of Stereo.
            TalkToolStripMenuItem.Checked = !MusicToolStripMenuItem.Checked;
            MonoToolStripMenuItem.Checked = !StereoToolStripMenuItem.Checked;
            // Header yes is taken from header no; on the registry path this leaves it unchanged,
            // since no was set from yes.
            headeryesToolStripMenuItem.Checked = !headernoToolStripMenuItem.Checked;
            update_LoadingForm(5);

            // Each label gets its control's tooltip, so hovering over either shows the same text;
            // Example_label takes onair's.
            this.toolTip1.SetToolTip(this.DPS_label, toolTip1.GetToolTip(this.DPS));
            this.toolTip1.SetToolTip(this.Radiotext_label, toolTip1.GetToolTip(this.Radiotext));
            this.toolTip1.SetToolTip(this.PS_label, toolTip1.GetToolTip(this.PS));
            this.toolTip1.SetToolTip(this.Parse_label, toolTip1.GetToolTip(this.Parse));
            this.toolTip1.SetToolTip(this.DRTS_label, toolTip1.GetToolTip(this.DRTS));
            this.toolTip1.SetToolTip(this.DPSS_label, toolTip1.GetToolTip(this.DPSS));
            this.toolTip1.SetToolTip(this.PI_label, toolTip1.GetToolTip(this.PI));
            this.toolTip1.SetToolTip(this.Call_label, toolTip1.GetToolTip(this.Call));
            this.toolTip1.SetToolTip(this.Example_label, toolTip1.GetToolTip(this.onair));
            this.toolTip1.SetToolTip(this.TATIME_label, toolTip1.GetToolTip(this.TATIME));
            // time and force_draw are set before timer1_Tick is called by hand below.
            time = 0;
            force_draw = true;
            update_LoadingForm(5);
            // These handlers are replayed with null arguments so values set from the registry or
            // defaults are handled as if the user had typed or chosen them.
            TATIME_KeyUp(null, null);

            DPS_TextChanged(null, null);
            Radiotext_TextChanged(null, null);
            // Runs one tick by hand while timer1 is still disabled.
            timer1_Tick(null, null);
            DHCP_CheckedChanged(null, null);
            debugToolStripMenuItem_CheckedChanged(null, null);

            update_LoadingForm(5);

            TP_CheckedChanged(null, null);

            // Started only after the device and settings are in place; it sets USB_found and
            // USB_want. RunWorkerAsync throws if the worker is already busy, so it is started once
            // here.
            backgroundWorker1.RunWorkerAsync();

            // Any text without "Vpp", including an empty label from a missing key, is replaced by
            // the unknown marker.
            if (!RDSlevel_label.Text.Contains("Vpp")) RDSlevel_label.Text = "RDS Level=Unknown";

            update_LoadingForm(10, "Loading Complete");
            LoadingForm.Close();
            // From here timer1 ticks every timer1_reset ms; per the Booting field, it counts three
            // ticks before the read-on-start prompt.
            timer1.Enabled = true;
            this.Visible = true;
            // Setting TopMost briefly raises the window above others after the progress window
            // closes, then clears it so the form is not kept on top.
            TopMost = true;
            this.Focus();
            this.BringToFront();
            TopMost = false;
        }
    }
}
