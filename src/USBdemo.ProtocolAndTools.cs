/*
 * Moves the encoder's settings between the form and "KEY=value" text. Set_data walks a settings
 * text line by line and puts each recognized value into a control or field after range checks.
 * Get_send_string goes the other way: it builds one line per numeric index from the same controls
 * and fields, with formats that Set_data reads back for most keys. The menu handlers stop timer1,
 * open a modal editor filled from the fields, and on OK copy back only values that pass the limits
 * Set_data uses. The CSV helpers convert between schedule.csv or DST.csv and the SCHEDULE and DST
 * lines of a device reply.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

namespace WindowsApplication3
{
    public partial class USBdemo : Form
    {
        /// <summary>
        /// Loads a settings text, read from the device or from a file, into the form, one
        /// "KEY=value" line at a time. A null input changes nothing. Keys that match no case, and
        /// values that fail their checks, are skipped and leave the form's current value in place.
        /// </summary>
        private void Set_data(string input_string)
        {
            if (input_string != null)
            {
                // The AF cases below only check list items and never uncheck any, so ClearAF_Click
                // runs before the first line is read.
                ClearAF_Click(null, null);
                // Cleared so that firmware_REV holds only a revision found in this input; with no
                // acceptable REV= line it stays empty.
                firmware_REV = "";
                string key, value;
                int pos;
                string input;
                // Going through a StringReader means a line may end in "\r", "\n" or "\r\n". The
                // loop runs while Peek reports a next character above zero, so it ends at the end
                // of the text and also at a line whose first character is a NUL.
                StringReader settings_file = new StringReader(input_string);

                for (; (settings_file.Peek() > 0); input_string = input_string.Substring(input.Length, input_string.Length - input.Length))
                {
                    // Peek has just reported a character, so ReadLine returns a line here, not
                    // null.
                    input = settings_file.ReadLine();
                    // An '=' only counts as the key separator when at least two characters come
                    // before it. Otherwise pos is 0, key is empty, no case matches, and the line
                    // is ignored.
                    if (input.IndexOf('=') > 1) { pos = input.IndexOf('=') + 1; }
                    else { pos = 0; }
                    // The key keeps its trailing '=', which is why every case label ends in one.
                    // Example: "PTY=10" has '=' at 3, so pos is 4, key "PTY=" and value "10"; "RDS
                    // LEVEL=1.2" gives key "RDS LEVEL=" with the space kept. Only the first '='
                    // splits, so a value may itself contain '='.
                    key = input.Substring(0, pos);
                    value = input.Substring(pos, input.Length - pos);

                    // One progress step per line, capped at the bar's Maximum, since assigning a
                    // Value above Maximum throws.
                    if (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
                    // Matching is exact and case-sensitive. A key with no case, such as "ABC=",
                    // falls through the switch and only the progress bar moves.
                    switch (key)
                    {
                        case "PI=":
                            {
                                // A value longer than the box's MaxLength is refused as a whole,
                                // not cut, so the old PI stays. PI_KeyUp then runs as if the user
                                // had typed the value.
                                if (value.Length <= PI.MaxLength)
                                {
                                    PI.Text = value;
                                    PI_KeyUp(null, null);
                                }
                                break;
                            }
                        // Same length rule as PI, without a follow-up handler.
                        case "PS=":
                            {
                                if (value.Length <= PS.MaxLength) PS.Text = value;
                                break;
                            }
                        case "HEADER=":
                            {
                                // The two header items are kept opposite to each other. Any value
                                // other than "1" or "0" leaves both as they were. Get_send_string
                                // reads only the "no" item.
                                if (value == "1")
                                {
                                    headeryesToolStripMenuItem.Checked = true;
                                    headernoToolStripMenuItem.Checked = false;
                                }
                                else if (value == "0")
                                {
                                    headeryesToolStripMenuItem.Checked = false;
                                    headernoToolStripMenuItem.Checked = true;
                                }
                                break;
                            }
                        case "TP=":
                            {
                                // TP changes only on exactly "1" or "0"; text such as "true", " 1"
                                // or an empty value leaves it as it was.
                                if (value == "1") TP.Checked = true;
                                else if (value == "0") TP.Checked = false;
                                break;
                            }
                        case "DI=":
                            {
                                if (value == "1")
                                {
                                    // Mono is derived from Stereo, so this case never leaves both
                                    // items checked or both unchecked.
                                    StereoToolStripMenuItem.Checked = true;
                                    MonoToolStripMenuItem.Checked = !StereoToolStripMenuItem.Checked;

                                }
                                else if (value == "0")
                                {
                                    StereoToolStripMenuItem.Checked = false;
                                    MonoToolStripMenuItem.Checked = !StereoToolStripMenuItem.Checked;
                                }
                                break;
                            }
                        // The number in the key is not used. Each AF line checks the list item for
                        // its own frequency, so the order of AF lines does not matter, and a
                        // frequency given twice checks one item.
                        case "AF1=":
                        case "AF2=":
                        case "AF3=":
                        case "AF4=":
                        case "AF5=":
                        case "AF6=":
                        case "AF7=":
                        case "AF8=":
                        case "AF9=":
                        case "AF10=":
                        case "AF11=":
                        case "AF12=":
                        case "AF13=":
                        case "AF14=":
                        case "AF15=":
                        case "AF16=":
                        case "AF17=":
                        case "AF18=":
                        case "AF19=":
                        case "AF20=":
                        case "AF21=":
                        case "AF22=":
                        case "AF23=":
                        case "AF24=":
                        case "AF25=":
                            {
                                try
                                {
                                    value = value.ToUpper();
                                    if (value.EndsWith("MHZ"))
                                        value = value.Remove(value.Length - 3);
                                    // The frequency becomes an item index: the character before
                                    // the last one is removed and 876 is subtracted. Example:
                                    // "88.1MHz" is upper-cased to "88.1MHZ", trimmed to "88.1",
                                    // reduced to "881", and 881 - 876 checks item 5; "87.6" checks
                                    // item 0. An empty value, a non-number, a value below 876 or
                                    // an index past the list's end throws, and the catch leaves
                                    // the list as it is.
                                    AF.SetItemChecked(Convert.ToUInt16(value.Remove(value.Length - 2, 1)) - 876, true);
                                }
                                catch (Exception) { }
                                break;
                            }
                        case "MS=":
                            {
                                if (value == "1")
                                {
                                    MusicToolStripMenuItem.Checked = true;
                                    TalkToolStripMenuItem.Checked = !MusicToolStripMenuItem.Checked;
                                }
                                else if (value == "0")
                                {
                                    MusicToolStripMenuItem.Checked = false;
                                    TalkToolStripMenuItem.Checked = !MusicToolStripMenuItem.Checked;
                                }
                                break;
                            }
                        case "DPS=":
                            {
                                if (value.Length <= DPS.MaxLength) DPS.Text = value;
                                break;
                            }
                        case "PTY=":
                            {
                                // Convert.ToByte refuses negatives and values above 255, and a
                                // SelectedIndex beyond the combo box's items throws. Both end in
                                // the catch with the current PTY kept.
                                try { PTY.SelectedIndex = Convert.ToByte(value); }
                                catch (Exception) { }
                                break;
                            }
                        case "PTYN=":
                            {
                                if (value.Length <= PTYN.MaxLength) PTYN.Text = value;
                                break;
                            }
                        case "USA=":
                            {
                                // The region is changed by running the same handlers as the menu
                                // clicks, so everything those handlers do also happens during a
                                // load. Other values change nothing.
                                if (value == "1") rBDSUSAMexCandaToolStripMenuItem_Click(null, null);
                                else if (value == "0") rDSEuropeToolStripMenuItem_Click(null, null);
                                break;
                            }
                        // Same index rule as PTY. A number that is not a valid entry of the combo
                        // box leaves the current choice; DRTS= below works the same way.
                        case "DPSS=":
                            {
                                try { DPSS.SelectedIndex = Convert.ToByte(value); }
                                catch (Exception) { }
                                break;
                            }
                        case "TEXT=":
                            {
                                // Refused outright when longer than the radiotext box allows.
                                if (value.Length <= Radiotext.MaxLength) Radiotext.Text = value;
                                break;
                            }
                        case "DRTS=":
                            {
                                try { DRTS.SelectedIndex = Convert.ToByte(value); }
                                catch (Exception) { }
                                break;
                            }
                        case "SPEED=":
                            {
                                try
                                {
                                    // The SPEED code is converted before the port is touched, so a
                                    // value SPEEDStringtoByte refuses leaves SPEED, the port and
                                    // serial_set unchanged. When a rate is applied the port is
                                    // closed first and stays closed after the load, and serial_set
                                    // records that the rate came from the input.
                                    SPEED = SPEEDStringtoByte(value);
                                    if (serialPort1.IsOpen)
                                        serialPort1.Close();
                                    serialPort1.BaudRate = SPEEDBytetoInt(SPEED);
                                    serial_set = true;
                                }
                                catch (Exception) { }
                                break;
                            }
                        case "PARSE=":
                            {
                                try
                                {
                                    // The 703 and 720 list block (8) as entry 2, as their USB READ does.
                                    if ((value == "8") && !Device730ToolStripMenuItem.Checked) Parse.SelectedIndex = 2;
                                    else Parse.SelectedIndex = Convert.ToByte(value);
                                }
                                catch (Exception) { }
                                break;
                            }
                        case "TATIME=":
                            {
                                if (value.Length <= TATIME.MaxLength)
                                {
                                    // TATIME_KeyUp runs after the text is set, as if the value had
                                    // been typed.
                                    TATIME.Text = value;
                                    TATIME_KeyUp(null, null);
                                }
                                break;
                            }
                        case "HELP=":
                            {
                                if (value == "1") HelpToolStripMenuItem1.Checked = true;
                                else if (value == "0") HelpToolStripMenuItem1.Checked = false;
                                // The handler runs even when the value is neither "1" nor "0", so
                                // the help state is re-applied from the item's current check on
                                // every HELP= line.
                                HelpToolStripMenuItem1_CheckedChanged(null, null);
                                break;
                            }
                        case "DPSDEFAULT=":
                            {
                                // DPS_SIZE is the limit here, and it is also the limit the RT+
                                // dialog applies.
                                if (value.Length <= DPS_SIZE) DPSDEFAULT = value;
                                break;
                            }
                        case "DPSTIMER=":
                            {
                                try
                                {
                                    // The text is stored as given once it parses as an integer no
                                    // greater than 255. A non-number, or one beyond Int32, ends in
                                    // the empty catch.
                                    if (Convert.ToInt32(value) <= 255)
                                        DPSTIMER = value;
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "RTDEFAULT=":
                            {
                                // 64 characters, the same limit the RT+ dialog applies.
                                if (value.Length <= 64) RTDEFAULT = value;
                                break;
                            }
                        case "RTTIMER=":
                            {
                                try
                                {
                                    if (Convert.ToInt32(value) <= 255)
                                        RTTIMER = value;
                                }
                                catch
                                {
                                }
                                break;
                            }
                        // TIME, DATE and UTC lines are recognized and dropped. Get_send_string
                        // builds them from the PC clock, so no stored value is loaded from them.
                        case "TIME=":
                            {
                                break;
                            }
                        case "DATE=":
                            {
                                break;
                            }
                        case "UTC=":
                            {
                                break;
                            }
                        case "CT=":
                            {
                                try
                                {

                                    // Only the exact texts "0", "1" and "2" select an entry; any
                                    // other value keeps the current choice. The try catches an
                                    // index beyond the combo box's items.
                                    switch (value)
                                    {
                                        case "0":
                                            CT_combobox.SelectedIndex = 0;
                                            break;
                                        case "1":
                                            CT_combobox.SelectedIndex = 1;
                                            break;
                                        case "2":
                                            CT_combobox.SelectedIndex = 2;
                                            break;
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        // IP, GATEWAY and SUBNET are taken as text up to the box's MaxLength. No
                        // address format is checked here.
                        case "IP=":
                            {
                                if (value.Length <= IP.MaxLength)
                                {
                                    IP.Text = value;
                                }
                                break;
                            }
                        case "GATEWAY=":
                            {
                                if (value.Length <= GATEWAY.MaxLength)
                                {
                                    GATEWAY.Text = value;
                                }
                                break;
                            }
                        case "SUBNET=":
                            {
                                if (value.Length <= SUBNET.MaxLength)
                                {
                                    SUBNET.Text = value;
                                }
                                break;
                            }
                        case "DHCP=":
                            {
                                if (value == "1")
                                {
                                    DHCP.Checked = true;
                                }
                                else if (value == "0")
                                {
                                    DHCP.Checked = false;
                                }
                                break;
                            }
                        // DNS1= and DNS= both fill the DNS box. Get_send_string writes the value
                        // back under DNS1=.
                        case "DNS1=":
                            {
                                if (value.Length <= DNS.MaxLength)
                                {
                                    DNS.Text = value;
                                }
                                break;
                            }
                        case "DNS=":
                            {
                                if (value.Length <= DNS.MaxLength)
                                {
                                    DNS.Text = value;
                                }
                                break;
                            }
                        case "PORT1=":
                            {
                                try
                                {
                                    // A value that fits the box is parsed whole. A longer one is
                                    // cut at its first space, and the part before it is parsed,
                                    // e.g. "10001 TCP" gives "10001". Going through UInt16 and
                                    // back normalizes the number, so "080" is shown as "80", and
                                    // it refuses negatives, values above 65535 and non-numbers. A
                                    // long value without a space makes IndexOf return -1,
                                    // Substring throws, and the box keeps its text.
                                    if ((value.Length <= PORT1.MaxLength))
                                    {
                                        pos = Convert.ToUInt16(value);
                                        PORT1.Text = pos.ToString();
                                    }
                                    else
                                    {
                                        if ((value.Substring(0, value.IndexOf(' ')).Length <= PORT1.MaxLength))
                                        {
                                            pos = Convert.ToUInt16(value.Substring(0, value.IndexOf(' ')));
                                            PORT1.Text = pos.ToString();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        // Same parsing and limits as PORT1=; PORT3= below repeats them as well.
                        case "PORT2=":
                            {
                                try
                                {
                                    if ((value.Length <= PORT2.MaxLength))
                                    {
                                        pos = Convert.ToUInt16(value);
                                        PORT2.Text = pos.ToString();
                                    }
                                    else
                                    {
                                        if ((value.Substring(0, value.IndexOf(' ')).Length <= PORT2.MaxLength))
                                        {
                                            pos = Convert.ToUInt16(value.Substring(0, value.IndexOf(' ')));
                                            PORT2.Text = pos.ToString();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "PORT3=":
                            {
                                try
                                {
                                    if ((value.Length <= PORT3.MaxLength))
                                    {
                                        pos = Convert.ToUInt16(value);
                                        PORT3.Text = pos.ToString();
                                    }
                                    else
                                    {
                                        if ((value.Substring(0, value.IndexOf(' ')).Length <= PORT3.MaxLength))
                                        {
                                            pos = Convert.ToUInt16(value.Substring(0, value.IndexOf(' ')));
                                            PORT3.Text = pos.ToString();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        // Same rule as CT=: only "0", "1" or "2" picks an entry.
                        case "ECHO=":
                            {
                                try
                                {
                                    switch (value)
                                    {
                                        case "0":
                                            ECHO_comboBox.SelectedIndex = 0;
                                            break;
                                        case "1":
                                            ECHO_comboBox.SelectedIndex = 1;
                                            break;
                                        case "2":
                                            ECHO_comboBox.SelectedIndex = 2;
                                            break;
                                    }
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "RDS=":
                            {
                                if (value == "1")
                                {
                                    RDSenable.Checked = true;
                                }
                                else if (value == "0")
                                {
                                    RDSenable.Checked = false;
                                }
                                break;
                            }
                        // schedule_enabled is a plain field. The Scheduler dialog edits it, and
                        // Get_send_string sends it as SCHEDULE=.
                        case "SCHEDULE=":
                            {
                                if (value == "1")
                                {
                                    schedule_enabled = true;
                                }
                                else if (value == "0")
                                {
                                    schedule_enabled = false;
                                }
                                break;
                            }
                        // The box is set only for an integer up to 60; anything that does not
                        // parse is skipped.
                        case "DELAY=":
                            {
                                try
                                {
                                    if (Convert.ToInt32(value) <= 60)
                                        delay_textbox.Text = value;
                                }
                                catch
                                {
                                }
                                break;
                            }
                        case "DynDNS=":
                            {
                                // Only a first character from '0' to '3' is taken as the mode
                                // number; an empty value is skipped.
                                if ((value.Length > 0) && (value[0] >= '0') && (value[0] <= '3'))
                                    DynDNS_mode = value[0] - '0';
                                break;
                            }
                        // Host and user are taken exactly as given, with no length limit, and may
                        // be empty.
                        case "DynDNSHost=":
                            {
                                DynDNS_Host = value;
                                break;
                            }
                        case "DynDNSUser=":
                            {
                                DynDNS_User = value;
                                break;
                            }
                        // A password in the input is not loaded. DynDNS_Pass keeps what the DynDNS
                        // dialog set, and that is what Get_send_string sends.
                        case "DynDNSPass=":
                            {
                                break;
                            }
                        // This case has no try block, so a value that is not hex or does not fit a
                        // byte throws out of Set_data, and the lines after it are not loaded.
                        case "UECP=":
                            {
                                // Read as the single hex digit that Get_send_string writes.
                                UECPdata = Convert.ToByte(value, 16);
                                break;
                            }
                        case "RDS LEVEL=":
                            {
                                // The label's previous text is saved in RDSlevel_label_backup
                                // before it is replaced, as Get_send_string also does when it
                                // sends a level. The value is shown as given, with no number
                                // check.
                                RDSlevel_label_backup = RDSlevel_label.Text;
                                RDSlevel_label.Text = "RDS Level=" + value;
                                break;
                            }
                        // SITE must parse as an integer from 0 to 1023 inclusive. It is stored as
                        // the text given, so a form such as "007" is kept as written.
                        case "SITE=":
                            {
                                try { if ((Convert.ToInt32(value) <= 1023) && (Convert.ToInt32(value) >= 0)) UECP_Site_Address = value; }
                                catch { }
                                break;
                            }
                        // ENCODER must parse as an integer from 0 to 63 inclusive and is stored as
                        // text.
                        case "ENCODER=":
                            {
                                try
                                {
                                    if ((Convert.ToInt32(value) <= 63) && (Convert.ToInt32(value) >= 0))
                                    {
                                        UECP_Encoder_Address = value;
                                    }
                                }
                                catch { }
                                break;
                            }
                        case "RTP=":
                            {
                                try
                                {
                                    // Six two-digit numbers are read at offsets 0, 3, 6, 9, 12 and
                                    // 15, and the separators between them are not checked.
                                    // Example: "01,02,03,04,05,06" gives 1 to 6. A short value,
                                    // such as the "0" Get_send_string writes when entries 0 and 3
                                    // are zero, throws on the first Substring, and the catch
                                    // zeroes all six entries, including any already filled.
                                    for (pos = 0; pos < 6; pos++)
                                        RTP_command[pos] = Convert.ToInt32(value.Substring(pos * 3, 2));
                                }
                                catch
                                {
                                    for (pos = 0; pos < 6; pos++)
                                        RTP_command[pos] = 0;
                                }
                                break;
                            }
                        // Same layout and the same all-zero fallback as RTP=.
                        case "RTPDEFAULT=":
                            {
                                try
                                {
                                    for (pos = 0; pos < 6; pos++)
                                        RTPDEFAULT_command[pos] = Convert.ToInt32(value.Substring(pos * 3, 2));
                                }
                                catch
                                {
                                    for (pos = 0; pos < 6; pos++)
                                        RTPDEFAULT_command[pos] = 0;
                                }
                                break;
                            }
                        case "RTPCFG=":
                            {
                                try
                                {
                                    // One hex digit, a character at offset 1 that is not checked,
                                    // and four hex digits, the layout Get_send_string writes.
                                    // Example: "A,0001" gives 0x0A and 0x0001. Any failure sets
                                    // both entries to the fallback pair, even when the first one
                                    // was already read.
                                    RTPCFG_command[0] = Convert.ToUInt16(value.Substring(0, 1), 16);
                                    RTPCFG_command[1] = Convert.ToUInt16(value.Substring(2, 4), 16);
                                }
                                catch
                                {
                                    RTPCFG_command[0] = 0x0a;
                                    RTPCFG_command[1] = 0x0000;
                                }
                                break;
                            }
                        case "RTPRUN=":
                            {
                                // Convert.ToUInt16 throws on negatives, so only 0 to 2 is kept.
                                // RTPTOG= below allows 0 to 3 the same way.
                                try { if (Convert.ToUInt16(value) <= 2) RTPRUN = value; }
                                catch { }
                                break;
                            }
                        case "RTPTOG=":
                            {
                                try { if (Convert.ToUInt16(value) <= 3) RTPTOG = value; }
                                catch { }
                                break;
                            }
                        case "REV=":
                            {
                                // Only the first three characters must read as a number up to 9.9,
                                // with '.' as the decimal point whatever the PC's culture; the
                                // whole value is then kept. Example: "1.2b" passes on 1.2 and is
                                // stored as "1.2b". A value shorter than three characters throws,
                                // and firmware_REV stays empty.
                                try { if (Convert.ToDouble(value.Substring(0, 3), System.Globalization.CultureInfo.InvariantCulture) <= 9.9) firmware_REV = value; }
                                catch { }
                                break;
                            }
                        case "ODA1=":
                        case "ODA2=":
                            {
                                try
                                {
                                    value = value.ToUpper();
                                    // The value must begin "ddd,n,": three characters read as an
                                    // integer up to 999, a comma, a digit from 1 to 9, and a
                                    // comma. Twelve hex digits follow at offsets 6 to 17; the
                                    // upper-casing lets lower-case hex pass. Example:
                                    // "123,2,0123456789ab" passes and is stored as
                                    // "123,2,0123456789AB". Characters after offset 17 are not
                                    // checked and are stored with the rest.
                                    if ((Convert.ToInt32(value.Substring(0, 3)) <= 999) && (value[3] == ',') && ((char.IsDigit(value[4]) && (value[4] != '0'))) && (value[5] == ','))
                                    {
                                        for (pos = 6; pos < 6 + 6 * 2; pos++)
                                        {
                                            // Any non-hex character among the twelve sets value to
                                            // null, which blocks storing it.
                                            if (((value[pos] >= 'A') && (value[pos] <= 'F')) || char.IsDigit(value[pos])) { }
                                            else { value = null; break; }
                                        }
                                        if (value != null)
                                        {
                                            if (key == "ODA1=") ODA1 = value;
                                            else ODA2 = value;
                                        }
                                    }
                                }
                                catch (SystemException ex)
                                {
                                    // A value too short for these offsets, or with a non-numeric
                                    // prefix, throws. Unlike the other cases, the exception text
                                    // is shown in a message box, and loading then continues with
                                    // the next line.
                                    MessageBox.Show(ex.ToString());
                                }
                                break;
                            }
                        case "ONEWAY=":
                            {
                                if (value == "1")
                                {
                                    oneway_link = true;
                                }
                                else if (value == "0")
                                {
                                    oneway_link = false;
                                }
                                break;
                            }
                        case "DEVICE=":
                            {
                                // Codes 0 and 1 both run the uSBToolStripMenuItem720 handler, 2
                                // and 3 the uSBToolStripMenuItem730 handler, 4 to 6 the port1TCP
                                // handler, and 7 the Device703 handler. Any other value also runs
                                // the uSBToolStripMenuItem730 handler. The codes 1, 3 and 6 that
                                // Get_send_string writes therefore come back as the USB or TCP
                                // choices.
                                switch (value)
                                {
                                    case "0":
                                        {
                                            uSBToolStripMenuItem720_Click(null, null);
                                            break;
                                        }
                                    case "1":
                                        {
                                            uSBToolStripMenuItem720_Click(null, null);
                                            break;
                                        }
                                    case "2":
                                        {
                                            uSBToolStripMenuItem730_Click(null, null);
                                            break;
                                        }
                                    case "3":
                                        {
                                            uSBToolStripMenuItem730_Click(null, null);
                                            break;
                                        }
                                    case "4":
                                        {
                                           port1TCPToolStripMenuItem_Click(null, null);
                                            break;
                                        }
                                    case "5":
                                        {
                                            port1TCPToolStripMenuItem_Click(null, null);
                                            break;
                                        }
                                    case "6":
                                        {
                                            port1TCPToolStripMenuItem_Click(null, null);
                                            break;
                                        }
                                    case "7":
                                        {
                                            Device703ToolStripMenuItem_Click(null, null);
                                            break;
                                        }
                                    default:
                                        {
                                            uSBToolStripMenuItem730_Click(null, null);
                                            break;
                                        }
                                }
                                
                                break;
                            }
                    }

                }
                settings_file.Close();
            }
        }

        /// <summary>
        /// Keeps TATIMEi, the number Get_send_string sends as TATIME=, in step with the box. Text
        /// that does not parse as a byte, such as "", "abc" or "300", resets both the box and the
        /// number to 60.
        /// </summary>
        private void TATIME_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TATIMEi = Convert.ToByte(TATIME.Text);
            }
            catch (Exception)
            {
                TATIME.Text = "60";
                TATIMEi = 60;
            }
        }

        /// <summary>
        /// Builds the command line for one numbered setting as "KEY=value" plus "\r". The RTPCFG,
        /// RTP, RTPDEFAULT, RTPRUN, RTPTOG, ODA1, ODA2 and ONEWAY lines end in "\r\n" instead. An
        /// empty string means nothing to send: an index with no case, such as 43 or 60, a setting
        /// that is switched off or out of range, or an AF slot past the checked frequencies. Each
        /// call moves the progress bar one step, up to its maximum.
        /// </summary>
        private string Get_send_string(int index)
        {
            int i;
            // Counts checked AF items from 1 as the list is walked.
            int af_index = 1;
            string temp_string = "";

            if (toolStripProgressBar1.Value < toolStripProgressBar1.Maximum) toolStripProgressBar1.Value += 1;
            switch (index)
            {
                case (0):
                    {
            
                        // Index 0 gives a fixed line that uses no control values.
                        return "AF0=0\r";
                    }

                case (1):
                case (2):
                case (3):
                case (4):
                case (5):
                case (6):
                case (7):
                case (8):
                case (9):
                case (10):
                case (11):
                case (12):
                case (13):
                case (14):
                case (15):
                case (16):
                case (17):
                case (18):
                case (19):
                case (20):
                case (21):
                case (22):
                case (23):
                case (24):
                case (25):
                    {
                        // Returns the index-th checked item in list order, so the AF numbers sent
                        // run consecutively from AF1 whatever the item positions are. Example:
                        // with items 2 and 9 checked, index 1 sends item 2 as AF1, index 2 sends
                        // item 9 as AF2, and index 3 returns "". The last four characters of the
                        // item text are cut off before sending.
                        for (i = 0; i < AF.Items.Count; i++)
                        {
                            if (AF.GetItemChecked(i))
                            {
                                if (af_index == index)
                                {
                                    return "AF" + af_index.ToString() + "=" +
                                            AF.Items[i].ToString().Remove(AF.Items[i].ToString().Length - 4) + "\r";
                                }
                                af_index++;
                            }
                        }
                        return "";
                    }
                case (26):
                    {

                        return "DPS=" + DPS.Text + "\r";
                    }
                case (27):
                    {
                        // On the 703 and 720, entry 2 is sent as 8, the reverse of Set_data's
                        // PARSE= mapping; the 730 sends the index as it is. With none of the three
                        // device items checked, the break leads to the empty string at the end.
                        if (Device703ToolStripMenuItem.Checked || Device720ToolStripMenuItem.Checked)
                        {
                            if (Parse.SelectedIndex == 2)
                                return "PARSE=8\r";
                            else
                                return "PARSE=" + Parse.SelectedIndex.ToString() + "\r";
                        }
                        else if (Device730ToolStripMenuItem.Checked)
                        {
                            return "PARSE=" + Parse.SelectedIndex.ToString() + "\r";

                        }
                        break;
                    }
                case (28):
                    {

                        return "PS=" + PS.Text + "\r";
                    }
                case (29):
                    {

                        return "DPSS=" + DPSS.SelectedIndex.ToString() + "\r";
                    }
                case (30):
                    {

                        return "TEXT=" + Radiotext.Text + "\r";
                    }
                case (31):
                    {

                        return "DRTS=" + DRTS.SelectedIndex.ToString() + "\r";
                    }
                case (32):
                    {

                        return "PI=" + PI.Text + "\r";
                    }
                case (33):
                    {

                        // Convert.ToByte on a bool gives 1 for true and 0 for false, the form
                        // Set_data expects for its on/off keys.
                        return "USA=" + Convert.ToByte(rBDSUSAMexCandaToolStripMenuItem.Checked).ToString() + "\r";
                    }
                case (34):
                    {

                        return "MS=" + Convert.ToByte(MusicToolStripMenuItem.Checked).ToString() + "\r";
                    }
                case (35):
                    {

                        return "DI=" + Convert.ToByte(StereoToolStripMenuItem.Checked).ToString() + "\r";
                    }
                case (36):
                    {

                        return "TP=" + Convert.ToByte(TP.Checked).ToString() + "\r";
                    }
                case (37):
                    {
                        return "TA=" + Convert.ToByte(TA.Checked).ToString() + "\r";
                    }
                case (38):
                    {
                        // TATIMEi is sent rather than the box text, so the number is the one
                        // TATIME_TextChanged parsed, 60 after a bad entry.
                        return "TATIME=" + TATIMEi.ToString() + "\r";
                    }
                case (39):
                    {

                        return "PTY=" + PTY.SelectedIndex.ToString() + "\r";
                    }
                case (40):
                    {
                        // SPEED indexes SPEED_list, so only codes 0 to 7 are sent; any larger code
                        // gives "".
                        if (SPEED <= 7)
                        {
                            return "SPEED=" + SPEED_list[SPEED].ToString() + "\r";
                        }
                        else
                            return "";
                    }
                case (41):
                    {
                        // Only the "no" item is consulted, so HEADER=1 goes out whenever that item
                        // is unchecked.
                        if (headernoToolStripMenuItem.Checked)
                            return "HEADER=0\r";
                        else
                            return "HEADER=1\r";
                    }
                case (42):
                    {

                        return "ECHO=" + ECHO_comboBox.SelectedIndex.ToString() + "\r";
                    }
                case (44):
                    {

                        // The default strings and timers go out as stored; their limits were
                        // checked where they were set.
                        return "DPSDEFAULT=" + DPSDEFAULT + "\r";
                    }
                case (45):
                    {

                        return "DPSTIMER=" + DPSTIMER + "\r";
                    }
                case (46):
                    {

                        return "RDS=" + Convert.ToByte(RDSenable.Checked).ToString() + "\r";
                    }
                case (47):
                    {

                        // The selected index is sent as a number, the form CT= is read back in.
                        return "CT=" + Convert.ToByte(CT_combobox.SelectedIndex).ToString() + "\r";
                    }
                case (48):
                    {

                        return "DHCP=" + Convert.ToByte(DHCP.Checked).ToString() + "\r";
                    }
                case (49):
                    {

                        // TIME and DATE come from the PC clock at the moment of the call, "HH"
                        // being 24-hour time. In the date format, '/' is replaced by the current
                        // culture's date separator.
                        return "TIME=" + System.DateTime.Now.ToString("HH:mm:ss") + "\r";
                    }
                case (50):
                    {

                        return "DATE=" + System.DateTime.Now.ToString("MM/dd/yy") + "\r";
                    }
                case (51):
                    {
                        temp_string = "UTC=";
                        // The offset sent is the standard-time offset in hours, since one hour is
                        // taken off while daylight saving is in effect. Example: a zone one hour
                        // ahead of UTC reports 2 on daylight saving time, which becomes 1 and is
                        // sent as "UTC=+1". A positive offset gets an explicit '+', a negative one
                        // carries its own '-', and zero is sent as "UTC=0".
                        double UTC_DATA = TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).TotalHours;
                        if (TimeZone.CurrentTimeZone.IsDaylightSavingTime(System.DateTime.Now) == true)
                        {
                            UTC_DATA = UTC_DATA - 1;
                        }
                        if (UTC_DATA > 0)
                        {
                            temp_string = temp_string + "+";
                        }

                        return temp_string += UTC_DATA.ToString() + "\r";
                    }
                // The port boxes are sent as their text stands.
                case 52: return "PORT1=" + PORT1.Text + "\r";
                case 53: return "PORT2=" + PORT2.Text + "\r";
                case 54: return "PORT3=" + PORT3.Text + "\r";

                case 55:
                    {
                        // The password goes out only on the first call after the password dialog
                        // sets NETPASS_set. Clearing the flag here leaves it out of later writes
                        // until it is edited again.
                        if (NETPASS_set == true)
                        {
                            NETPASS_set = false;
                            return "NETPASS=" + NETPASS + "\r";
                        }
                        else
                            return "";
                    }
                case 56:
                    {
                        // With DHCP checked, the static address lines for indexes 56 to 59 are all
                        // left out.
                        if (DHCP.Checked == true)
                            return "";
                        return "IP=" + IP.Text + "\r";
                    }

                case 57:
                    {
                        if (DHCP.Checked == true)
                            return "";
                        return "GATEWAY=" + GATEWAY.Text + "\r";
                    }
                case 58:
                    {
                        if (DHCP.Checked == true)
                            return "";
                        return "SUBNET=" + SUBNET.Text + "\r";
                    }

                case 59:
                    {
                        if (DHCP.Checked == true)
                            return "";
                        // Sent as DNS1=, one of the two keys Set_data accepts for this box.
                        return "DNS1=" + DNS.Text + "\r";
                    }
                case 61:
                    {
                        // The DynDNS mode, host, user and password are sent as stored, the
                        // password included, even though Set_data never loads it back.
                        return "DynDNS=" + DynDNS_mode.ToString() + "\r";
                    }

                case 62:
                    {
                        return "DynDNSHost=" + DynDNS_Host + "\r";
                    }
                case 63:
                    {
                        return "DynDNSUser=" + DynDNS_User + "\r";
                    }
                case 64:
                    {
                        return "DynDNSPass=" + DynDNS_Pass + "\r";
                    }
     
                case 65:
                    {
                        // The setting is written as one hex digit, so only 0 to 15 can be sent,
                        // and Set_data reads it back in base 16. Example: 12 is sent as "UECP=C".
                        if (UECPdata > 15) return "";
                        else return "UECP=" + string.Format("{0:X1}", UECPdata) + "\r";
                    }
                case 66:
                    {
                        return "SITE=" + UECP_Site_Address + "\r";
                    }
                case 67:
                    {
                        return "ENCODER=" + UECP_Encoder_Address + "\r";
                    }
                    
                case 68:
                    { 
                        return "SCHEDULE=" + Convert.ToByte(schedule_enabled).ToString() + "\r";
                    }
                case 69:
                    {

                        return "PTYN=" + PTYN.Text + "\r";
                    }
                case 70:
                    {

                        // A level is sent only while SetRDSlevel holds a value of zero or more.
                        // Resetting it to -1 afterwards makes later calls return "" until a new
                        // level is set. The label shows the level with two decimals and "Vpp", its
                        // old text kept in RDSlevel_label_backup. If a step throws, the error goes
                        // to the debug box and temp_string is returned as it stands.
                        if (SetRDSlevel >= 0)
                        {
                            try
                            {
                                temp_string = "RDSlevel=" + string.Format("{0:0.00}", SetRDSlevel) + "\r";
                                RDSlevel_label_backup = RDSlevel_label.Text;
                                RDSlevel_label.Text = "RDS Level=" + string.Format("{0:0.00}", SetRDSlevel) + "Vpp";
                                SetRDSlevel = -1;
                            }
                            catch (SystemException ex)
                            {
                                Debug_textbox.Text += "Data parsing Error\n" + ex.ToString();
                            }

                            return temp_string;
                        }
                        else
                            return "";
                    }
                case 71:
                    {
                        // The delay box text is sent unchecked; Set_data only takes values up to
                        // 60.
                        return "DELAY=" + delay_textbox.Text + "\r";
                    }
                case 72:
                    {

                        return "RTDEFAULT=" + RTDEFAULT + "\r";
                    }
                case 73:
                    {

                        return "RTTIMER=" + RTTIMER + "\r";
                    }
                case 74:
                    {
                        // One hex digit, a comma and four hex digits, e.g. {10, 1} gives
                        // "RTPCFG=A,0001", the layout that Set_data and the RT+ dialog read.
                        return "RTPCFG=" + string.Format("{0:X1}", RTPCFG_command[0]) + "," + string.Format("{0:X4}", RTPCFG_command[1]) + "\r\n";
                    }
                case 75:
                    {
                        temp_string = "RTP=";
                        // When entries 0 and 3 are both zero, the whole set goes out as "RTP=0";
                        // otherwise all six go out as two-digit fields. Example: {1, 2, 3, 4, 5,
                        // 6} gives "RTP=01,02,03,04,05,06". The loop writes entries 0 to 4, each
                        // with a comma, and leaves i at 5 for the last one.
                        if ((RTP_command[0].ToString("00") == "00") && (RTP_command[3].ToString("00") == "00"))
                        {
                            temp_string += "0";
                        }
                        else
                        {
                            for (i = 0; i < 5; i++)
                            {
                                temp_string += RTP_command[i].ToString("00") + ",";
                            }
                            temp_string += RTP_command[i].ToString("00");
                        }
                        return temp_string + "\r\n";
                    }
                case 76:
                    {
                        temp_string = "RTPDEFAULT=";
                        // Same rule and layout as RTP= above.
                        if ((RTPDEFAULT_command[0].ToString("00") == "00") && (RTPDEFAULT_command[3].ToString("00") == "00"))
                        {
                            temp_string += "0";
                        }
                        else
                        {
                            for (i = 0; i < 5; i++)
                            {
                                temp_string += RTPDEFAULT_command[i].ToString("00") + ",";
                            }
                            temp_string += RTPDEFAULT_command[i].ToString("00");
                        }
                        return temp_string + "\r\n";
                    }
                case 77:
                    {
                        // RTPRUN and RTPTOG are sent as the text stored after their range checks.
                        return "RTPRUN=" + RTPRUN + "\r\n";
                    }
                case 78:
                    {
                        return "RTPTOG=" + RTPTOG + "\r\n";
                    }
                case 79:
                    {
                        // The ODA strings are sent exactly as stored, already checked for their
                        // layout where they were set.
                        return "ODA1=" + ODA1 + "\r\n";

                    }
                case 80:
                    {
                        return "ODA2=" + ODA2 + "\r\n";
                    }

                case 97:
                    {
                        return "ONEWAY=" + Convert.ToByte(oneway_link).ToString() + "\r\n";
                    }

                case 98:
                    {
                        // The first checked connection item in this order decides the code; with
                        // none checked, code 2 is sent, the same as for uSBToolStripMenuItem730.
                        // No branch produces 5.
                        if (uSBToolStripMenuItem720.Checked)
                        {
                            return "DEVICE=0\r";

                        }
                        else if (rS232ToolStripMenuItem720.Checked)
                        {
                            return "DEVICE=1\r";
                        }
                        else if (uSBToolStripMenuItem730.Checked)
                        {
                            return "DEVICE=2\r";

                        }
                        else if (rS232ToolStripMenuItem730.Checked)
                        {
                            return "DEVICE=3\r";

                        }
                        else if (port1TCPToolStripMenuItem.Checked)
                        {
                            return "DEVICE=4\r";
                        }
                        else if (port3UDPToolStripMenuItem.Checked)
                        {
                            return "DEVICE=6\r";
                        }
                        else if (Device703ToolStripMenuItem.Checked)
                        {
                            return "DEVICE=7\r";
                        }
                        else
                            return "DEVICE=2\r";
                    }  
                // Index -1 gives a line holding one space, and index 99 gives the bare word SAVE
                // with no '='.
                case (-1):
                {
                    return " \r";
                }          
                case (99):
                    {
                        return "SAVE\r";
                    }
                default:
                    return "";
            }
            return "";
            }
        /// <summary>
        /// Opens the Terminal dialog with timer1 stopped, preselecting its connection from the
        /// checked menu items. The dialog gets the serial port, the address, a port number and
        /// usb_int. serialPort1 is closed before the hand-over and again after the dialog, so the
        /// port is closed when the form resumes.
        /// </summary>
        private void terminalToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Terminal t = new Terminal();
            timer1.Enabled = false;
            t.Location = new Point(Location.X + 50, Location.Y + 25);
            try
            {

                // RS232 items select entry 0, USB items 1, TCP on port 1 entry 2, and anything
                // else, UDP or the 703 included, entry 3.
                if(rS232ToolStripMenuItem720.Checked || rS232ToolStripMenuItem730.Checked)
                {

                    t.comboBox1.SelectedIndex = 0;
                }
                else if(uSBToolStripMenuItem720.Checked || uSBToolStripMenuItem730.Checked)
                {
                    t.comboBox1.SelectedIndex = 1;
                }
                else if (port1TCPToolStripMenuItem.Checked)
                {
                    t.comboBox1.SelectedIndex = 2;
                }
                else
                {
                    t.comboBox1.SelectedIndex = 3;

                }

                if (serialPort1.IsOpen)
                    serialPort1.Close();
                // The terminal gets the same SerialPort object as serialPort1, so whatever it sets
                // on serialPort3 also applies to serialPort1.
                t.serialPort3 = serialPort1;

                t.textBox1.Text = IP_readwrite.Text;
                // The port number follows the connection: PORT1 for TCP, PORT3 for UDP, otherwise
                // the fixed 10001.
                if (port1TCPToolStripMenuItem.Checked)
                    t.textBox2.Text = PORT1.Text;
                else if (port3UDPToolStripMenuItem.Checked)
                    t.textBox2.Text = PORT3.Text;
                else
                    t.textBox2.Text = "10001";
                
                t.usb_int2 = usb_int;
                t.ShowDialog();
                this.BringToFront();
                this.Activate();
                if (serialPort1.IsOpen)
                    serialPort1.Close();
            }
            catch (Exception)
            {
                // If any step above throws, the dialog is shown with entry 1 preselected, possibly
                // a second time, without the rest of the hand-over.
                t.comboBox1.SelectedIndex = 1;
                t.ShowDialog();
                this.BringToFront();
                this.Activate();
            }
            timer1.Enabled = true;
            t.Dispose();
            // Setting TopMost on and then off brings the form above other windows without leaving
            // it always on top.
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Opens the Scheduler with timer1 stopped. It gets the form's position for its own add
        /// windows, the enable and include flags, and SCHEDULER_CAPACITY. Only the two flags come
        /// back, and only on OK.
        /// </summary>
        private void schedulerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Scheduler t = new Scheduler();
            timer1.Enabled = false;
            t.Location = new Point(Location.X + 50, Location.Y + 25);
            t.SchAdd_x = Location.X + 50;
            t.SchAdd_y = Location.Y + 25;
            t.enable_box.Checked = schedule_enabled;
            t.Schedule_include.Checked = schedule_include;
            t.SCHEDULER_CAPACITY = SCHEDULER_CAPACITY;
            if (t.ShowDialog() == DialogResult.OK)
            {
                schedule_enabled = t.enable_box.Checked;
                schedule_include = t.Schedule_include.Checked;
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            // Repaints the form once the dialog is gone and polling has restarted.
            this.Refresh();
        }

        /// <summary>
        /// Edits the dynamic DNS settings with timer1 stopped. The four fields are copied into a
        /// modal dialog whose tooltips follow toolTip1, and they come back only on OK, with no
        /// checks; Cancel keeps them all.
        /// </summary>
        private void dynDNSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DynDNS t = new DynDNS();

            t.Location = new Point(Location.X + 100, Location.Y + 50);
            t.toolTip1.Active = toolTip1.Active;
            timer1.Enabled = false;

            // The stored mode becomes the combo box index, so it has to be a valid entry; Set_data
            // only stores 0 to 3.
            t.DynDNS_mode.SelectedIndex = this.DynDNS_mode;
            t.DynDNS_Host.Text = this.DynDNS_Host;
            t.DynDNS_User.Text = this.DynDNS_User;
            t.DynDNS_Pass.Text = this.DynDNS_Pass;
            t.ShowDialog();
            if (t.DialogResult == DialogResult.OK)
            {
                this.DynDNS_mode = t.DynDNS_mode.SelectedIndex;
                this.DynDNS_Host = t.DynDNS_Host.Text;
                this.DynDNS_User = t.DynDNS_User.Text;
                this.DynDNS_Pass = t.DynDNS_Pass.Text;
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;

        }
        /// <summary>
        /// Clamps the DPSTIMER string field, not a text box: an integer above 255 becomes "255",
        /// and text that is not an integer becomes "0". Example: "300" becomes "255" and "abc"
        /// becomes "0". The RT+ dialog handler calls it after reading its values.
        /// </summary>
        private void DPSTIMER_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (Convert.ToInt32(DPSTIMER) > 255)
                    DPSTIMER = "255";
            }
            catch (SystemException)
            {
                DPSTIMER = "0";
            }

        }

        /// <summary>
        /// Edits the TCP password with polling paused. On OK the password is kept and flagged, so
        /// the next WRITE sends NETPASS= once. Cancelling keeps the old password.
        /// </summary>
        private void passwordsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Password t = new Password();

            t.Location = new Point(Location.X + 100, Location.Y + 50);
            t.toolTip1.Active = toolTip1.Active;
            timer1.Enabled = false;

            t.password_field.Text = this.NETPASS;
            t.ShowDialog();
            if (t.DialogResult == DialogResult.OK)
            {
                this.NETPASS = t.password_field.Text;
                // Get_send_string clears this flag once it has built the NETPASS= line.
                this.NETPASS_set = true;
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Edits the UECP setting and the UECP site and encoder addresses with polling paused. On
        /// OK each value is taken only when Set_data would take it (the setting 0 to 15, as it is
        /// sent as one hex digit); a refused value keeps the old one. Cancelling keeps them all.
        /// </summary>
        private void uECPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UECP t = new UECP();

            t.Location = new Point(Location.X + 100, Location.Y + 50);
            t.toolTip1.Active = toolTip1.Active;
            timer1.Enabled = false;

            // The setting is shown and read back in decimal, though Get_send_string sends it as
            // hex.
            t.UECPdata.Text = this.UECPdata.ToString();
            t.UECP_Site_Address.Text = this.UECP_Site_Address;
            t.UECP_Encoder_Address.Text = this.UECP_Encoder_Address;
            t.ShowDialog();
            if (t.DialogResult == DialogResult.OK)
            {
                // Convert.ToByte refuses negatives and values above 255, so with the check only 0
                // to 15 is taken. Each value has its own try, so a bad site address does not block
                // a good encoder address.
                try { if (Convert.ToByte(t.UECPdata.Text) <= 15) this.UECPdata = Convert.ToByte(t.UECPdata.Text); }
                catch { }
                try { if ((Convert.ToInt32(t.UECP_Site_Address.Text) <= 1023) && (Convert.ToInt32(t.UECP_Site_Address.Text) >= 0)) this.UECP_Site_Address = t.UECP_Site_Address.Text; }
                catch { }
                try { if ((Convert.ToInt32(t.UECP_Encoder_Address.Text) <= 63) && (Convert.ToInt32(t.UECP_Encoder_Address.Text) >= 0)) this.UECP_Encoder_Address = t.UECP_Encoder_Address.Text; }
                catch { }
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Edits the RT+ settings and the default DPS and radiotext with their timers, with
        /// polling paused. On OK each value is taken only when Set_data would take it; a refused
        /// value keeps the old one. RTP and RTPDEFAULT are taken as sets of six numbers from 0 to
        /// 99, since each is sent as two digits. Cancelling keeps them all.
        /// </summary>
        private void rTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RTP t = new RTP();
            // The boxes are held in arrays so one index walks RTP_command and RTPDEFAULT_command
            // alike.
            TextBox[] rtp = { t.RTP0, t.RTP1, t.RTP2, t.RTP3, t.RTP4, t.RTP5 };
            TextBox[] rtpdefault = { t.RTPDEFAULT0, t.RTPDEFAULT1, t.RTPDEFAULT2, t.RTPDEFAULT3, t.RTPDEFAULT4, t.RTPDEFAULT5 };
            int[] temp = new int[6];
            int i;

            t.Location = new Point(Location.X + 100, Location.Y + 50);
            t.toolTip1.Active = toolTip1.Active;
            timer1.Enabled = false;

            // Entries are shown as two digits, the width they are sent in.
            for (i = 0; i < 6; i++)
            {
                rtp[i].Text = RTP_command[i].ToString("00");
                rtpdefault[i].Text = RTPDEFAULT_command[i].ToString("00");
            }
            t.RTPCFG0.Text = string.Format("{0:X1}", RTPCFG_command[0]);
            t.RTPCFG1.Text = string.Format("{0:X4}", RTPCFG_command[1]);
            t.RTPRUN.Text = this.RTPRUN;
            t.RTPTOG.Text = this.RTPTOG;
            t.DPSDEFAULT.Text = this.DPSDEFAULT;
            t.DPSTIMER.Text = this.DPSTIMER;
            t.RTDEFAULT.Text = this.RTDEFAULT;
            t.RTTIMER.Text = this.RTTIMER;
            t.ShowDialog();
            if (t.DialogResult == DialogResult.OK)
            {
                try
                {
                    // All six boxes are parsed into temp and checked against 0 to 99 before any is
                    // copied, so one bad box leaves all of RTP_command unchanged. Example: "05",
                    // "7", "x", ... throws on "x", and nothing is taken.
                    for (i = 0; i < 6; i++)
                    {
                        temp[i] = Convert.ToInt32(rtp[i].Text);
                        if ((temp[i] < 0) || (temp[i] > 99)) throw new FormatException();
                    }
                    temp.CopyTo(RTP_command, 0);
                }
                catch { }
                try
                {
                    // temp is reused for the defaults with the same all-or-nothing rule.
                    for (i = 0; i < 6; i++)
                    {
                        temp[i] = Convert.ToInt32(rtpdefault[i].Text);
                        if ((temp[i] < 0) || (temp[i] > 99)) throw new FormatException();
                    }
                    temp.CopyTo(RTPDEFAULT_command, 0);
                }
                catch { }
                try
                {
                    // One hex digit and four hex digits, as Set_data reads RTPCFG=.
                    if (Convert.ToUInt16(t.RTPCFG0.Text, 16) <= 0xF)
                    {
                        // Both parts are parsed before either entry is written, so a bad second
                        // part leaves both entries as they were. The second part is bounded only
                        // by UInt16, up to FFFF.
                        temp[0] = Convert.ToUInt16(t.RTPCFG0.Text, 16);
                        temp[1] = Convert.ToUInt16(t.RTPCFG1.Text, 16);
                        RTPCFG_command[0] = temp[0];
                        RTPCFG_command[1] = temp[1];
                    }
                }
                catch { }
                // The same limits as Set_data: RTPRUN 0 to 2 and RTPTOG 0 to 3, with negatives
                // refused by UInt16.
                try { if (Convert.ToUInt16(t.RTPRUN.Text) <= 2) this.RTPRUN = t.RTPRUN.Text; }
                catch { }
                try { if (Convert.ToUInt16(t.RTPTOG.Text) <= 3) this.RTPTOG = t.RTPTOG.Text; }
                catch { }
                if (t.DPSDEFAULT.Text.Length <= DPS_SIZE) this.DPSDEFAULT = t.DPSDEFAULT.Text;
                try { if (Convert.ToInt32(t.DPSTIMER.Text) <= 255) this.DPSTIMER = t.DPSTIMER.Text; }
                catch { }
                // Runs whether or not the dialog's timer was taken, so the stored DPSTIMER text is
                // re-checked either way.
                DPSTIMER_TextChanged(null, null);
                if (t.RTDEFAULT.Text.Length <= 64) this.RTDEFAULT = t.RTDEFAULT.Text;
                try { if (Convert.ToInt32(t.RTTIMER.Text) <= 255) this.RTTIMER = t.RTTIMER.Text; }
                catch { }
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Edits the two ODA auto-repeat strings with polling paused. On OK each is taken, upper
        /// case, only when Set_data would take it ("ddd,n,hhhhhhhhhhhh"); a refused one keeps the
        /// old value. Cancelling keeps both.
        /// </summary>
        private void oDAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ODA t = new ODA();
            string[] oda = new string[2];
            int i, pos;

            t.Location = new Point(Location.X + 100, Location.Y + 50);
            t.toolTip1.Active = toolTip1.Active;
            timer1.Enabled = false;

            t.ODA1.Text = this.ODA1;
            t.ODA2.Text = this.ODA2;
            t.ShowDialog();
            if (t.DialogResult == DialogResult.OK)
            {
                // Upper-cased first so lower-case hex digits pass the check below and are stored
                // in upper case.
                oda[0] = t.ODA1.Text.ToUpper();
                oda[1] = t.ODA2.Text.ToUpper();
                for (i = 0; i < 2; i++)
                {
                    try
                    {
                        // The same "ddd,n," prefix and twelve-hex-digit check as Set_data's ODA
                        // case. A value too short throws and is skipped silently, unlike in
                        // Set_data.
                        if ((Convert.ToInt32(oda[i].Substring(0, 3)) <= 999) && (oda[i][3] == ',') && ((char.IsDigit(oda[i][4]) && (oda[i][4] != '0'))) && (oda[i][5] == ','))
                        {
                            for (pos = 6; pos < 6 + 6 * 2; pos++)
                            {
                                if (((oda[i][pos] >= 'A') && (oda[i][pos] <= 'F')) || char.IsDigit(oda[i][pos])) { }
                                else { oda[i] = null; break; }
                            }
                            if (oda[i] != null)
                            {
                                if (i == 0) this.ODA1 = oda[i];
                                else this.ODA2 = oda[i];
                            }
                        }
                    }
                    catch { }
                }
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        /// <summary>
        /// Opens the DST table with polling paused. The form saves DST.csv itself on OK; only the
        /// "Update Encoder on Next Write" flag is copied in and, on OK, back.
        /// </summary>
        private void daylightSavingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DST t = new DST();

            t.Location = new Point(Location.X + 50, Location.Y + 25);
            timer1.Enabled = false;

            t.Include.Checked = DST_include;
            // Only the include flag is exchanged; it comes back on OK.
            if (t.ShowDialog() == DialogResult.OK)
            {
                DST_include = t.Include.Checked;
            }

            this.BringToFront();
            this.Activate();
            timer1.Enabled = true;
            this.Refresh();
        }

        /// <summary>
        /// Shows the debug column (Debug_textbox and its Clear button, right of everything else)
        /// by widening the form, or hides it by narrowing the form again.
        /// </summary>
        private void debugToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if (debugToolStripMenuItem.Checked)
            {
                this.Width = form1width_max;
            }
            else
            {
                this.Width = form1width_min;
            }
        }

        /// <summary>
        /// The "Clear Debug" button: empties the debug box.
        /// </summary>
        private void debug_button_Click(object sender, EventArgs e)
        {
            Debug_textbox.Text = "";
        }

        /// <summary>
        /// Keeps the newest traffic in view by moving the caret to the end of the debug box.
        /// </summary>
        private void Debug_textbox_TextChanged(object sender, EventArgs e)
        {
            Debug_textbox.SelectionStart = Debug_textbox.Text.Length;
            Debug_textbox.ScrollToCaret();
        }

        /// <summary>
        /// The item stays hidden and no update protocol exists, so nothing is done.
        /// </summary>
        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Tick handler with an empty body; ticks have no effect.
        /// </summary>
        private void UpdateFirmwaretimer_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns event i of schedule.csv, counted from 1, as
        /// "SCHEDULE&lt;i&gt;=time,duration,date,weekday,text\r". Returns null past the last event,
        /// when the file is missing or its header is not the scheduler's, and for a line that
        /// Scheduler_Load could not read. Never throws.
        /// </summary>
        private string Schedule_Read_from_CSV(int i)
        {
            string line = null;
            string result;
            int n;

            try
            {
                // An index below 1 is refused before the file is opened.
                if (i < 1) return null;
                using (StreamReader r = new StreamReader("schedule.csv"))
                {
                    // The first line must match the scheduler's header exactly, trailing comma
                    // included. The loop then reads i more lines and keeps the last, so i = 1
                    // gives the first event.
                    if (r.ReadLine() != "Time,Duration,Date,Weekday,Text,") return null;
                    for (n = 1; n <= i; n++)
                    {
                        line = r.ReadLine();
                        if (line == null) return null;
                    }
                }

                // As Scheduler_Load reads it: the first four fields end at the next comma, and
                // the text runs up to the last comma, so it may hold commas itself.
                result = "SCHEDULE" + i.ToString() + "=";
                // Example: for i = 3 the row "a,b,c,d,Hi, there," gives "SCHEDULE3=a,b,c,d,Hi,
                // there\r". A row with fewer than five commas makes IndexOf or LastIndexOf return
                // -1, Substring throws, and the catch returns null.
                for (n = 0; n < 4; n++)
                {
                    result += line.Substring(0, line.IndexOf(',')) + ",";
                    line = line.Substring(line.IndexOf(',') + 1);
                }
                return result + line.Substring(0, line.LastIndexOf(',')) + "\r";
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Rewrites schedule.csv, in the form the Scheduler saves, from the "SCHEDULE&lt;n&gt;=row"
        /// lines of a SCHEDULE? reply, in their order. The closing "SCHEDULE=0|1" line and other
        /// lines are skipped (Set_data takes the enable flag from the ?? reply). A reply without
        /// rows leaves the file alone. Never throws.
        /// </summary>
        private void Schedule_Write_to_CSV(string reply)
        {
            List<string> rows = new List<string>();
            string line;
            int pos, n;

            try
            {
                // NUL characters are removed before splitting into lines. A null reply throws and
                // is caught, and the file is left alone.
                StringReader r = new StringReader(reply.Replace("\0", ""));
                while ((line = r.ReadLine()) != null)
                {
                    pos = line.IndexOf('=');
                    // Only "SCHEDULE", one or more digits and "=" mark a row: pos > 8 rejects
                    // "SCHEDULE=1", and the digit loop rejects "SCHEDULEX2=". The number itself is
                    // not used, and rows keep the reply's order. Example: "SCHEDULE2=a,b,c,d,Hi"
                    // is stored as "a,b,c,d,Hi,"; the added comma is the one
                    // Schedule_Read_from_CSV ends the text at.
                    if (line.StartsWith("SCHEDULE") && (pos > 8))
                    {
                        for (n = 8; n < pos; n++)
                        {
                            if (!char.IsDigit(line[n])) break;
                        }
                        if (n == pos) rows.Add(line.Substring(pos + 1) + ",");
                    }
                }
                // Returning before the writer is created leaves the existing file untouched.
                if (rows.Count == 0) return;

                // Creates schedule.csv or overwrites it from the start.
                using (StreamWriter w = new StreamWriter("schedule.csv"))
                {
                    w.WriteLine("Time,Duration,Date,Weekday,Text,");
                    foreach (string row in rows)
                    {
                        w.WriteLine(row);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns row i of DST.csv, counted from 1, as "DST=start,end\r". Returns null past the
        /// last row, when the file is missing or its header is not "Start,End,", and for a row
        /// that DST_Load would not show (an end month of "00" ends the table there). Never throws.
        /// </summary>
        private string DST_Read_from_CSV(int i)
        {
            string line = null;
            string start;
            int n;

            try
            {
                if (i < 1) return null;
                using (StreamReader r = new StreamReader("DST.csv"))
                {
                    if (r.ReadLine() != "Start,End,") return null;
                    for (n = 1; n <= i; n++)
                    {
                        line = r.ReadLine();
                        if (line == null) return null;
                    }
                }

                // A row reads "mm/dd/yy,mm/dd/yy,", so characters 9 and 10 are the end month. A
                // row shorter than 11 characters throws and gives null.
                if ((line[9] == '0') && (line[10] == '0')) return null;
                start = line.Substring(0, line.IndexOf(','));
                line = line.Substring(line.IndexOf(',') + 1);
                // The start and end fields are returned without the row's closing comma. A row
                // with fewer than two commas throws and gives null.
                return "DST=" + start + "," + line.Substring(0, line.IndexOf(',')) + "\r";
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Rewrites DST.csv, in the form the DST dialog saves, from the "DST=mm/dd/yy,mm/dd/yy"
        /// lines of a DST? reply, at most 10 (the dialog's rows). Other lines are skipped, and a
        /// reply without rows leaves the file alone. Never throws.
        /// </summary>
        private void DST_Write_to_CSV(string reply)
        {
            List<string> rows = new List<string>();
            string line;

            try
            {
                StringReader r = new StringReader(reply.Replace("\0", ""));
                // Reading stops after ten accepted rows, and further DST lines in the reply are
                // ignored.
                while (((line = r.ReadLine()) != null) && (rows.Count < 10))
                {
                    // A line is taken only when it is exactly 21 characters, "DST=" plus 17, with
                    // a comma at index 12, so two eight-character fields sit around that comma.
                    // Their contents are not checked, and an end month of "00" is stored as it is.
                    if (line.StartsWith("DST=") && (line.Length == 4 + 17) && (line[4 + 8] == ','))
                    {
                        // The trailing comma gives the row the layout of the "Start,End," header
                        // that DST_Read_from_CSV expects.
                        rows.Add(line.Substring(4) + ",");
                    }
                }
                if (rows.Count == 0) return;

                // Creates DST.csv or overwrites it, header first.
                using (StreamWriter w = new StreamWriter("DST.csv"))
                {
                    w.WriteLine("Start,End,");
                    foreach (string row in rows)
                    {
                        w.WriteLine(row);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
