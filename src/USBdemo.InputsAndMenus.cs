/*
 * Handles the form's input and menu events for an RDS/RBDS encoder panel. It derives a PI code
 * from a call sign, swaps the PTY name list between two standards, keeps numeric boxes in range,
 * caps the AF selection, and maps baud rates to indices and back. Settings leave as text lines
 * built from Get_send_string(1..98), and return through Set_data from Load from File or a file
 * drop, with timer1, timer2 and onair_timer stopped meanwhile. About asks the encoder for its
 * firmware revision over whichever link is checked and builds a settings report. Shared fields
 * link the handlers: TATIMEi is the TA duration that timer2 counts down in TATIME, SetRDSlevel
 * waits for the next write, and debug steps 0→1→2 through About, the PORT2 label and the TA box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.ComponentModel;
namespace WindowsApplication3
{
    public partial class USBdemo : Form
    {
/// <summary>
/// Derives the PI code shown in PI from the call sign typed in Call, recomputing on every key
/// release. Input is matched case-sensitively; the Call box upper-cases typed letters, so
/// lower-case letters arrive only when Text is set from code, and usually end in "????".
/// </summary>
private void Call_KeyUp(object sender, KeyEventArgs e)
{
            // Texts of zero to two characters stop here, before any Substring below could read
            // past the end; every later path writes a computed code, a table code or "????".
            if (Call.Text.Length <= 2)
            {
                PI.Text = "????";
                return;
            }
            // Only the first character picks the rule. 'C' with three or more characters is
            // computed, and so is 'K' or 'W' with exactly four. Everything else goes to the
            // exact-match table, three-letter K and W calls included.
            char INTER = Convert.ToChar(Call.Text.Substring(0, 1));

            int ASCIICALL;
            char FIRSTLET;
            char SECONDLET;
            char THIRDLET;

            // Only the second to fourth characters count, so characters after the fourth are
            // ignored.
            if ((this.Call.Text.Length >= 3) & (INTER == 'C'))
            {
                FIRSTLET = Convert.ToChar(Call.Text.Substring(1, 1));
                SECONDLET = Convert.ToChar(Call.Text.Substring(2, 1));
                // A three-letter call gets THIRDLET ' ', which the test below scores as 0.
                if (this.Call.Text.Length == 3)
                {
                    THIRDLET = ' ';
                }
                else
                {
                    THIRDLET = Convert.ToChar(Call.Text.Substring(3, 1));
                }
                int THIRD;
                if (THIRDLET == ' ')
                {
                    THIRD = 0;
                }
                else
                {
                    // Letters score from 1 ('A' - '@') to 26 ('Z'), leaving 0 for a three-letter
                    // call, so this position takes 27 values.
                    THIRD = THIRDLET - '@';
                }
                // SECOND runs 0..25, so SECOND * 27 + THIRD spans 0..701; weighting FIRST by 702
                // keeps the sums for different first letters apart.
                int SECOND = SECONDLET - 'A';
                int FIRST;
                // 'F' is mapped to 0 explicitly; other second characters are counted from 'G'.
                if (FIRSTLET == 'F')
                {
                    FIRST = 0;
                }
                else
                {
                    FIRST = FIRSTLET - 'G';
                }
                // Example "CFRB": FIRST 0, SECOND 'R'-'A' = 17, THIRD 'B'-'@' = 2, giving 0 + 459
                // + 2 + 257 = 718. Example "CJB": FIRST 3, SECOND 1, THIRD 0, giving 2106 + 27 +
                // 257 = 2390.
                ASCIICALL = (FIRST * 702) + (SECOND * 27) + THIRD + 257;
                // Integer division adds one for each full 255 above 257. For 718 that is 461 / 255
                // = 1, and for 2390 it is 2133 / 255 = 8.
                int GRAY = (ASCIICALL - 257) / 255;
                // {0:X4} gives four upper-case hex digits, zero-padded: 0xC000 + 719 prints "C2CF"
                // for "CFRB", and 0xC000 + 2398 prints "C95E" for "CJB".
                this.PI.Text = string.Format("{0:X4}", (0xC000 + ASCIICALL + GRAY));
                return;
            }
            // Base-26 digits after the prefix: the last letter weighs 1, the third 0x1A (26) and
            // the second 0x2A4 (676 = 26 * 26). So "AAA".."ZZZ" give 0..17575. Example "KABC": 2 +
            // 26 + 0 + 0x1000 = 0x101C.
            if ((this.Call.Text.Length == 4) & (INTER == 'K'))
            {
                ASCIICALL = Convert.ToChar(Call.Text.Substring(3, 1)) - 'A';
                ASCIICALL += 0x1A * (Convert.ToChar(Call.Text.Substring(2, 1)) - 'A');
                ASCIICALL += 0x2A4 * (Convert.ToChar(Call.Text.Substring(1, 1)) - 'A');
                ASCIICALL += 0x1000;
                this.PI.Text = string.Format("{0:X4}", ASCIICALL);
                return;
            }
            // Same weights on a base of 0x54A8. "KZZZ" reaches 17575 + 0x1000 = 0x54A7, so "WAAA"
            // at 0x54A8 directly follows the last K code. Example "WABC": 28 + 0x54A8 = 0x54C4.
            if ((this.Call.Text.Length == 4) & (INTER == 'W'))
            {
                ASCIICALL = Convert.ToChar(Call.Text.Substring(3, 1)) - 'A';
                ASCIICALL += 0x1A * (Convert.ToChar(Call.Text.Substring(2, 1)) - 'A');
                ASCIICALL += 0x2A4 * (Convert.ToChar(Call.Text.Substring(1, 1)) - 'A');
                ASCIICALL += 0x54A8;
                this.PI.Text = string.Format("{0:X4}", ASCIICALL);
                return;
            }
            // From here calls are matched exactly and case-sensitively, and the first match
            // returns. No four-letter K or W call and no C call of three or more characters
            // reaches this table, because the branches above return first.
            if (this.Call.Text == "VOAR")
            {
                this.PI.Text = "CEC4";
                return;
            }
            if (this.Call.Text == "VOCM")
            {
                this.PI.Text = "CEC5";
                return;
            }
            if (this.Call.Text == "KBW")
            {
                this.PI.Text = "99A5";
                return;
            }
            if (this.Call.Text == "KCY")
            {
                this.PI.Text = "99A6";
                return;
            }
            if (this.Call.Text == "KDB")
            {
                this.PI.Text = "9990";
                return;
            }
            if (this.Call.Text == "KDF")
            {
                this.PI.Text = "99A7";
                return;
            }
            if (this.Call.Text == "KEX")
            {
                this.PI.Text = "9950";
                return;
            }
            if (this.Call.Text == "KFH")
            {
                this.PI.Text = "9951";
                return;
            }
            if (this.Call.Text == "KFI")
            {
                this.PI.Text = "9952";
                return;
            }
            if (this.Call.Text == "KGA")
            {
                this.PI.Text = "9953";
                return;
            }
            if (this.Call.Text == "KGB")
            {
                this.PI.Text = "9991";
                return;
            }
            if (this.Call.Text == "KGO")
            {
                this.PI.Text = "9954";
                return;
            }
            if (this.Call.Text == "KGU")
            {
                this.PI.Text = "9955";
                return;
            }
            if (this.Call.Text == "KGW")
            {
                this.PI.Text = "9956";
                return;
            }
            if (this.Call.Text == "KGY")
            {
                this.PI.Text = "9957";
                return;
            }
            if (this.Call.Text == "KHQ")
            {
                this.PI.Text = "99AA";
                return;
            }
            if (this.Call.Text == "KID")
            {
                this.PI.Text = "9958";
                return;
            }
            if (this.Call.Text == "KIT")
            {
                this.PI.Text = "9959";
                return;
            }
            if (this.Call.Text == "KJR")
            {
                this.PI.Text = "995A";
                return;
            }
            if (this.Call.Text == "KLO")
            {
                this.PI.Text = "995B";
                return;
            }
            if (this.Call.Text == "KLZ")
            {
                this.PI.Text = "995C";
                return;
            }
            if (this.Call.Text == "KMA")
            {
                this.PI.Text = "995D";
                return;
            }
            if (this.Call.Text == "KMJ")
            {
                this.PI.Text = "995E";
                return;
            }
            if (this.Call.Text == "KNX")
            {
                this.PI.Text = "995F";
                return;
            }
            if (this.Call.Text == "KOA")
            {
                this.PI.Text = "9960";
                return;
            }
            if (this.Call.Text == "KOB")
            {
                this.PI.Text = "99AB";
                return;
            }
            if (this.Call.Text == "KOY")
            {
                this.PI.Text = "9992";
                return;
            }
            if (this.Call.Text == "KPQ")
            {
                this.PI.Text = "9993";
                return;
            }
            if (this.Call.Text == "KQV")
            {
                this.PI.Text = "9964";
                return;
            }
            if (this.Call.Text == "KSD")
            {
                this.PI.Text = "9994";
                return;
            }
            if (this.Call.Text == "KSL")
            {
                this.PI.Text = "9965";
                return;
            }
            if (this.Call.Text == "KUJ")
            {
                this.PI.Text = "9966";
                return;
            }
            if (this.Call.Text == "KUT")
            {
                this.PI.Text = "9995";
                return;
            }
            if (this.Call.Text == "KVI")
            {
                this.PI.Text = "9967";
                return;
            }
            if (this.Call.Text == "KWG")
            {
                this.PI.Text = "9968";
                return;
            }
            if (this.Call.Text == "KXL")
            {
                this.PI.Text = "9996";
                return;
            }
            if (this.Call.Text == "KXO")
            {
                this.PI.Text = "9997";
                return;
            }
            if (this.Call.Text == "KYW")
            {
                this.PI.Text = "996B";
                return;
            }
            if (this.Call.Text == "WBT")
            {
                this.PI.Text = "9999";
                return;
            }
            if (this.Call.Text == "WBZ")
            {
                this.PI.Text = "996D";
                return;
            }
            if (this.Call.Text == "WDZ")
            {
                this.PI.Text = "996E";
                return;
            }
            if (this.Call.Text == "WEW")
            {
                this.PI.Text = "996F";
                return;
            }
            if (this.Call.Text == "WGH")
            {
                this.PI.Text = "999A";
                return;
            }
            if (this.Call.Text == "WGL")
            {
                this.PI.Text = "9971";
                return;
            }
            if (this.Call.Text == "WGN")
            {
                this.PI.Text = "9972";
                return;
            }
            if (this.Call.Text == "WGR")
            {
                this.PI.Text = "9973";
                return;
            }
            if (this.Call.Text == "WGY")
            {
                this.PI.Text = "999B";
                return;
            }
            if (this.Call.Text == "WHA")
            {
                this.PI.Text = "9975";
                return;
            }
            if (this.Call.Text == "WHB")
            {
                this.PI.Text = "9976";
                return;
            }
            if (this.Call.Text == "WHK")
            {
                this.PI.Text = "9977";
                return;
            }
            if (this.Call.Text == "WHO")
            {
                this.PI.Text = "9978";
                return;
            }
            if (this.Call.Text == "WHP")
            {
                this.PI.Text = "999C";
                return;
            }
            if (this.Call.Text == "WIL")
            {
                this.PI.Text = "999D";
                return;
            }
            if (this.Call.Text == "WIP")
            {
                this.PI.Text = "997A";
                return;
            }
            if (this.Call.Text == "WIS")
            {
                this.PI.Text = "99B3";
                return;
            }
            if (this.Call.Text == "WJR")
            {
                this.PI.Text = "997B";
                return;
            }
            if (this.Call.Text == "WJW")
            {
                this.PI.Text = "99B4";
                return;
            }
            if (this.Call.Text == "WJZ")
            {
                this.PI.Text = "99B5";
                return;
            }
            if (this.Call.Text == "WKY")
            {
                this.PI.Text = "997C";
                return;
            }
            if (this.Call.Text == "WLS")
            {
                this.PI.Text = "997D";
                return;
            }
            if (this.Call.Text == "WLW")
            {
                this.PI.Text = "997E";
                return;
            }
            if (this.Call.Text == "WMC")
            {
                this.PI.Text = "999E";
                return;
            }
            if (this.Call.Text == "WMT")
            {
                this.PI.Text = "999F";
                return;
            }
            if (this.Call.Text == "WOC")
            {
                this.PI.Text = "9981";
                return;
            }
            if (this.Call.Text == "WOI")
            {
                this.PI.Text = "99A0";
                return;
            }
            if (this.Call.Text == "WOL")
            {
                this.PI.Text = "9983";
                return;
            }
            if (this.Call.Text == "WOR")
            {
                this.PI.Text = "9984";
                return;
            }
            if (this.Call.Text == "WOW")
            {
                this.PI.Text = "99A1";
                return;
            }
            if (this.Call.Text == "WRC")
            {
                this.PI.Text = "99B9";
                return;
            }
            if (this.Call.Text == "WRR")
            {
                this.PI.Text = "99A2";
                return;
            }
            if (this.Call.Text == "WSB")
            {
                this.PI.Text = "99A3";
                return;
            }
            if (this.Call.Text == "WSM")
            {
                this.PI.Text = "99A4";
                return;
            }
            if (this.Call.Text == "WWJ")
            {
                this.PI.Text = "9988";
                return;
            }
            if (this.Call.Text == "WWL")
            {
                this.PI.Text = "9989";
                return;
            }
            // Anything unmatched ends here, for example four-letter calls starting with other
            // letters and five-letter K or W calls.
            this.PI.Text = "????";
        }

        /// <summary>
        /// Switches to the North American PTY names and shows the call sign box and its label,
        /// which only this mode shows.
        /// </summary>
        private void rBDSUSAMexCandaToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int SAVE;
            // The selected index is saved before the list is rebuilt, because clearing the items
            // drops the selection. An index outside 0..31, such as -1 for no selection, is saved
            // as 0.
            if(PTY.SelectedIndex >= 0 && PTY.SelectedIndex <= 31){ SAVE=PTY.SelectedIndex; }else{SAVE=0;}


            Call.Enabled = true;
            Call.Visible = Call.Enabled;
            Call_label.Visible = Call.Enabled;
            this.rDSEuropeToolStripMenuItem.Checked = false;
            this.rBDSUSAMexCandaToolStripMenuItem.Checked = true;
            // Both modes load exactly 32 names, so any saved index 0..31 stays valid after the
            // switch.
            this.PTY.Items.Clear();
            this.PTY.Items.AddRange(new object[32]
            {
     "(0) NONE",
     "(1) News",
     "(2) Information",
     "(3) Sports",
     "(4) Talk",
     "(5) Rock",
     "(6) Classic Rock",
     "(7) Adult Hits",
     "(8) Soft Rock",
     "(9) Top 40",
     "(10) Country",
     "(11) Oldies",
     "(12) Soft",
     "(13) Nostalgia",
     "(14) Jazz",
     "(15) Classical",
     "(16) R&B",
     "(17) Soft R&B",
     "(18) Foreign Language",
     "(19) Religious Music",
     "(20) Religious Talk",
     "(21) Personality",
     "(22) Public",
     "(23) College",
     "(24) Unassigned",
     "(25) Unassigned",
     "(26) Unassigned",
     "(27) Unassigned",
     "(28) Unassigned",
     "(29) Weather",
     "(30) Emergency Test",
     "(31) Emergency"
            });
            // PI is re-evaluated for the new mode; sender and e are null in this call.
            PI_KeyUp(null,null);
            // Restoring after AddRange keeps the same PTY number, now under the new standard's
            // name: 10 is "Country" here and "Pop Music" in Europe mode.
            PTY.SelectedIndex = SAVE;
        }
 
        /// <summary>
        /// Same steps as the RBDS handler, except that the call sign box is disabled and hidden and
        /// the European name list is loaded.
        /// </summary>
        private void rDSEuropeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int SAVE;
            if(PTY.SelectedIndex >= 0 && PTY.SelectedIndex <= 31){ SAVE=PTY.SelectedIndex; }else{SAVE=0;}

            Call.Enabled = false;
            Call.Visible = Call.Enabled;
            Call_label.Visible = Call.Enabled;
            this.rBDSUSAMexCandaToolStripMenuItem.Checked = false;
            this.rDSEuropeToolStripMenuItem.Checked = true;
            this.PTY.Items.Clear();
            this.PTY.Items.AddRange(new object[32]
            {
     "(0) NONE",
     "(1) News",
     "(2) Current Affairs",
     "(3) Information",
     "(4) Sports",
     "(5) Education",
     "(6) Drama",
     "(7) Culture",
     "(8) Science",
     "(9) Varied",
     "(10) Pop Music",
     "(11) Rock Music",
     "(12) Easy Listening",
     "(13) Light Classical",
     "(14) Serious Classical",
     "(15) Other Music",
     "(16) Weather",
     "(17) Finance",
     "(18) Children's Programs",
     "(19) Social Affairs",
     "(20) Religion",
     "(21) Phone In",
     "(22) Travel",
     "(23) Leisure",
     "(24) Jazz Music",
     "(25) Country Music",
     "(26) National Music",
     "(27) Oldies Music",
     "(28) Folk Music",
     "(29) Documentary",
     "(30) Alarm Test",
     "(31) Alarm"
            });
            PI_KeyUp(null,null);
            PTY.SelectedIndex = SAVE;
        }

        private void DPSS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // PS is editable only for index 0 with Device 720 checked; any other index or device
            // enables DPS and its size label instead. onairRESET runs after either outcome.
            if ((this.DPSS.SelectedIndex == 0)&(Device720ToolStripMenuItem.Checked))
            {
                this.PS.Enabled = true;
                this.DPS.Enabled = false;
                dps_size_label.Enabled = false;
            }
            else
            {
                this.PS.Enabled = false;
                this.DPS.Enabled = true;
                dps_size_label.Enabled = true;
            }
            this.onairRESET();
        }

        private void DRTS_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 disables the Radiotext box; every other index enables it, and onairRESET
            // follows in both cases.
            if (this.DRTS.SelectedIndex == 0)
            {
                this.Radiotext.Enabled = false;
            }
            else
            {
                this.Radiotext.Enabled = true;
            }
            this.onairRESET();
        }

        /// <summary>
        /// Unchecks every AF entry, resets the button to a zero count and disables it.
        /// AF_SelectedIndexChanged calls this with null arguments when nothing is left checked;
        /// neither argument is read here.
        /// </summary>
        private void ClearAF_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.AF.Items.Count; i++)
                this.AF.SetItemChecked(i, false);


            this.ClearAF.Text = "Clear (0) AF";
            this.AF.CheckOnClick = true;
            this.ClearAF.Enabled = false;
        }

        private void ClearAF_MouseEnter(object sender, EventArgs e)
        {
           // The tooltip is forced on while the pointer is over the button; the leave handler
           // hands it back to the Help menu setting.
           this.toolTip1.Active = true;
        }

        private void ClearAF_MouseLeave(object sender, EventArgs e)
        {
            this.toolTip1.Active = HelpToolStripMenuItem1.Checked;
        }

        private void AF_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Counts entries that are not Unchecked, so indeterminate ones count too, and caps the
            // count at 25. The 26th and any later checked entries are unchecked with a beep while
            // j stays at 25. Example: with 27 checked, the last two in list order are cleared and
            // the button reads "Clear (25) AF".
            int i, j = 0;
            string exact = "Current List:\n";
            for (i = 0; i < AF.Items.Count; i++)
            {
                if (AF.GetItemCheckState(i) != CheckState.Unchecked)
                {
                    // The list text is built only while the tooltip is active, since it is only
                    // used then.
                    if (toolTip1.Active)
                    {
                        exact = exact + AF.Items[i].ToString() + "\n";
                    }
                    j += 1;
                    if (j >= 26)
                    {
                        AF.SetItemCheckState(i, CheckState.Unchecked);
                        j = 25;
                        System.Media.SystemSounds.Beep.Play();
                    }
                }
            }
            // With nothing checked, everything is reset through ClearAF_Click.
            if (j == 0)
            {
                ClearAF_Click(null, null);
            }
            else
            {
                this.ClearAF.Enabled = true;
                ClearAF.Text = "Clear (" + j + ") AF";
                if (toolTip1.Active)
                {
                    // SetToolTip is skipped when the text has not changed.
                    if (!toolTip1.GetToolTip(this.ClearAF).Equals(exact))
                    {
                        this.toolTip1.SetToolTip(this.ClearAF, exact);
                    }
                }
                else
                {
                    // With the tooltip inactive, the button's tooltip text is emptied.
                    this.toolTip1.SetToolTip(this.ClearAF, "");
                }
            }
        }

        private void TATIME_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Clamps the TA duration to 1..255 so it fits TATIMEi, a byte: "300" becomes "255" and
            // "0" becomes "1". An empty box, or a number too large for Int32, makes Convert throw,
            // and the catch sets both the box and the field to 1.
            try
            {
                if (Convert.ToInt32(TATIME.Text) > 255)
                {
                    TATIME.Text = "255";
                }
                else if (Convert.ToInt32(TATIME.Text) <= 0)
                {
                    TATIME.Text = "1";
                }

                // Only reached with text in 1..255, so Convert.ToByte cannot overflow here.
                TATIMEi = Convert.ToByte(TATIME.Text);
            }
            catch (System.SystemException)
            {
                TATIME.Text = "1";
                TATIMEi = 1;
            }

        }

        /// <summary>
        /// Only digits and backspace (char 8) are accepted.
        /// </summary>
        private void TATIME_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Handled set to true drops the key before it reaches the box, so letters, signs and
            // decimal points are never typed.
            e.Handled = !(char.IsDigit(e.KeyChar) || e.KeyChar == (char)8);
        }

        private void delay_textbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Shares the TATIME filter.
            TATIME_KeyPress(sender, e);
        }

        /// <summary>
        /// Keeps the delay in 0..60 seconds, as the encoder takes it; text that is not a number
        /// becomes "0".
        /// </summary>
        private void delay_textbox_TextChanged(object sender, EventArgs e)
        {
            // Setting Text here raises TextChanged again. "60" and "0" both pass on the second
            // round, so the re-entry ends there. An empty box throws in Convert.ToInt32 and
            // becomes "0".
            try
            {
                if (Convert.ToInt32(delay_textbox.Text) > 60)
                    delay_textbox.Text = "60";
            }
            catch (Exception)
            {
                delay_textbox.Text = "0";
            }
        }

        private void CT_combobox_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The bar runs from 0 to 330, that is 0.00 to 3.30 Vpp; the tooltip shows the level
        /// under the pointer.
        /// </summary>
        private void RDSlevel_bar_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X * Maximum is an integer product; dividing by the width as a double gives the bar
            // value under the pointer, which is rounded and then divided by 100. Example: width
            // 200, Maximum 330 and X 101 give 33330 / 200 = 166.65, rounded to 167 and shown as
            // 1.67.
            double level = Math.Round(e.X * RDSlevel_bar.Maximum / (double)RDSlevel_bar.Width) / 100.0;
            this.toolTip1.SetToolTip(RDSlevel_bar, "Click to set the RDS Level to " + string.Format("{0:0.00}", level) + "Vpp on the next Write");
        }

        /// <summary>
        /// Sets the level under the pointer as SetRDSlevel, which the next write sends once.
        /// </summary>
        private void RDSlevel_bar_Click(object sender, EventArgs e)
        {
            // A Click event has no coordinates, so the pointer is read from Cursor.Position and
            // clamped to 0..Width. A pointer at X -3 counts as 0 and sets 0.00.
            int x = Math.Max(0, Math.Min(RDSlevel_bar.PointToClient(Cursor.Position).X, RDSlevel_bar.Width));
            SetRDSlevel = Math.Round(x * RDSlevel_bar.Maximum / (double)RDSlevel_bar.Width) / 100.0;
        }

        private void RDSlevel_bar_MouseEnter(object sender, EventArgs e)
        {
            // Same tooltip rule as the ClearAF button: on while hovering, back to the Help setting
            // on leave.
            this.toolTip1.Active = true;
        }

        private void RDSlevel_bar_MouseLeave(object sender, EventArgs e)
        {
            this.toolTip1.Active = HelpToolStripMenuItem1.Checked;
        }

        /// <summary>
        /// The bar follows the level in the label ("RDS Level=x.xxVpp"); an unknown level shows 0.
        /// </summary>
        private void RDSlevel_label_TextChanged(object sender, EventArgs e)
        {
            // Example: "RDS Level=1.25Vpp" gives "1.25Vpp", then "1.25" after upper-casing and
            // removing "VPP", then 125. Text without '=' makes IndexOf return -1, so the whole
            // text is parsed. A parse failure is swallowed and leaves level at 0.
            int level = 0;
            try
            {
                string text = RDSlevel_label.Text.Substring(RDSlevel_label.Text.IndexOf('=') + 1);
                level = (int)Math.Round(Convert.ToDouble(text.ToUpper().Replace("VPP", "")) * 100);
            }
            catch (Exception)
            {
            }
            // The clamp keeps Value within 0..Maximum, so a reading above the range pins the bar
            // at the top.
            RDSlevel_bar.Value = Math.Max(0, Math.Min(level, RDSlevel_bar.Maximum));
        }

        /// <summary>
        /// Second step of the debug unlock: after About set debug to 1, a click here makes it 2.
        /// </summary>
        private void PORT2_label_Click(object sender, EventArgs e)
        {
            // Any other debug value is left as it is, so this click has no effect before About.
            if (debug == 1)
                debug = 2;
        }

        private void StereoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Stereo and Mono are kept exclusive by hand: each click checks its own item and
            // unchecks the other.
            this.MonoToolStripMenuItem.Checked = false;
            this.StereoToolStripMenuItem.Checked = true;
        }

        private void MonoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.StereoToolStripMenuItem.Checked = false;
            this.MonoToolStripMenuItem.Checked = true;
        }

        private void TalkToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Talk and Music are kept exclusive the same way as Stereo and Mono.
            this.MusicToolStripMenuItem.Checked = false;
            this.TalkToolStripMenuItem.Checked = true;
        }

        private void MusicToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.TalkToolStripMenuItem.Checked = false;
            this.MusicToolStripMenuItem.Checked = true;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Counts TATIME down by one per tick while the box is read-only. The countdown ends
            // when the shown count reaches 0, when TATIMEi is 0, or when TA or TP is unchecked.
            // Then TA is cleared, the timer stops, and the box shows the configured duration
            // again.
            try
            {
                TATIME.ReadOnly = true;
                int x = Convert.ToInt32(TATIME.Text) - 1;
                // TATIME_TextChanged takes the shown count as the duration; keep the configured one.
                byte duration = TATIMEi;
                TATIME.Text = x.ToString();
                TATIMEi = duration;
                // The | operators evaluate every part, and any one true part ends the countdown.
                if ((x <= 0) | (TATIMEi == 0) | (!TA.Checked | (TP.Checked == false)))
                {
                    TA.Checked = false;
                    timer2.Enabled = false;
                    TATIME.Text = TATIMEi.ToString();
                    TATIME.ReadOnly = false;
                }
            }
            catch (Exception)
            {
                // Text that does not parse stops the countdown, resets the duration to 99 and
                // unlocks the box.
                timer2.Enabled = false;
                TATIMEi = 99;
                TATIME.Text = TATIMEi.ToString();
                TA.Checked = false;
                TATIME.ReadOnly = false;
            };
        }
        /// <summary>
        /// Maps a rate index 0..7 to its baud text; any other index falls back to "9600", which is
        /// index 3.
        /// </summary>
        public string SPEEDBytetoString(int rate)
        {
            switch (rate)
            {

                case 0:
                    return "1200";

                case 1:
                    return "2400";

                case 2:
                    return "4800";

                case 3:
                    return "9600";

                case 4:
                    return "19200";

                case 5:
                    return "38400";

                case 6:
                    return "57600";

                case 7:
                    return "115200";

                default:
                    return "9600";
            }
        }
        /// <summary>
        /// Same table as SPEEDBytetoString, returning the number instead of text.
        /// </summary>
        public int SPEEDBytetoInt(int rate)
        {
            switch (rate)
            {

                case 0:
                    return 1200;

                case 1:
                    return 2400;

                case 2:
                    return 4800;

                case 3:
                    return 9600;

                case 4:
                    return 19200;

                case 5:
                    return 38400;

                case 6:
                    return 57600;

                case 7:
                    return 115200;

                default:
                    return 9600;
            }
        }
        /// <summary>
        /// Inverse of SPEEDBytetoString: for indices 0..7 the round trip returns the same index.
        /// Unknown text gives 3, which maps back to "9600".
        /// </summary>
        public byte SPEEDStringtoByte(string baud)
        {
            switch (baud)
            {

                case "1200":
                    return 0;

                case "2400":
                    return 1;

                case "4800":
                    return 2;

                case "9600":
                    return 3;

                case "19200":
                    return 4;

                case "38400":
                    return 5;

                case "57600":
                    return 6;

                case "115200":
                    return 7;

                default:
                    return 3;
            }
        }
        /// <summary>
        /// Numeric inverse of SPEEDBytetoInt, with the same fallback to index 3.
        /// </summary>
        public byte SPEEDInttoByte(int baud)
        {
            switch (baud)
            {

                case 1200:
                    return 0;

                case 2400:
                    return 1;

                case 4800:
                    return 2;

                case 9600:
                    return 3;

                case 19200:
                    return 4;

                case 38400:
                    return 5;

                case 57600:
                    return 6;

                case 115200:
                    return 7;

                default:
                    return 3;
            }
        }
        private void savetoFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Writes HELP=1 or HELP=0 first. Each Get_send_string(i) for i 1..98 follows,
                // trimmed, and results of three characters or fewer are left out. Load from File
                // hands such a file's whole text to Set_data.
                System.Windows.Forms.SaveFileDialog write_to = new System.Windows.Forms.SaveFileDialog();
                write_to.Filter = "RDS files (*.rds)|*.rds|All files (*.*)|*.*";
                if (write_to.ShowDialog() == DialogResult.OK)
                {
                    // With the *.rds filter chosen, a name without ".rds" gets the extension
                    // appended; with All files the name is used as typed.
                    if ((write_to.FilterIndex == 1) & (!(write_to.FileName.EndsWith(".rds"))))
                    {
                        write_to.FileName += ".rds";
                    }
                    using (System.IO.StreamWriter file1 = new System.IO.StreamWriter(write_to.FileName))
                    {
                        if (HelpToolStripMenuItem1.Checked)
                        {
                            file1.WriteLine("HELP=1");
                        }
                        else
                        {
                            file1.WriteLine("HELP=0");
                        }
                        string command_line;
                        for (int i = 1; i < 99; i++)
                        {
                           command_line = Get_send_string(i).Trim();
                           if (command_line.Length > 3)
                           {
                               file1.WriteLine(command_line);
                           }
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Any failure, including the write, reaches this message, and the writer is
                // closed on that path too.
                MessageBox.Show("Error Saving to File.");
            }
        }

        private void loadFromFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog read_from = new System.Windows.Forms.OpenFileDialog();
                read_from.Filter = "RDS files (*.rds)|*.rds|All files (*.*)|*.*";
                if (read_from.ShowDialog() == DialogResult.OK)
                {
                    // TA is cleared and all three timers stop before Set_data. timer1 and
                    // onair_timer restart after it on success and on failure; timer2 stays off
                    // because TA was cleared.
                    TA.Checked = false;
                    timer1.Enabled = false;
                    timer2.Enabled = false;
                    onair_timer.Enabled = false;
                    System.IO.StreamReader file = new System.IO.StreamReader(read_from.FileName);
                    // The whole file goes to Set_data as one string, HELP line included.
                    string aline=(file.ReadToEnd());
                    file.Close();
                    Set_data(aline);
                    
                    timer1.Enabled = true;
                    onair_timer.Enabled = true;
                }
            }
            catch (Exception)
            {
                timer1.Enabled = true;
                onair_timer.Enabled = true;
                MessageBox.Show("Error Loading File.");
            }
        }

        private void USBdemo_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops are accepted; other data gets no drop effect.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Loads a file dropped on the form as Load from File loads the file it opens.
        /// </summary>
        private void USBdemo_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Only the first dropped file is read. An empty array makes files[0] throw, which
                // reaches the error message with the two timers restarted.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                TA.Checked = false;
                timer1.Enabled = false;
                timer2.Enabled = false;
                onair_timer.Enabled = false;
                Set_data(System.IO.File.ReadAllText(files[0]));
                timer1.Enabled = true;
                onair_timer.Enabled = true;
            }
            catch (Exception)
            {
                timer1.Enabled = true;
                onair_timer.Enabled = true;
                MessageBox.Show("Error Loading File.");
            }
        }

        private void USBdemo_DragLeave(object sender, EventArgs e)
        {

        }

        private void AboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            int i,j;
            string values="";
            string rbuffer = "";
            byte[] buffer = new byte[2500];
            buffer[0] = 0;
            AboutBox f = new AboutBox();
            f.Location = new Point(Location.X + 50, Location.Y + 25);
            // force_draw with a direct timer1_Tick call and Refresh redraws the form before the
            // query below, which can block for a while.
            force_draw= true;
            this.timer1_Tick(null, null);
            this.Refresh();
            try
            {
                // A cached revision is kept only if its first three characters parse as a number
                // no higher than 9.9. Anything else clears it so it is asked for again, including
                // text shorter than three characters, where Substring throws. The invariant
                // culture makes '.' the decimal point whatever the locale.
                if(Convert.ToDouble(firmware_REV.Substring(0, 3), System.Globalization.CultureInfo.InvariantCulture) > 9.9)
                {
                    firmware_REV = "";
                }
            }
            catch 
            {
                firmware_REV = "";
            }
            // The encoder is asked only when Read_button is enabled and no revision is cached. The
            // link is chosen by the first checked menu item in this order: USB 720/703, USB 730,
            // serial, TCP, UDP.
            if ((Read_button.Enabled) & (firmware_REV.Length < 3))
            {
                toolStripStatusLabel1.Text = "Checking Firmware Version";
                this.Refresh();
                try
                {

                    if (uSBToolStripMenuItem720.Checked | Device703ToolStripMenuItem.Checked) 
                    {
                        // usb communication
                        usb_int.Add(45, 0, 1);
                        // The answer in stuff[0] is read as tens and units with a point between:
                        // 23 gives "2.3".
                        values = values + (char)(usb_int.stuff[0] / 10 + '0');
                        values = values + '.';
                        values = values + (char)(usb_int.stuff[0] % 10 + '0');
                        firmware_REV = values.Trim();
                    }
                    else if (uSBToolStripMenuItem730.Checked)
                    {
                        // usb communication
                        try 
                        {
                            // The revision is the text after '='; without '=', IndexOf gives -1
                            // and the whole reply is taken.
                            values = usb_int.get_str("REV\r", ".");
                            firmware_REV = values.Substring(values.IndexOf('=') + 1).Trim();
                        }
                        catch 
                        {
                            
                        }
                        // A reply of fewer than three characters, including one left empty by a
                        // swallowed exception, gets a single retry. A revision still shorter than
                        // three characters becomes "Unknown".
                        if(values.Length <3)
                        {
                            try
                            {
                                values = usb_int.get_str("REV\r", ".");
                                firmware_REV = values.Substring(values.IndexOf('=') + 1).Trim();
                            }
                            catch
                            {

                            }
                        }
                        if (firmware_REV.Length < 3) firmware_REV = "Unknown";
                    }
                    else if ((rS232ToolStripMenuItem720.Checked | rS232ToolStripMenuItem730.Checked) && serial_set)
                    {
                        //Serial Communication
                        try
                        {
                            // The port is reopened from closed. A lone carriage return is sent,
                            // and after 150 ms both buffers are discarded so that what is read
                            // next follows REV.
                            if (serialPort1.IsOpen)
                            {
                                serialPort1.Close();
                            }
                            serialPort1.Open();
                            // With a 150 ms timeout a silent encoder makes ReadByte throw, the
                            // empty catch swallows it, and firmware_REV stays empty.
                            serialPort1.ReadTimeout = 150;
                            serialPort1.Write("\r");
                            System.Threading.Thread.Sleep(150);
                            serialPort1.DiscardInBuffer();
                            serialPort1.DiscardOutBuffer();
                            serialPort1.Write("REV\r");
                            // Bytes are skipped up to and including '=' (61), and the rest of that
                            // line is the revision.
                            do
                            {
                            }
                            while (serialPort1.ReadByte() != 61);
                            firmware_REV = serialPort1.ReadLine().Trim();
                            serialPort1.Close();
                        }
                        catch
                        {

                        }
                    }
                    else if (port1TCPToolStripMenuItem.Checked)
                    {


                        TcpClient client = new TcpClient();
                        try
                        {
                            // A failed connect is swallowed here. GetStream on an unconnected
                            // client then throws, and the outer catch sets "Unknown".
                            if (!client.Client.Connected)
                            {
                                client.Connect(IP_readwrite.Text, port);
                            }

                        }
                        catch { }

                        NetworkStream stream = client.GetStream();
                        // After 100 ms any greeting is read. i starts at 1, so the decode below
                        // has a length even when nothing arrived.
                        System.Threading.Thread.Sleep(100);
                        i = 1;
                        if (stream.DataAvailable)
                        {
                            i = stream.Read(buffer, 0, buffer.Length);
                        }
                        rbuffer = System.Text.Encoding.ASCII.GetString(buffer, 0, i);
                        // A greeting containing "PASSWORD:" ends the query. The connection is
                        // closed, and the thrown SystemException is caught below, giving
                        // "Unknown".
                        if (rbuffer.Contains("PASSWORD:"))
                        {

                            client.Close();
                            stream.Close();
                            throw new SystemException();
                        }
                        rbuffer = "";
                        stream.Write(System.Text.Encoding.ASCII.GetBytes(" \rREV\r"), 0, 6);
                        j = 0;
                        // Reads until the text contains '.' or ten 50 ms polls in a row find
                        // nothing. Each arrival resets j, so the limit is about half a second of
                        // silence, not half a second in total.
                        while ((!rbuffer.Contains(".")) && (j < 10))
                        {
                            System.Threading.Thread.Sleep(50);
                            if (stream.DataAvailable)
                            {
                                j = 0;
                                i = stream.Read(buffer, 0, buffer.Length);
                                rbuffer = rbuffer + System.Text.Encoding.ASCII.GetString(buffer, 0, i);
                                System.Threading.Thread.Sleep(50);
                            }
                            else
                            {
                                j += 1;
                            }
                        }
                        // As on USB 730, the revision is the text after '='.
                        firmware_REV = rbuffer.Substring(rbuffer.IndexOf('=') + 1).Trim();
                        stream.Close();
                        client.Close();
                    }
                    else if (port3UDPToolStripMenuItem.Checked)
                    {
                        // Sends the same six bytes as TCP and polls client.Available with the same
                        // ten-empty-polls limit. Receive overwrites IpEndUdp, passed by ref, with
                        // the sender's endpoint.
                        UdpClient client = new UdpClient();
                        IPEndPoint IpEndUdp = null;
                        IPAddress address;
                        if (System.Net.IPAddress.TryParse(IP_readwrite.Text, out address))
                        {
                            IpEndUdp = new IPEndPoint(address, port);
                        }
                        else
                        {
                            // A name that is not an IP address is resolved and its first address
                            // is used; a failed lookup throws to the outer catch.
                            IpEndUdp = new IPEndPoint(Dns.GetHostEntry(IP_readwrite.Text).AddressList[0], port);
                        }
                        client.Send(System.Text.Encoding.ASCII.GetBytes(" \rREV\r"), 6, IP_readwrite.Text, port);
                        j = 0;
                        while ((!rbuffer.Contains(".")) && (j < 10))
                        {
                            System.Threading.Thread.Sleep(50);
                            if (client.Available > 0)
                            {
                                j = 0;
                                rbuffer = rbuffer + System.Text.Encoding.ASCII.GetString(client.Receive(ref IpEndUdp));
                                System.Threading.Thread.Sleep(50);
                            }
                            else
                            {
                                j += 1;
                            }
                        }
                        firmware_REV = rbuffer.Substring(rbuffer.IndexOf('=') + 1).Trim();
                        client.Close();
                    }
                    else
                    {
                        firmware_REV = "No Encoder Found";
                    };

                }
                catch (SystemException)
                {

                    // SystemExceptions from the branches above end here, timeouts and failed
                    // lookups among them. A running backgroundWorker1 is asked to cancel, and the
                    // revision shows "Unknown".
                    if (backgroundWorker1.IsBusy) backgroundWorker1.CancelAsync();
                    firmware_REV = "Unknown";
                }
            }
            else if (firmware_REV.Length<3)
            {
                // Reached when Read_button is disabled and nothing is cached.
                firmware_REV = "No Encoder Found";
            }
            // The form is redrawn again after the query before the dialog gets its values.
            force_draw = true;
            this.timer1_Tick(null, null);
            f.firmware_rev = firmware_REV;
            f.software_rev = software_REV;
            // Refreshes the AF count and the ClearAF tooltip; neither argument is read.
            this.AF_SelectedIndexChanged(null, null);
            // Any device other than 703 or 720 is reported as 730.
            if (Device703ToolStripMenuItem.Checked)
            {
                f.device = "703";
            }
            else if (Device720ToolStripMenuItem.Checked)
            {
                f.device = "720";
            }
            else
            {
                f.device = "730";
            }
            
            // %0A is the percent-encoding of a newline and serves as the report's line break. The
            // settings lines use the same Get_send_string(1..98) filter as Save to File.
            f.tech = "Please describe the problem.%0A%0A";
            f.tech += "%0A%0AHere are some settings that might be useful during troubleshooting:%0A";
            f.tech += "%0A******** Current Settings: ********";
            f.tech += "%0ADevice Selected: " + f.device;
            for (i = 1; i < 99; i++)
            {
                values = Get_send_string(i).Trim();
                if(values.Length>3)
                {
                    f.tech = f.tech + "%0A"+ values;
                }
            }
            f.tech += "%0A";
            f.tech += "%0ASTATUS:" + toolStripStatusLabel1.Text;
            f.tech += "%0AFirmware Version: " + f.firmware_rev;
            f.tech += "%0AApplication Version: " + f.software_rev;
            f.tech += "%0A***********************************%0A%0A";
            try
            {
                // The clipboard copy turns each %0A into CRLF. Clipboard errors, such as the
                // clipboard being in use, are ignored so the dialog still opens.
                Clipboard.SetText(f.tech.Replace("%0A", "\r\n")); 
            }
            catch
            {
            }
            
            
            // First step of the debug unlock: OK with the dialog's debug flag set moves debug from
            // 0 to 1. Any other OK, including a second one at 1, resets it to 0. Closing any other
            // way leaves debug unchanged.
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (f.debug && debug == 0)
                {
                    debug = 1;
                }
                else
                {
                    debug = 0;
                }
            }
            // Switching TopMost on and then off lifts the form above other windows without leaving
            // it pinned on top.
            this.TopMost = true;
            this.Focus();
            this.BringToFront();
            this.TopMost = false;
        }

        private void HelpToolStripMenuItem1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The tooltip follows the Help check; the ClearAF and RDSlevel leave handlers return
            // to this same setting.
            this.toolTip1.Active = HelpToolStripMenuItem1.Checked;
        }

        private void HelpToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Applies the same rule directly with null arguments, which that handler does not
            // read.
            HelpToolStripMenuItem1_CheckedChanged(null,null);
        }
        private void TA_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking TA stops the countdown and shows the configured duration again, as
            // timer2_Tick does when it ends.
            if (!TA.Checked)
            {
                    timer2.Enabled = false;
                    TATIME.Text = TATIMEi.ToString();
                    TATIME.ReadOnly = false;
            }
            // The debug item appears only when debug reached 2, meaning About then the PORT2
            // label. Because debug is reset to 0 here, the next TA change hides the item again.
            if (debug == 2)
            {
                debugToolStripMenuItem.Visible = true;
            }
            else
            {
                debugToolStripMenuItem.Visible = false;
            }
            debug = 0;
        }
    };

}
