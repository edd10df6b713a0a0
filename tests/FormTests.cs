/*
 * Drives the USBdemo main form by calling its private handlers by name through Reach, then checks
 * what each menu choice, field filter and transfer leaves behind. The checks cover the form
 * itself, files on disk, the clipboard and the messages shown. Most facts begin with Start, which
 * picks a USB model with Read on Startup off and waits for the connected status. They then go
 * through Write or Read, which share Transfer, so that the next handler call does not land while
 * the form still holds its busy flag. Dialogs are answered by handlers registered before the call
 * that opens them, as AnswerFileDialog and the About fact do.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
    /// <summary>
    /// The main form's File, Format and Help menus and its own inputs: files, the format
    /// choices, call sign and PI, TA, the RDS level bar, the on-air preview, help, read on
    /// startup, the manual and the about box.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Non-public instance fields, used by AnswerFileDialog to reach the framework dialog's
        /// inner controls through reflection.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Answers the next file dialog as a user does: types the name and presses Save/Open.
        /// Mono shows a FileDialog through an internal form that holds the dialog as "owner".
        /// </summary>
        static void AnswerFileDialog(string path)
        {
            // The answer is registered before the dialog exists, so callers must call this before
            // the menu handler that opens the dialog.
            Ui.On<Form>(f =>
            {
                // If a field name is not found, GetField returns null and the chained GetValue
                // throws NullReferenceException, which fails the fact at once.
                FileDialog d = (FileDialog)f.GetType().GetField("owner", Private).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(d)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(d)).PerformClick();
            });
        }

        /// <summary>
        /// Starts the program on a USB model with Read on Startup unchecked, as a user does who
        /// does not want its question (on by default) in the middle of the job.
        /// </summary>
        static USBdemo Start(string menu, int model)
        {
            // Read on Startup goes off before the menu call and the status wait: each status
            // tick counts Booting down, and a slow USB probe let the question come first.
            USBdemo form = App.Start();
            Get<ToolStripMenuItem>(form, "readOnStartToolStripMenuItem").Checked = false;
            Reach.Call(form, menu);
            // The expected status carries the model number, e.g. "USB Connected - 720" for
            // Start(..., 720); the result of this wait is not asserted, so a status that never
            // comes shows up only in later asserts.
            Ui.Until(() => App.Status(form) == "USB Connected - " + model);
            return form;
        }

        /// <summary>
        /// WRITE or READ, then wait for the program to take the next click: it drops clicks until
        /// its next status tick clears its busy flag.
        /// </summary>
        static string Write(USBdemo form)
        {
            return Transfer(form, "Send_Click");
        }

        /// <summary>
        /// Same as Write but through the READ handler; both return the status that Transfer
        /// captured.
        /// </summary>
        static string Read(USBdemo form)
        {
            return Transfer(form, "Read_Click");
        }

        /// <summary>Returns the status line the transfer ended with.</summary>
        static string Transfer(USBdemo form, string button)
        {
            Reach.Call(form, button);
            // The status is taken right after the handler returns and before any wait, so it is
            // the line the transfer set, not one a later status tick writes over it.
            string status = App.Status(form);
            // Both must hold within the limit of 3000: busy cleared and READ enabled again;
            // otherwise the assert fails here instead of the next click being dropped silently.
            Assert.True(Ui.Until(() => !Reach.Get<bool>(form, "busy") && Get<Button>(form, "Read_button").Enabled, 3000));
            return status;
        }

        /// <summary>
        /// Shorthand for Reach.Get on the form; T must match the field's type.
        /// </summary>
        static T Get<T>(USBdemo form, string name)
        {
            return Reach.Get<T>(form, name);
        }

        /// <summary>
        /// The format choices are checked menu items, so this reads the form's current choice.
        /// </summary>
        static bool Checked(USBdemo form, string item)
        {
            return Get<ToolStripMenuItem>(form, item).Checked;
        }

        [Fact]
        public void SaveToFileLoadFromFileAndDropLoadTheSettingsBack()
        {
            // The process id in the folder name keeps separate test processes apart; the finally
            // block deletes the folder with its contents even when an assert fails.
            string dir = Path.Combine(Path.GetTempPath(), "FormTests" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(dir);
            try
            {
                Ui.Run(() =>
                {
                    USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                    TextBox ps = Get<TextBox>(form, "PS");
                    ps.Text = "FILEPS";
                    // Talk is chosen before saving so the file records it, as the MS=0 line
                    // checked below shows.
                    Reach.Call(form, "TalkToolStripMenuItem_Click");

                    // The name is given without extension, and the file is expected as
                    // station.rds, so the save handler adds the extension itself.
                    AnswerFileDialog(Path.Combine(dir, "station"));
                    Reach.Call(form, "savetoFileToolStripMenuItem_Click");
                    string file = Path.Combine(dir, "station.rds");
                    Assert.True(File.Exists(file));
                    string text = File.ReadAllText(file);
                    Assert.StartsWith("HELP=1", text);
                    // The checks include the line ending so that a longer value such as PS=FILEPS2
                    // would not pass.
                    Assert.Contains("PS=FILEPS" + Environment.NewLine, text);
                    Assert.Contains("MS=0" + Environment.NewLine, text);

                    // PS and the speech/music choice are changed so that the load has something to
                    // undo.
                    ps.Text = "OTHER";
                    Reach.Call(form, "MusicToolStripMenuItem_Click");
                    AnswerFileDialog(file);
                    Reach.Call(form, "loadFromFileToolStripMenuItem_Click");
                    Assert.Equal("FILEPS", ps.Text);
                    Assert.True(Checked(form, "TalkToolStripMenuItem"));
                    // Loading also leaves timer1 running.
                    Assert.True(Get<Timer>(form, "timer1").Enabled);

                    ps.Text = "OTHER";
                    // A file drop built by hand: DragEnter must answer Copy for FileDrop data, and
                    // DragDrop then loads the dropped path the same way the Load menu does.
                    DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { file }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                    Reach.Call(form, "USBdemo_DragEnter", form, drop);
                    Assert.Equal(DragDropEffects.Copy, drop.Effect);
                    Reach.Call(form, "USBdemo_DragDrop", form, drop);
                    Assert.Equal("FILEPS", ps.Text);

                    // Text is not a file: refused on entry; a missing file is reported.
                    DragEventArgs words = new DragEventArgs(new DataObject(DataFormats.Text, "PS=X"), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                    Reach.Call(form, "USBdemo_DragEnter", form, words);
                    Assert.Equal(DragDropEffects.None, words.Effect);
                    Assert.Empty(Ui.Messages);
                    // A FileDrop naming a file that does not exist gives exactly one message box,
                    // and no exception leaves the handler.
                    Reach.Call(form, "USBdemo_DragDrop", form, new DragEventArgs(new DataObject(DataFormats.FileDrop, new string[] { Path.Combine(dir, "none.rds") }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None));
                    Assert.Equal(new[] { "Error Loading File." }, Ui.Messages);
                });
            }
            finally
            {
                // Recursive delete also removes station.rds.
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FormatChoicesAreSentByWriteAndReadBack()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                ComboBox pty = Get<ComboBox>(form, "PTY");
                // The PTY text depends on the RBDS/RDS choice: "(10) Country" now, "(10) Pop
                // Music" once RDS is chosen.
                pty.SelectedIndex = 10;
                Assert.Equal("(10) Country", pty.Text);
                // Under the starting RBDS choice the call sign box is shown; choosing RDS hides
                // it.
                Assert.True(Get<TextBox>(form, "Call").Visible);

                // Speech, Mono, RDS (European names, no call sign), no header.
                Reach.Call(form, "TalkToolStripMenuItem_Click");
                Reach.Call(form, "MonoToolStripMenuItem_Click");
                Reach.Call(form, "rDSEuropeToolStripMenuItem_Click");
                Reach.Call(form, "headernoToolStripMenuItem_Click");
                Assert.False(Get<TextBox>(form, "Call").Visible);
                Assert.Equal("(10) Pop Music", pty.Text);
                // WRITE sends Talk, Mono, RDS and no header together.
                Assert.Equal("Transfer Complete", Write(form));

                // Back to the other choices on the form only; READ brings the written ones back.
                Reach.Call(form, "MusicToolStripMenuItem_Click");
                Reach.Call(form, "StereoToolStripMenuItem_Click");
                Reach.Call(form, "rBDSUSAMexCandaToolStripMenuItem_Click");
                Reach.Call(form, "headeryesToolStripMenuItem_Click");
                // None of the written choices is still checked before READ, so every checked item
                // afterwards must come from the encoder's reply.
                Assert.False(Checked(form, "TalkToolStripMenuItem") || Checked(form, "MonoToolStripMenuItem") || Checked(form, "rDSEuropeToolStripMenuItem") || Checked(form, "headernoToolStripMenuItem"));
                Assert.Equal("Transfer Complete", Read(form));
                Assert.True(Checked(form, "TalkToolStripMenuItem") && !Checked(form, "MusicToolStripMenuItem"));
                Assert.True(Checked(form, "MonoToolStripMenuItem") && !Checked(form, "StereoToolStripMenuItem"));
                Assert.True(Checked(form, "rDSEuropeToolStripMenuItem") && !Checked(form, "rBDSUSAMexCandaToolStripMenuItem"));
                Assert.True(Checked(form, "headernoToolStripMenuItem") && !Checked(form, "headeryesToolStripMenuItem"));
                // The PTY name follows the RDS choice that READ restored, and the call sign box
                // hides again.
                Assert.Equal("(10) Pop Music", pty.Text);
                Assert.False(Get<TextBox>(form, "Call").Visible);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void CallSignAndPiFollowEachOther()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                TextBox call = Get<TextBox>(form, "Call");
                TextBox pi = Get<TextBox>(form, "PI");
                // piOf types a call sign, fires its KeyUp handler and returns what landed in PI;
                // callOf does the reverse. The result depends on the text set, not on the Keys.A
                // passed.
                Func<string, string> piOf = c => { call.Text = c; Reach.Call(form, "Call_KeyUp", call, new KeyEventArgs(Keys.A)); return pi.Text; };
                Func<string, string> callOf = p => { pi.Text = p; Reach.Call(form, "PI_KeyUp", pi, new KeyEventArgs(Keys.A)); return call.Text; };

                Assert.Equal("101C", piOf("KABC"));
                Assert.Equal("54A8", piOf("WAAA"));
                Assert.Equal("C101", piOf("CFA"));
                Assert.Equal("CEC4", piOf("VOAR"));
                // Calls the program cannot convert, such as the two-letter KA or XYZ, give "????".
                Assert.Equal("????", piOf("KA"));
                Assert.Equal("????", piOf("XYZ"));
                Assert.Equal("KABC", callOf("101C"));
                Assert.Equal("WAAA", callOf("54A8"));
                // Three-letter calls come back padded with a space to four characters: C101 gives
                // "CFA ".
                Assert.Equal("CFA ", callOf("C101"));
                Assert.Equal("VOCM", callOf("CEC5"));

                // Every three-letter call of the table and every computed call comes back.
                for (int code = 0x9950; code < 0x99C0; code++)
                {
                    // 112 codes from 9950 to 99BF; codes with no call come back as "???_" and are
                    // skipped, and every other one must convert back to the same PI.
                    string c = callOf(code.ToString("X4"));
                    if (c != "???_") Assert.Equal(code.ToString("X4") + " " + c, piOf(c) + " " + c);
                }
                // Steps of 97 from 1000 to 994F test 363 codes spread over the range; each PI
                // turned into a call and back must be unchanged.
                for (int code = 0x1000; code <= 0x994F; code += 97)
                    Assert.Equal(code.ToString("X4"), piOf(callOf(code.ToString("X4"))));
                // Four-letter calls starting with C, and a three-letter one padded with a space,
                // must survive call to PI to call.
                foreach (string c in new[] { "CFAB", "CHZZ", "CKMA", "CJQ " })
                    Assert.Equal(c, callOf(piOf(c)));

                // An empty or bad PI, or RDS (no call signs), leaves the call alone.
                Assert.Equal("CJQ ", callOf(""));
                Assert.Equal("CJQ ", callOf("XY"));
                // Under RDS the PI handler leaves the call alone; RBDS is chosen again afterwards
                // so that the key filters below run with call signs in use.
                Reach.Call(form, "rDSEuropeToolStripMenuItem_Click");
                Assert.Equal("CJQ ", callOf("101C"));
                Reach.Call(form, "rBDSUSAMexCandaToolStripMenuItem_Click");

                // The key filters: PI takes hex digits, Call letters, after a C only F H I J K.
                Func<string, char, bool> refused = (box, key) =>
                {
                    KeyPressEventArgs k = new KeyPressEventArgs(key);
                    // The sender is null; the filter decides from the key and the box's current
                    // text, and refuses by setting Handled.
                    Reach.Call(form, box, null, k);
                    return k.Handled;
                };
                Assert.False(refused("PI_KeyPress", 'f') || refused("PI_KeyPress", '7') || refused("PI_KeyPress", '\b'));
                Assert.True(refused("PI_KeyPress", 'g') && refused("PI_KeyPress", ' '));
                // With an empty call, letters and backspace pass, while digits and punctuation are
                // refused.
                call.Text = "";
                Assert.False(refused("Call_KeyPress", 'w') || refused("Call_KeyPress", '\b'));
                Assert.True(refused("Call_KeyPress", '1') && refused("Call_KeyPress", '-'));
                // After a leading C only some second letters pass, so 'a' is refused.
                call.Text = "C";
                Assert.True(refused("Call_KeyPress", 'a'));
                // An accepted lowercase letter is not refused but rewritten in KeyChar, so 'h'
                // reaches the box as 'H'.
                KeyPressEventArgs h = new KeyPressEventArgs('h');
                Reach.Call(form, "Call_KeyPress", null, h);
                Assert.False(h.Handled);
                Assert.Equal('H', h.KeyChar);

                // WRITE sends an empty PI as 0000.
                pi.Text = "";
                Assert.Equal("Transfer Complete", Write(form));
                // After WRITE the empty PI box is filled with the 0000 that was sent.
                Assert.Equal("0000", pi.Text);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void TaCountsDownAfterWriteAndClearsItself()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                // TA starts disabled and is enabled only once TP is checked.
                CheckBox tp = Get<CheckBox>(form, "TP");
                CheckBox ta = Get<CheckBox>(form, "TA");
                TextBox tatime = Get<TextBox>(form, "TATIME");
                Assert.False(ta.Enabled);
                tp.Checked = true;
                Assert.True(ta.Enabled);
                ta.Checked = true;
                tatime.Text = "2";
                // KeyUp makes the handler take the new TATIME value of 2.
                Reach.Call(form, "TATIME_KeyUp", tatime, new KeyEventArgs(Keys.D2));

                // Send_Click is called directly rather than through Write, so the countdown state
                // right after the send can be seen before any wait.
                Reach.Call(form, "Send_Click");
                // Straight after WRITE the box shows one less than the set time, 2 becomes 1, and
                // is read-only while counting.
                Assert.Equal("1", tatime.Text);
                Assert.True(tatime.ReadOnly);
                Assert.True(ta.Checked);
                // Within 1500 TA unchecks itself; the box then gets back the set value and becomes
                // editable again.
                Assert.True(Ui.Until(() => !ta.Checked, 1500));
                Assert.Equal("2", tatime.Text);
                Assert.False(tatime.ReadOnly);

                // The TA time is kept in 1..255 and the delay in 0..60, digits only.
                tatime.Text = "300";
                // KeyUp clamps the value: 300 becomes 60 and 0 becomes 1.
                Reach.Call(form, "TATIME_KeyUp", tatime, new KeyEventArgs(Keys.D0));
                Assert.Equal("60", tatime.Text);
                tatime.Text = "0";
                Reach.Call(form, "TATIME_KeyUp", tatime, new KeyEventArgs(Keys.D0));
                Assert.Equal("1", tatime.Text);
                TextBox delay = Get<TextBox>(form, "delay_textbox");
                // The delay box is clamped on setting Text alone, with no key event: 75 becomes 60
                // and an empty box becomes 0.
                delay.Text = "45";
                Assert.Equal("45", delay.Text);
                delay.Text = "75";
                Assert.Equal("60", delay.Text);
                delay.Text = "";
                Assert.Equal("0", delay.Text);
                // Both KeyPress filters must refuse letters, space, minus and period and pass
                // digits and backspace; the assert message names handler and key so a failure
                // shows which case.
                foreach (string handler in new[] { "TATIME_KeyPress", "delay_textbox_KeyPress" })
                {
                    foreach (char c in "a -.")
                    {
                        KeyPressEventArgs k = new KeyPressEventArgs(c);
                        Reach.Call(form, handler, null, k);
                        Assert.True(k.Handled, handler + " " + c);
                    }
                    foreach (char c in "09\b")
                    {
                        KeyPressEventArgs k = new KeyPressEventArgs(c);
                        Reach.Call(form, handler, null, k);
                        Assert.False(k.Handled, handler + " " + c);
                    }
                }
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void RdsLevelBarClickSetsTheLevelTheNextWriteSends()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem730_Click", 730);
                ProgressBar bar = Get<ProgressBar>(form, "RDSlevel_bar");
                Label label = Get<Label>(form, "RDSlevel_label");
                // Setting the label alone moves the bar, which holds volts times 100: 2.00 Vpp
                // gives 200 and Unknown gives 0.
                label.Text = "RDS Level=2.00Vpp";
                Assert.Equal(200, bar.Value);
                label.Text = "RDS Level=Unknown";
                Assert.Equal(0, bar.Value);

                // A click at the middle of the bar: half of 3.30 Vpp.
                int x = bar.Width / 2;
                string level = (Math.Round(x * 330.0 / bar.Width) / 100).ToString("0.00");
                // MouseMove writes the level under the pointer into the bar's tooltip.
                Reach.Call(form, "RDSlevel_bar_MouseMove", bar, new MouseEventArgs(MouseButtons.None, 0, x, 5, 0));
                Assert.Contains(" " + level + "Vpp", Get<ToolTip>(form, "toolTip1").GetToolTip(bar));
                // The click handler gets no position here, so the real cursor is first put over
                // the same point.
                Cursor.Position = bar.PointToScreen(new Point(x, bar.Height / 2));
                Reach.Call(form, "RDSlevel_bar_Click");
                // The click does not change the label; the chosen level shows only after the next
                // WRITE sends it.
                Assert.Equal("RDS Level=Unknown", label.Text);
                Write(form);
                Assert.Equal("RDS Level=" + level + "Vpp", label.Text);
                // The bar follows the label again: 1.65 gives 165.
                Assert.Equal((int)Math.Round(double.Parse(level) * 100), bar.Value);
                Assert.Empty(Ui.Messages);

                // READ shows the level the encoder now has.
                label.Text = "RDS Level=Unknown";
                Read(form);
                Assert.Equal("RDS Level=" + level + "Vpp", label.Text);
            });
        }

        [Fact]
        public void OnAirPreviewScrollsAsParseDpssAndDrtsSetIt()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                // The timer is stopped so that only the explicit onair_timer_Tick calls move the
                // preview, which makes each ticks() record repeatable.
                Get<Timer>(form, "onair_timer").Enabled = false;
                TextBox onair = Get<TextBox>(form, "onair");
                TextBox ps = Get<TextBox>(form, "PS");
                TextBox dps = Get<TextBox>(form, "DPS");
                ComboBox parse = Get<ComboBox>(form, "Parse");
                ComboBox dpss = Get<ComboBox>(form, "DPSS");
                ComboBox drts = Get<ComboBox>(form, "DRTS");
                // What the preview shows on each of n ticks of its timer.
                Func<int, string> ticks = n =>
                {
                    // Each tick's preview text is followed by a |, so two ticks might give "A|B|".
                    string seen = "";
                    for (int i = 0; i < n; i++)
                    {
                        Reach.Call(form, "onair_timer_Tick");
                        seen += onair.Text + "|";
                    }
                    return seen;
                };
                // The 720 offers three parse modes.
                Assert.Equal(new[] { "0 - Auto", "1 - Single", "8 - Block" }, Items(parse));
                drts.SelectedIndex = 0;

                // DPSS 0: the 720 sends PS, padded to eight.
                dpss.SelectedIndex = 0;
                ps.Text = "ABCDEFGH";
                // Ten ticks first let the preview settle before PS is changed.
                ticks(10);
                ps.Text = "XYZ";
                // A PS shorter than eight characters is padded with spaces: "XYZ" shows as "XYZ
                // ".
                Assert.EndsWith("|XYZ     |", ticks(10));

                // DPSS 9 moves on every tick: by eight (block), by one (single), or by word (auto).
                dpss.SelectedIndex = 9;
                dps.Text = "AAAAAAAABBBBBBBBCCCCCCCC";
                parse.SelectedIndex = 2;
                Assert.True(Get<TextBox>(form, "TickMarks").Visible);
                // Block parse shows eight characters per tick and wraps around the 24-character
                // text.
                Assert.Equal("CCCCCCCC|AAAAAAAA|BBBBBBBB|", ticks(3));
                dps.Text = "ABCDEFGHIJK";
                parse.SelectedIndex = 1;
                Assert.False(Get<TextBox>(form, "TickMarks").Visible);
                // Single parse moves one character per tick; near the end the eight-wide window is
                // padded, as in "EFGHIJK ".
                Assert.Equal("CDEFGHIJ|DEFGHIJK|EFGHIJK |", ticks(3));
                dps.Text = "HELLO WORLD HOW ARE YOU";
                parse.SelectedIndex = 0;
                // Auto parse shows one word, or two that fit, centred in eight with any odd space
                // on the right: " HELLO  ", "  YOU   ".
                Assert.Equal(" WORLD  |HOW ARE |  YOU   | HELLO  |", ticks(4));
                // DPSS 6 holds each word four ticks.
                dpss.SelectedIndex = 6;
                // Two ticks first, so that the record below starts on a fresh word.
                ticks(2);
                Assert.Equal(" HELLO  | HELLO  | HELLO  | HELLO  | WORLD  | WORLD  | WORLD  | WORLD  |HOW ARE |", ticks(9));
                // DRTS 3 stops the scroll two ticks out of nine for the radiotext.
                dpss.SelectedIndex = 9;
                drts.SelectedIndex = 3;
                // With DRTS 3, "HOW ARE " stays for three ticks instead of one.
                Assert.Equal(" WORLD  |HOW ARE |  YOU   | HELLO  | WORLD  |HOW ARE |HOW ARE |HOW ARE |  YOU   |", ticks(9));

                // The 730 offers Parse 0..9 and keeps the choice by its text (once started).
                Assert.True(Ui.Until(() => Reach.Get<int>(form, "Booting") == 0, 3000));
                parse.SelectedIndex = 2;
                Reach.Call(form, "uSBToolStripMenuItem730_Click");
                // The model switch turns the preview timer back on, so it is stopped again.
                Get<Timer>(form, "onair_timer").Enabled = false;
                Assert.Equal(new[] { "0 - Auto", "1 - Single", "2", "3", "4", "5", "6", "7", "8 - Block", "9 - Auto, Pause" }, Items(parse));
                // Index 2 on the 720 was "8 - Block"; the 730 list has it at index 8, and the
                // text, not the index, carries over.
                Assert.Equal("8 - Block", parse.Text);
                drts.SelectedIndex = 0;
                dps.Text = "AAAAAAAABBBBBBBBCCCCCCCC";
                parse.SelectedIndex = 3;
                // Every twelfth tick at DPSS 9, three characters on.
                Assert.EndsWith("|AAAAAAAA|AAAAABBB|AABBBBBB|", "|" + Changes(ticks(36)));
                parse.SelectedIndex = 5;
                // The 720 has no "5", so the choice falls back to "0 - Auto".
                Reach.Call(form, "uSBToolStripMenuItem720_Click");
                Assert.Equal("0 - Auto", parse.Text);
            });
        }

        /// <summary>The successive different texts of a ticks() record.</summary>
        static string Changes(string seen)
        {
            // Adjacent repeats collapse: "A|A|B|B|A|" gives "A|B|A|". The trailing | is trimmed
            // first so that Split yields no empty last element.
            string changes = "", last = null;
            foreach (string s in seen.TrimEnd('|').Split('|'))
            {
                if (s != last) changes += s + "|";
                last = s;
            }
            return changes;
        }

        static string[] Items(ComboBox box)
        {
            // Each item's ToString text in list order, for comparison with string arrays.
            string[] items = new string[box.Items.Count];
            for (int i = 0; i < items.Length; i++) items[i] = box.Items[i].ToString();
            return items;
        }

        [Fact]
        public void EnablePopupHelpSwitchesTheTooltips()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.Start();
                ToolTip tips = Get<ToolTip>(form, "toolTip1");
                ToolStripMenuItem help = Get<ToolStripMenuItem>(form, "HelpToolStripMenuItem1");
                Assert.True(tips.Active);
                // PerformClick toggles the check, and the tooltip's Active flag follows it.
                help.PerformClick();
                Assert.False(help.Checked);
                Assert.False(tips.Active);
                // The RDS level bar shows its tooltip even with popup help off.
                Reach.Call(form, "RDSlevel_bar_MouseEnter");
                Assert.True(tips.Active);
                Reach.Call(form, "RDSlevel_bar_MouseLeave");
                Assert.False(tips.Active);
                help.PerformClick();
                Assert.True(tips.Active);
            });
        }

        [Fact]
        public void ReadOnStartupAsksOnTheNextStartAndReads()
        {
            Ui.Run(() =>
            {
                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                // ONDEVICE goes to the encoder; INFORM stays only on the form when it closes.
                Get<TextBox>(form, "PS").Text = "ONDEVICE";
                Write(form);
                Get<TextBox>(form, "PS").Text = "INFORM";
                form.Close();

                // Unchecked: no question on the next start.
                form = App.Start(false);
                Assert.True(Ui.Until(() => Reach.Get<int>(form, "Booting") == 0, 4000));
                // Pumping a little longer gives a late question time to appear before the empty
                // check.
                Ui.Pump(100);
                Assert.Empty(Ui.Messages);
                // Turned back on, so the next start asks.
                Get<ToolStripMenuItem>(form, "readOnStartToolStripMenuItem").PerformClick();
                form.Close();

                // Yes answers the startup question.
                Ui.MessageAnswer = DialogResult.Yes;
                form = App.Start(false);
                // Right after start the form shows the values kept from the last session; the READ
                // that Yes started then replaces them with the encoder's.
                Assert.Equal("INFORM", Get<TextBox>(form, "PS").Text);
                Assert.True(Ui.Until(() => Get<TextBox>(form, "PS").Text == "ONDEVICE", 5000));
                Assert.Equal(new[] { "Would you like READ from the Encoder using your previous settings?" }, Ui.Messages);
            });
        }

        [Fact]
        public void ManualOpensTheNewestManualOfTheModelOrSaysItIsMissing()
        {
            string dir = Environment.CurrentDirectory;
            // The marker file in the working directory records which manual was opened.
            string marker = Path.Combine(dir, "manual-opened");
            string[] manuals = { "720ManualRev2.pdf", "720ManualRev4.pdf" };
            try
            {
                Ui.Run(() =>
                {
                    USBdemo form = App.Start();
                    // Any 720 manuals in the working directory are removed so the first call finds
                    // none and reports it.
                    foreach (string f in Directory.GetFiles(dir, "720ManualRev*.pdf")) File.Delete(f);
                    Reach.Call(form, "manualToolStripMenuItem_Click");
                    // The error message may arrive late, so the fact waits for it.
                    Assert.True(Ui.Until(() => Ui.Messages.Count > 0, 2000));
                    Assert.Equal(new[] { "Error Opening Manual" }, Ui.Messages);

                    // Stand-in manuals: scripts that note which one was opened, so no viewer runs.
                    foreach (string m in manuals)
                    {
                        // Each .pdf holds a shell script that writes its own path ($0) to the
                        // marker, so opening it records which file was chosen; chmod makes it
                        // executable.
                        File.WriteAllText(Path.Combine(dir, m), "#!/bin/sh\necho \"$0\" > '" + marker + "'\n");
                        Process.Start("chmod", "+x " + Path.Combine(dir, m)).WaitForExit();
                    }
                    Ui.Messages.Clear();
                    Reach.Call(form, "manualToolStripMenuItem_Click");
                    // Waits for echo's newline, so the marker is complete before it is read.
                    Assert.True(Ui.Until(() => File.Exists(marker) && File.ReadAllText(marker).Contains("\n"), 5000));
                    // Of Rev2 and Rev4, the higher revision is the one opened.
                    Assert.EndsWith("720ManualRev4.pdf", File.ReadAllText(marker).Trim());
                    // A short pump lets any late error show before asserting there is none.
                    Ui.Pump(300);
                    Assert.Empty(Ui.Messages);
                });
            }
            finally
            {
                // Cleanup runs even after a failed assert; File.Delete does not throw for a file
                // that was never created.
                foreach (string m in manuals) File.Delete(Path.Combine(dir, m));
                File.Delete(marker);
            }
        }

        [Fact]
        public void AboutShowsModelFirmwareOfTheLinkAndVersion()
        {
            Ui.Run(() =>
            {
                string[] shown = null;
                // Records the device, firmware and software labels, then closes the box with OK so
                // the modal call returns.
                Action<AboutBox> answer = f =>
                {
                    shown = new[] { Reach.Text(f, "device_label"), Reach.Text(f, "firmware_label"), Reach.Text(f, "software_label") };
                    f.DialogResult = DialogResult.OK;
                };

                USBdemo form = Start("uSBToolStripMenuItem720_Click", 720);
                // Registered before each About call, since the box is modal.
                Ui.On(answer);
                Reach.Call(form, "AboutToolStripMenuItem_Click");
                Assert.Equal(new[] { "Model 720 RDS Encoder", "Firmware Version: 2.3", "Software Version: 1.0" }, shown);
                // About also puts a report on the clipboard, with CRLF line ends.
                string clip = Clipboard.GetText();
                Assert.Contains("Device Selected: 720\r\n", clip);
                Assert.Contains("Firmware Version: 2.3\r\n", clip);
                Assert.Contains("STATUS:USB Connected - 720\r\n", clip);
                form.Close();

                using (Device device = App.Device())
                {
                    form = App.Start();
                    Get<ToolStripMenuItem>(form, "readOnStartToolStripMenuItem").Checked = false;
                    // Loopback with PORT1 set to 1: nothing answers there, so the firmware
                    // revision comes out Unknown.
                    Get<TextBox>(form, "IP_readwrite").Text = "127.0.0.1";
                    // A port nobody listens on: the revision is unknown.
                    Get<TextBox>(form, "PORT1").Text = "1";
                    Reach.Call(form, "port1TCPToolStripMenuItem_Click");
                    Ui.On(answer);
                    Reach.Call(form, "AboutToolStripMenuItem_Click");
                    Assert.Equal("Firmware Version: Unknown", shown[1]);

                    // Pointing RW_port at the device's TCP port lets About reach it and show the
                    // 730 and its revision.
                    Get<TextBox>(form, "RW_port").Text = device.Tcp;
                    Ui.On(answer);
                    Reach.Call(form, "AboutToolStripMenuItem_Click");
                    Assert.Equal(new[] { "Model 730 RDS Encoder", "Firmware Version: 3.10", "Software Version: 1.0" }, shown);

                    // A READ on a PC that writes decimals with a comma keeps the dotted revision.
                    System.Globalization.CultureInfo was = System.Threading.Thread.CurrentThread.CurrentCulture;
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    try { Reach.Call(form, "Set_data", "REV=3.10\r\n"); }
                    finally { System.Threading.Thread.CurrentThread.CurrentCulture = was; }
                    // The revision is kept as the text 3.10, not rewritten as 3,10 or shortened to
                    // 3.1.
                    Assert.Equal("3.10", Reach.Get<string>(form, "firmware_REV"));
                }
                Assert.Empty(Ui.Messages);
            });
        }
    }
}
