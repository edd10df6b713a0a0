/*
 * Saves the form's settings to the per-user registry on closing, and animates the onair label as
 * an 8-character display stepping through the DPS text. onair_timer_Tick moves a window over the
 * text, choosing each next position by Parse, pacing steps by DPSS and skipping ticks by DRTS,
 * with one branch for the 703 and 720 and one for the 730; its position and counters are form
 * fields. onairRESET zeroes them, sets the interval and runs one tick, and runs when PS or Parse
 * changes. Set_DPSS, Set_Parse and Set_ToolTip refit lists and tooltips to the chosen model.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WindowsApplication3
{
    public partial class USBdemo : Form
    {
        private void USBdemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Progress code for the failure message. It is 1 while PS is written, 2 for DPS, and
            // one more per value after that. It is 50 for any AF value and 100 from UECP onward;
            // for example, 102 means the IP write failed.
            int where;
            where = 0;

            try
            {
                // The port is closed in its own try, so a close failure does not stop the saves
                // below.
                if (serialPort1.IsOpen == true)
                {
                    serialPort1.Close();
                }
            }
            catch (Exception)
            {

            }

            try
            {

                // The first checked item in this order sets Device to 0, 1, 2, 3, 4, 6 or 7; if
                // none is checked, Device is not written and keeps its earlier value.
                if (uSBToolStripMenuItem720.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 0);
                }
                else if (rS232ToolStripMenuItem720.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 1);
                }
                else if (uSBToolStripMenuItem730.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 2);
                }
                else if (rS232ToolStripMenuItem730.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 3);
                }
                else if (port1TCPToolStripMenuItem.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 4);
                }
                else if (port3UDPToolStripMenuItem.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 6);
                }
                else if (Device703ToolStripMenuItem.Checked == true)
                {
                    Application.UserAppDataRegistry.SetValue("Device", 7);
                }
                
                where++;

                Application.UserAppDataRegistry.SetValue("PS", PS.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DPS", DPS.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("RTDEFAULT", RTDEFAULT);
                where++;

                Application.UserAppDataRegistry.SetValue("DPSDEFAULT", DPSDEFAULT);
                where++;

                Application.UserAppDataRegistry.SetValue("RTTIMER", RTTIMER);
                where++;

                Application.UserAppDataRegistry.SetValue("DPSTIMER", DPSTIMER);
                where++;

                // An int is stored as a DWORD; SelectedIndex is -1 when nothing is selected.
                Application.UserAppDataRegistry.SetValue("PARSE", Parse.SelectedIndex);
                where++;

                Application.UserAppDataRegistry.SetValue("PS", PS.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DPSS", DPSS.SelectedIndex);
                where++;


                Application.UserAppDataRegistry.SetValue("TEXT", Radiotext.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DRTS", DRTS.SelectedIndex);
                where++;

                Application.UserAppDataRegistry.SetValue("PI", PI.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("PTY", PTY.SelectedIndex);
                where++;

                // A bool is not an int, so SetValue stores it as the text True or False, which
                // readers must parse back.
                Application.UserAppDataRegistry.SetValue("MS", MusicToolStripMenuItem.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("DI", StereoToolStripMenuItem.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("TP", TP.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("TATIME", TATIME.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("HEADER", headeryesToolStripMenuItem.Checked);
                where++;


                Application.UserAppDataRegistry.SetValue("HELP", HelpToolStripMenuItem1.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("USA", rBDSUSAMexCandaToolStripMenuItem.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("RS232_speed", SPEED);
                where++;

                where = 50;
                byte n, x;

                x = 1;
                // Each checked AF item's position, counted from 1, goes into the next key AF1, AF2
                // and so on, stored as text because it is a byte; for example, items 0 and 3
                // checked give AF1 = 1 and AF2 = 4.
                for (n = 0; n < AF.Items.Count; n++)
                {
                    if (AF.GetItemChecked(n) == true)
                    {
                        Application.UserAppDataRegistry.SetValue("AF" + x++, (byte)(n + 1));
                    }
                }

                // The remaining keys up to AF25 are written as 0, so slots left by an earlier save
                // with more AFs are cleared; with 25 or more checked, nothing is filled.
                for (; x < 26; x++)
                {
                    Application.UserAppDataRegistry.SetValue("AF" + x, (byte)0x00);
                }


                where = 100;
                // The cast makes SetValue store the value as a DWORD.
                Application.UserAppDataRegistry.SetValue("UECP", (int)(UECPdata));
                where++;

                Application.UserAppDataRegistry.SetValue("CT", CT_combobox.SelectedIndex);
                where++;

                Application.UserAppDataRegistry.SetValue("IP", IP.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("GATEWAY", GATEWAY.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("SUBNET", SUBNET.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DHCP", DHCP.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("DNS", DNS.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("PORT1", PORT1.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("PORT2", PORT2.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("PORT3", PORT3.Text);
                where++;


                Application.UserAppDataRegistry.SetValue("ECHO", ECHO_comboBox.SelectedIndex);
                where++;

                Application.UserAppDataRegistry.SetValue("RDSenable", RDSenable.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("IP_readwrite", IP_readwrite.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("RW_port", RW_port.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DynDNS", DynDNS_mode);
                where++;

                Application.UserAppDataRegistry.SetValue("DynDNSHost", DynDNS_Host);
                where++;

                Application.UserAppDataRegistry.SetValue("DynDNSUser", DynDNS_User);
                where++;

                Application.UserAppDataRegistry.SetValue("DynDNSPass", DynDNS_Pass);
                where++;

                Application.UserAppDataRegistry.SetValue("ReadOnStart", readOnStartToolStripMenuItem.Checked);
                where++;

                Application.UserAppDataRegistry.SetValue("SCHEDULE_EN", schedule_enabled);
                where++;

                Application.UserAppDataRegistry.SetValue("VALID", VALID_string);
                where++;

                Application.UserAppDataRegistry.SetValue("PTYN", PTYN.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("RDSLLEVEL", RDSlevel_label.Text);
                where++;

                Application.UserAppDataRegistry.SetValue("DELAY", (delay_textbox.Text));
                where++;

                // SetValue rejects a null value, so a missing password is saved as an empty
                // string.
                if (NETPASS == null)
                {
                    NETPASS = "";
                }

                Application.UserAppDataRegistry.SetValue("NETPASS", NETPASS);
                where++;

                // A hidden debug item is unchecked before saving, so DEBUG2 is True only when
                // DEBUG1 is; both are saved as the text True or False.
                if (debugToolStripMenuItem.Visible == false)
                {
                    debugToolStripMenuItem.Checked = false;
                }
                Application.UserAppDataRegistry.SetValue("DEBUG1", debugToolStripMenuItem.Visible.ToString());
                where++;

                Application.UserAppDataRegistry.SetValue("DEBUG2", debugToolStripMenuItem.Checked.ToString());
                where++;

                Application.UserAppDataRegistry.SetValue("UECP_Site", UECP_Site_Address);
                where++;

                Application.UserAppDataRegistry.SetValue("UECP_Encoder", UECP_Encoder_Address);
                where++;

                // RTP0 to RTP5, RTPDEFAULT0 to 5 and RTPCFG0 to 1 each take one array element;
                // where moves once per loop, not once per element.
                for (n = 0; n < 6; n++)
                {
                    Application.UserAppDataRegistry.SetValue("RTP" + n, RTP_command[n]);
                }
                where++;

                for (n = 0; n < 6; n++)
                {
                    Application.UserAppDataRegistry.SetValue("RTPDEFAULT" + n, RTPDEFAULT_command[n]);
                }
                where++;

                for (n = 0; n < 2; n++)
                {
                    Application.UserAppDataRegistry.SetValue("RTPCFG" + n, RTPCFG_command[n]);
                }
                where++;

                Application.UserAppDataRegistry.SetValue("RTPRUN", RTPRUN);
                where++;

                Application.UserAppDataRegistry.SetValue("RTPTOG", RTPTOG);
                where++;

                Application.UserAppDataRegistry.SetValue("ODA1", ODA1);
                where++;

                Application.UserAppDataRegistry.SetValue("ODA2", ODA2);
                where++;

                Application.UserAppDataRegistry.SetValue("ONEWAY", oneway_link);
                where++;


            }
            catch (SystemException)
            {
                // A failure ends the saves here. Keys written before it stay written, the later
                // ones keep their old values, and the form still closes because Cancel is not set.
                MessageBox.Show("RegWrite failed on close. Error Code: " + where + "\n");
            }
        }


        private void onair_timer_Tick(object sender, EventArgs e)
        {
            // temp keeps the raw window with end markers, while parse_buffer gets spaces in their
            // place; smart mode reads temp to choose the next position. Both hold exactly the 8
            // places the helpers scan.
            byte n, y, z;
            char[] temp = new char[8];

            
            // 703 and 720 branch; onairRESET sets 351 ms ticks for these models.
            if (Device703ToolStripMenuItem.Checked == true || Device720ToolStripMenuItem.Checked == true)
            {
                DRTS_index++;
                // With DRTS at 0, every tick runs. Otherwise ticks run while DRTS_temp is 10 or
                // less, pass idle at 11 and restart the count at 12. For example, DRTS 4 runs on
                // DRTS_index 1 to 6, idles at 7 and resets at 8, running 6 of every 8 ticks; DRTS
                // 9 runs 1 of every 3.
                DRTS_temp = DRTS.SelectedIndex + DRTS_index;

                if (DRTS.SelectedIndex == 0 || DRTS_temp <= 10)
                {
                    DPS_stall++;

                    // A step comes every 10 minus the DPSS index of running ticks: index 6 steps
                    // on every 4th, index 9 on every tick and index 0 on every 10th.
                    if ((DPS_stall + DPSS.SelectedIndex) > 9)
                    {
                        DPS_stall = 0;

                        // DPSS index 0 shows the first 8 PS characters, padded with spaces,
                        // instead of scrolling DPS.
                        if (DPSS.SelectedIndex == 0)
                        {
                            for (n = 0; n < 8; n++)
                            {
                                parse_buffer[n] = (n < PS.Text.Length) ? PS.Text[n] : ' ';
                            }
                        }

                        else if (Parse.SelectedIndex > 0)
                        {
                            // Parse index 1 moves one character and any other non-zero index moves
                            // eight. The move happens before the window is filled, so after a
                            // reset DPS "HELLO WORLD" with 8 first shows "RLD", then wraps to
                            // "HELLO WO" once 16 passes the length.
                            if (Parse.SelectedIndex == 1)
                            {
                                DPS_index++;
                            }
                            else
                            {
                                DPS_index += (8);
                            }
                            if (DPS_index >= DPS.Text.Length || DPS_index >= DPS_SIZE)
                            {
                                DPS_index = 0;
                            }
                            //Some shenanigans to make sure "DPS_plus_index(n)" does not reference out of bounds memory.
                            for (n = 0; n < 8; n++)
                            {
                                if (((DPS_index + n) < DPS.Text.Length) && ((DPS_index + n) < DPS_SIZE))
                                {
                                    parse_buffer[n] = DPS_plus_index(n);
                                }
                                else
                                {
                                    parse_buffer[n] = ' ';
                                }
                            }
                        }

                        else
                        {
                            // Smart mode (Parse 0). A window that reached the end last time
                            // (DPS_reset), or one that now starts on an end marker, starts again
                            // at 0; leading spaces are then skipped so the window starts on a
                            // word.
                            if (DPS_index >= DPS_SIZE || DPS_plus_index(0) < 0x20 || DPS_reset > 0)
                            {
                                DPS_index = 0;
                            }
                            DPS_reset = 0;
                            while (DPS_plus_index(0) == ' ' && DPS_index < DPS_SIZE)
                            {
                                DPS_index++;
                            }

                            // Only spaces were left before the end, so the text starts over.
                            if (DPS_plus_index(0) < 0x20)
                            {
                                DPS_index = 0;
                            }

                            for (n = 0; n < 8; n++)
                            {
                                temp[n] = DPS_plus_index(n);

                                // A character below 0x20, such as an end marker, shows as a space,
                                // and DPS_reset makes the next step start over.
                                if (DPS_plus_index(n) < 0x20)
                                {
                                    parse_buffer[n] = (char)0x20;
                                    DPS_reset = 1;
                                }
                                else
                                {
                                    parse_buffer[n] = DPS_plus_index(n);
                                }
                            }

                            // No space in the window means one word fills it. If the character
                            // after it is a space or the end, the word fits and the window jumps
                            // 8. Otherwise the word is longer than 8: it scrolls by one, and
                            // DPS_stall++ makes the next step come one tick sooner.
                            if (strcount(parse_buffer, (char)0x20) == 0 && strcount(parse_buffer, (char)0x0D) == 0 && strcount(parse_buffer, (char)0x00) == 0)
                            {
                                if (DPS_plus_index(8) == 0x20 || DPS_plus_index(8) < 0x20)
                                {
                                    DPS_index += 8;
                                }
                                else
                                {
                                    DPS_stall++;
                                    DPS_index += 1;
                                }

                            }

                            else if ((DPS_plus_index(7) >= 0x20 && DPS_plus_index(8) < 0x20) || (DPS_plus_index(8) >= 0x20 && (parse_buffer[7] == 0x20 || DPS_plus_index(8) == 0x20)))
                            {
                                // The window ends on a word boundary: its last character ends the
                                // text, or a space falls at its last place or just after it.
                                DPS_index += 8;
                            }

                            //This is SMART mode, it centers words and acts like Parse=1 for long words.
                            else
                            {
                                // A word is cut at the right edge, so the cut part is blanked from
                                // the last space on and the rest is shifted right by half the
                                // spaces to centre it. For example, "GO TO SLEEPING" gives "GO TO
                                // SL", which is blanked to "GO TO   " (4 spaces) and shifted 2 to
                                // "  GO TO ".
                                y = strlast(parse_buffer, (char)0x20);
                                for (n = y; n < 8; n++)
                                {
                                    parse_buffer[n] = (char)0x20;
                                }

                                z = strcount(parse_buffer, (char)0x20);
                                z /= 2;

                                for (n = 0; n < (z); n++)
                                {
                                    for (y = 7; y > 0; y--)
                                    {
                                        parse_buffer[y] = parse_buffer[(y - 1)];
                                    }
                                    parse_buffer[0] = (char)0x20;
                                }

                                // The next window starts at the last space of the raw window,
                                // index 5 in that example, and the leading-space skip then lands
                                // on "SLEEPING". A window holding both end markers, or no space at
                                // all, starts over at 0.
                                y = strlast(temp, (char)0x20);
                                if (strfirst(temp, (char)0x0D) != 0xFF && strfirst(temp, (char)0x00) != 0xFF)
                                {
                                    DPS_index = 0;
                                }
                                else if (y == 0xff)
                                {
                                    DPS_index = 0;
                                }
                                else
                                {
                                    DPS_index += y;
                                }
                            }
                        }
                        onair.Text = "";
                        for (n = 0; n < 8; n++)
                        {
                            onair.Text += parse_buffer[n];
                        }
                    }
                }
                else if (DRTS_temp >= 12)
                {
                    DRTS_index = 0;
                }
            }

            else if (Device730ToolStripMenuItem.Checked == true)
            {
                DRTS_index++;
                DRTS_temp = DRTS.SelectedIndex + DRTS_index;

                if (DRTS.SelectedIndex == 0 || DRTS_temp <= 10)
                {
                    // 730 branch, ticking every 88 ms. PS_index climbs by 2 and wraps at 8, so the
                    // step logic below runs on every 4th running tick: 4 × 88 = 352 ms, close to
                    // the 351 ms of the other branch.
                    PS_index += 2;
                    if (PS_index >= 8)
                    {
                        PS_index = 0;

                        // Parse9_pause holds DPS_stall still for that many cycles. It is capped at
                        // 100, otherwise counts down, and DPS_stall counts only once it reaches 0.
                        // For example, the 10 set at a Parse 9 wrap holds for about 10 × 352 ms =
                        // 3.5 s.
                        if (Parse9_pause > 100)
                        {
                            Parse9_pause = 100;
                        }
                        else
                        if (Parse9_pause > 0)
                        {
                            Parse9_pause--;
                        }
                        else
                        {
                            DPS_stall++;
                        }

                        // Steps come every 12 minus the DPSS index of cycles: index 6 on every
                        // 6th, index 9 on every 3rd and index 0 on every 12th.
                        if ((DPS_stall + DPSS.SelectedIndex) > 11)
                        {
                            DPS_stall = 0;

                            // Parse 1 to 8 fill the window first and then move it by the Parse
                            // index, so the text shown starts at the current position. For
                            // example, with 8, "HELLO WORLD" shows "HELLO WO", then "RLD", then
                            // wraps as 16 passes the length.
                            if ((Parse.SelectedIndex >= 1) && (Parse.SelectedIndex <= 8))
                            {
                                //Some shenanigans to make sure "DPS_plus_index(n)" does not reference out of bounds memory.
                                if (DPS_index >= DPS.Text.Length || DPS_index >= DPS_SIZE)
                                {
                                    DPS_index = 0;
                                }
                                for (n = 0; n < 8; n++)
                                {
                                    if (((DPS_index + n) < DPS.Text.Length) && ((DPS_index + n) < DPS_SIZE))
                                    {
                                        parse_buffer[n] = DPS_plus_index(n);
                                    }
                                    else
                                    {
                                        parse_buffer[n] = ' ';
                                    }
                                }
                                    DPS_index += Parse.SelectedIndex;
                            }

                            else
                            {
                                // Parse 0 and 9 use the same smart stepping as the other branch,
                                // with the differences below.
                                if (DPS_index >= DPS_SIZE || DPS_plus_index(0) < 0x20 || DPS_reset > 0)
                                {
                                    DPS_index = 0;
                                }
                                DPS_reset = 0;

                                while (DPS_plus_index(0) == ' ')
                                {
                                    DPS_index++;
                                }

                                if (DPS_plus_index(0) < 0x20)
                                {
                                    DPS_index = 0;
                                }

                                for (n = 0; n < 8; n++)
                                {
                                    temp[n] = DPS_plus_index(n);

                                    if (DPS_plus_index(n) < 0x20)
                                    {
                                        parse_buffer[n] = (char)0x20;
                                        DPS_reset = 1;
                                    }
                                    else
                                    {
                                        parse_buffer[n] = DPS_plus_index(n);
                                    }

                                }

                                if (strcount(parse_buffer, (char)0x20) == 0 && strcount(parse_buffer, (char)0x0D) == 0 && strcount(parse_buffer, (char)0x00) == 0)
                                {
                                    // An exactly fitting word jumps 8 as above; a longer word
                                    // scrolls by one with Parse 0 but jumps by 8 with Parse 9.
                                    if (DPS_plus_index(8) == 0x20 || DPS_plus_index(8) < 0x20)
                                    {
                                        DPS_index += 8;
                                    }

                                    else if (Parse.SelectedIndex == 0)
                                    {
                                        DPS_stall++;
                                        DPS_index += 1;
                                    }
                                    else
                                    {
                                        DPS_index += 8;
                                    }
                                }

                                else if ((DPS_plus_index(7) >= 0x20 && DPS_plus_index(8) < 0x20) || (DPS_plus_index(8) >= 0x20 && (parse_buffer[7] == 0x20 || DPS_plus_index(8) == 0x20)))
                                {
                                    DPS_index += 8;
                                }

                                else
                                {
                                    y = strlast(parse_buffer, (char)0x20);

                                    for (n = y; n < 8; n++)
                                    {
                                        parse_buffer[n] = (char)0x20;
                                    }

                                    z = strcount(parse_buffer, (char)0x20);
                                    z /= 2;

                                    for (n = 0; n < (z); n++)
                                    {
                                        for (y = 7; y > 0; y--)
                                        {
                                            parse_buffer[y] = parse_buffer[(y - 1)];
                                        }
                                        parse_buffer[0] = (char)0x20;
                                    }

                                    // On starting over with Parse 9, the 10-cycle pause keeps the
                                    // text's last window on show longer before the text begins
                                    // again.
                                    if ((strfirst(temp, (char)0x0D) != 0xFF && strfirst(temp, (char)0x00) != 0xFF) || strlast(temp, (char)0x20) == 0xff)
                                    {
                                        if (Parse.SelectedIndex == 9)
                                        {
                                            Parse9_pause = 10;
                                        }
                                        DPS_index = 0;
                                    }
                                    else
                                    {
                                        DPS_index += strlast(temp, (char)0x20);
                                    }
                                }
                            }

                            onair.Text = "";
                            for (n = 0; n < 8; n++)
                            {
                                onair.Text += parse_buffer[n];
                            }
                        }
                    }
                }

                else
                {
                    // DRTS is above 0 and DRTS_temp has passed 10, so each setting restarts its
                    // own cycle. DRTS 9 runs 1 tick of 4 (reset at 13). After its first cycle,
                    // DRTS 8 runs 1 of 3 (back to 1 at 12). DRTS 7 runs 2 of 3. The default case
                    // resets at 11, so DRTS 4 runs 6 of 7.
                    switch (DRTS.SelectedIndex)
                    {
                        case 9:
                            if (DRTS_temp >= 13)
                            {
                                DRTS_index = 0;
                            }
                            break;

                        case 8:
                            if (DRTS_temp >= 12)
                            {
                                DRTS_index = 1;
                            }
                            break;

                        case 7:
                            DRTS_index = 1;
                            break;

                        default:
                            DRTS_index = 0;
                            break;
                    }
                }
            }
        }



        /// <summary>
        /// Reads DPS relative to DPS_index and marks the end: the position just past the text gives
        /// CR (0x0D) and anything later gives NUL (0x00), so callers test for a value below 0x20.
        /// For example, with "ABC" and DPS_index 1, indexes 0 to 3 give B, C, CR, NUL.
        /// </summary>
        public char DPS_plus_index(int index)
        {
            if ((DPS_index + index) < DPS.Text.Length)
            {
                return DPS.Text[DPS_index + index];
            }
            else if ((DPS_index + index) == DPS.Text.Length)
            {
                return (char)0x0D;
            }
            return (char)0x00;
        }


        /// <summary>
        /// Returns the last position of this_char among the first 8 elements, or 0xFF when it is
        /// absent; the array needs at least 8 elements.
        /// </summary>
        public byte strlast(char[] s1, char this_char)
        {
            byte n;
            byte k = 0xFF;
            for (n = 0; n < 8; n++)
            {
                if (s1[n] == this_char)
                {
                    k = n;
                }
            }
            return k;
        }

        /// <summary>
        /// Returns the first position of this_char among the first 8 elements, or 0xFF when it is
        /// absent.
        /// </summary>
        public byte strfirst(char[] s1, char this_char)
        {
            byte n;
            for (n = 0; n < 8; n++)
            {
                if (s1[n] == this_char)
                {
                    return n;
                }
            }
            return 0xFF;
        }

        /// <summary>
        /// Counts how many of the first 8 elements equal this_char.
        /// </summary>
        public byte strcount(char[] s1, char this_char)
        {
            byte n;
            byte k = 0;
            for (n = 0; n < 8; n++)
            {
                if (s1[n] == this_char)
                {
                    k++;
                }
            }
            return k;
        }




        public void onairRESET()
        {
            if (onair_timer.Enabled == true)
            {
                // Until the first step, the label shows the whole text the animation will use: DPS
                // on the 730 and 703 or when DPSS is above 0, otherwise PS.
                if (Device730ToolStripMenuItem.Checked == true || Device703ToolStripMenuItem.Checked == true)
                {
                    onair.Text = DPS.Text;
                }
                else if (DPSS.SelectedIndex > 0)
                {
                    onair.Text = DPS.Text;
                }
                else
                {
                    onair.Text = PS.Text;
                }
            }
            // Zeroing these starts the animation at the start of the text with a fresh DRTS cycle
            // and step count.
            DRTS_index = 0;
            DRTS_temp = 0;
            PS_index = 0;
            DPS_stall = 0;
            DPS_index = 0;
            DPS_reset = 0;
            if (Device730ToolStripMenuItem.Checked == true)
            {
                // The 730 branch does its step logic every fourth tick, so its ticks are about a
                // quarter of the other models' 351 ms.
                onair_timer.Interval = 88;
            }
            else
            {
                onair_timer.Interval = 351;
            }
            // One tick runs at once, even when the timer is off; the handler ignores its
            // arguments, so null is passed.
            onair_timer_Tick(null, null);
        }




        //720 / 730 specific events start here

        private void PS_TextChanged(object sender, EventArgs e)
        {
            // Any PS edit restarts the animation from the first window.
            onairRESET();
        }



        private void Parse_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null while nothing is selected; the exception is swallowed and
                // the reset is skipped.
                TickMarks.Visible = Parse.SelectedItem.ToString().Contains("8");
                onairRESET();
            }

            catch
            {
            }
        }
        
        /// <summary>
        /// The two header items act as a pair with one checked; only the yes item's state is saved
        /// as HEADER.
        /// </summary>
        private void headeryesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            headernoToolStripMenuItem.Checked = false;
            headeryesToolStripMenuItem.Checked = true;

        }

        private void headernoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            headeryesToolStripMenuItem.Checked = false;
            headernoToolStripMenuItem.Checked = true;

        }
        private void ClearAF_TextChanged(object sender, EventArgs e)
        {

        }

        private void manualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int n, MODEL;
            
            // The model comes from the first checked device item; with none checked, a message is
            // shown and nothing opens.
            if (Device703ToolStripMenuItem.Checked == true) { MODEL = 703; }

            else if (Device720ToolStripMenuItem.Checked == true) { MODEL = 720; }

            else if (Device730ToolStripMenuItem.Checked == true) { MODEL = 730; }

            else 
            {
                MessageBox.Show("Please Select a Device");
                return;
            }

            try
            {
                // File names are tried from Rev9 down to Rev0, relative to the working directory,
                // and the first one found is opened through the shell. For example, with
                // 730ManualRev3.pdf and 730ManualRev5.pdf present, Rev5 opens. If none exists, the
                // loop ends with n at -1.
                for (n = 9; n >= 0; n--)
                {
                    if (File.Exists(MODEL.ToString() + "ManualRev" + n + ".pdf"))
                    {
                        System.Diagnostics.Process.Start((MODEL.ToString() + "ManualRev" + n + ".pdf"));
                        break;
                    }
                }
                if (n < 0)
                {
                    // Thrown so the SystemException handler reports the missing manual.
                    // Win32Exception, raised when no program opens the file, also derives from
                    // SystemException, so its handler has to come first.
                    throw new SystemException();
                }

            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show("Adobe Reader was not found on this System. Please download the\nReader at http://www.adobe.com to view this document", "Adobe Reader Not Found!");
            }
            catch (SystemException)
            {
                MessageBox.Show("Error Opening Manual");
            }
        }
        

        private void DHCP_CheckedChanged(object sender, EventArgs e)
        {
            // With DHCP on, the address fields are disabled but keep their text, which is still
            // saved on close.
            if (DHCP.Checked == true)
            {
                IP.Enabled = false;
                GATEWAY.Enabled = false;
                SUBNET.Enabled = false;
                DNS.Enabled = false;
            }

            else
            {
                IP.Enabled = true;
                GATEWAY.Enabled = true;
                SUBNET.Enabled = true;
                DNS.Enabled = true;
            }
        }


        private void Set_DPSS()
        {
            string s1 = null;

            // Outside boot, the chosen item's text is kept and found again in the new list. Text
            // the new list lacks gives -1 and falls back to index 0, as with "0 - PS Only" when
            // moving from the 720 to the 730.
            if (Booting == 0)
            {
                if (DPSS.SelectedIndex < 0)
                {
                    DPSS.SelectedIndex = 0;
                }
                s1 = DPSS.SelectedItem.ToString();
            }

            DPSS.Items.Clear();
            if (Device720ToolStripMenuItem.Checked == true)
            {
                DPSS.Items.Add("0 - PS Only");
                DPSS.Items.Add("1 - Slow Scroll");
            }
            else if (Device730ToolStripMenuItem.Checked == true)
            {
                DPSS.Items.Add("0 - Slow Scroll");
                DPSS.Items.Add("1");
            }
            else
            {
                // The 703 list has no 0 item, so its index is one below the number shown; the tick
                // paces by index, so "9 - Fast Scroll" is index 8.
                DPSS.Items.Add("1 - Slow Scroll");
            }

            DPSS.Items.Add("2");
            DPSS.Items.Add("3");
            DPSS.Items.Add("4");
            DPSS.Items.Add("5");
            DPSS.Items.Add("6 - Default");
            DPSS.Items.Add("7");
            DPSS.Items.Add("8");
            DPSS.Items.Add("9 - Fast Scroll");

            if (Booting == 0)
            {
                DPSS.SelectedIndex = DPSS.Items.IndexOf(s1);
            }

            // During boot the cleared list has no selection, so index 0 is chosen.
            if (DPSS.SelectedIndex < 0)
            {
                DPSS.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The 703 and 720 offer Parse 0, 1 and 8 (index 2 is sent as 8); the 730 offers 0 to 9,
        /// index equal to value. Only the block item's text holds an '8', which shows TickMarks.
        /// </summary>
        private void Set_Parse()
        {
            string s1 = null;

            // Set_Parse keeps and finds the chosen text again the same way Set_DPSS does. For
            // example, "5" chosen on the 730 is absent after a switch to the 720, so index 0, "0 -
            // Auto", is chosen.
            if (Booting == 0)
            {
                if (Parse.SelectedIndex < 0)
                {
                    Parse.SelectedIndex = 0;
                }
                s1 = Parse.SelectedItem.ToString();
            }

            Parse.Items.Clear();
            Parse.Items.Add("0 - Auto");
            Parse.Items.Add("1 - Single");
            if (Device730ToolStripMenuItem.Checked == true)
            {
                Parse.Items.Add("2");
                Parse.Items.Add("3");
                Parse.Items.Add("4");
                Parse.Items.Add("5");
                Parse.Items.Add("6");
                Parse.Items.Add("7");
            }
            Parse.Items.Add("8 - Block");
            if (Device730ToolStripMenuItem.Checked == true)
            {
                Parse.Items.Add("9 - Auto, Pause");
            }

            if (Booting == 0)
            {
                Parse.SelectedIndex = Parse.Items.IndexOf(s1);
            }

            if (Parse.SelectedIndex < 0)
            {
                Parse.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The 703 texts apply when that item is checked, the 720 texts when its item is, and the
        /// last set otherwise.
        /// </summary>
        private void Set_ToolTip()
        {
            string s1 = "";
            string s2 = "";
            string s3 = "";
            string s4 = "";

            if (Device703ToolStripMenuItem.Checked == true)
            {
                s1 = "PS text. This text will be scrolled through the PS field.\nText that is <= 8 characters long will not be " + 
                    "scrolled. Since\nsome radios might not have a complete character set, it is\nrecommended that you use all UPPERCASE text.";
                s2 = "Radiotext text. This is an additional 64 characters of text that can be sent\nout. "+
                    "Not all RDS/RBDS radios have the capability to view this text and it is\nnot designed to change very often. Since some radios " + 
                    "might not have a complete\ncharacter set, it is recommended that you use all UPPERCASE text.";
                s3 = "This configures how the PS text is scroll through the\nPS field. PARSE=0 is 'smart' mode which " + 
                    "looks for spaces\nand centers words. Any words longer than 8 characters are\nscrolled 1 character at a time (like PARSE=1) for the duration\nof " + 
                    "the word. Parse=1 means the PS text is scroll 1 character\nat a time and Parse=8 means to scroll by 8 characters at a time.";
                s4 = "Dynamic PS Scroll Speed. This sets the speed at which\nthe PS text will be scrolled in the PS field.";
            }
            else
            if (Device720ToolStripMenuItem.Checked == true)
            {
                s1 = "Dynamic PS text. This text will be scrolled through the PS field\nwhile DPSS > 0. The method of how it scrolls " + 
                    "is set by Parse. Since\nsome radios might not have a complete character set,it is\nrecommended " + 
                    "that you use all UPPERCASE text.";
                s2 = "Radiotext text. This is an additional 64 characters of text that can be sent\nout. "+
                    "Not all RDS/RBDS radios have the capability to view this text and it is\nnot designed to change very often. To enable this text, set DRTS > 0. Since\n" +
                    "some radios might not have a complete character set, it is recommended that\nyou use all UPPERCASE text.";
                s3 = "This configures how the DPS text is scroll through the\nPS field. PARSE=0 is 'smart' mode which " + 
                    "looks for spaces\nand centers words. Any words longer than 8 characters are\nscrolled 1 character at a time (like PARSE=1) for the duration\nof " + 
                    "the word. Parse=1 means the DPS text is scroll 1 character\nat a time and Parse=8 means to scroll by 8 characters at a time.";
                s4 = "Dynamic PS Scroll Speed. This sets the speed at which the DPS\ntext will be scrolled in the PS field. Setting this to 0 will\ndisable Dynamic PS.";
            }
            else
            {
                s1 = "Dynamic PS text. This text will be scrolled for listeners to read and\nit can be used to scroll any text you want. The method of how it scrolls\n" + 
                    "is set by the Parse setting. Since some radios might not have a complete\ncharacter set, it is recommended that you use all UPPERCASE text.";
                s2 = "Radiotext text. This is an additional 64 characters of text that can be sent\nout. "+
                    "Not all RDS/RBDS radios have the capability to view this text and it is\nnot designed to change very often. To enable this text, set DRTS > 0. Since\n" +
                    "some radios might not have a complete character set, it is recommended that\nyou use all UPPERCASE text.";
                s3 = "This configures how the DPS text is scroll through the\nPS field. PARSE=0 is 'smart' mode which " + 
                    "looks for spaces\nand centers words. Any words longer than 8 characters are\nscrolled 1 character at a time (like PARSE=1) for the duration\nof " + 
                    "the word. Parse=1 means the DPS text is scroll 1 character\nat a time and Parse=8 means to scroll by 8 characters at a time.";
                s4 = "Dynamic PS Scroll Speed. This controls the speed at which the DPS text\nwill be scrolled in the PS field of radios. Higher value is faster.";
            }

            // Each text goes on both the field and its label, so hovering over either shows it.
            toolTip1.SetToolTip(DPS,s1);
            toolTip1.SetToolTip(DPS_label,s1);
            toolTip1.SetToolTip(Radiotext,s2);
            toolTip1.SetToolTip(Radiotext_label,s2);
            toolTip1.SetToolTip(Parse,s3);
            toolTip1.SetToolTip(Parse_label,s3);
            toolTip1.SetToolTip(DPSS,s4);
            toolTip1.SetToolTip(DPSS_label,s4);
           
        }


    }
}
