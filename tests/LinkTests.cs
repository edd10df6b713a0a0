/*
 * Each fact puts the program on one link and runs Session, which does a RoundTrip and then
 * FactoryDefaults; the special cases (no header, silent serial unit, failing USB driver, TCP
 * password) reuse the same pieces. RoundTrip fills the form through Fill(written: true), sends it,
 * overwrites it with Fill(written: false), reads back, and lets Check compare against the first
 * set. Jobs go through Do, which first waits for the busy flag to clear. The model number decides
 * how much of the form Fill and Check touch: 703 stops after the common fields, 720 adds PS, and
 * 730 adds PORT2, DHCP and UECP.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
    /// <summary>
    /// WRITE, READ and File > Factory Defaults on the seven links of the Device menu, against the
    /// stand-ins: the values written come back on READ, and Factory Defaults brings back the
    /// device's defaults.
    /// </summary>
    public class LinkTests
    {
        [Fact]
        public void Usb703()
        {
            Ui.Run(() => Session(App.StartUsb("Device703ToolStripMenuItem_Click", 703), 703));
        }

        [Fact]
        public void Usb720()
        {
            Ui.Run(() => Session(App.StartUsb("uSBToolStripMenuItem720_Click", 720), 720));
        }

        [Fact]
        public void Usb730()
        {
            Ui.Run(() => Session(App.StartUsb("uSBToolStripMenuItem730_Click", 730), 730));
        }

        [Fact]
        public void Serial720()
        {
            using (Device device = App.Device())
                Ui.Run(() => Session(StartSerial(device, "rS232ToolStripMenuItem720_Click"), 720));
        }

        /// <summary>
        /// Format > Header "No (Satellite Streaming)": after WRITE the unit answers nothing until
        /// ESC, and READ still gets through and shows the header as "No".
        /// </summary>
        [Fact]
        public void Serial730WithoutHeader()
        {
            using (Device device = App.Device())
                Ui.Run(() =>
                {
                    USBdemo form = StartSerial(device, "rS232ToolStripMenuItem730_Click");
                    // Header No is set before the round trip so that WRITE sends it; the change
                    // step flips the form to Yes, so only READ can bring No back.
                    Reach.Call(form, "headernoToolStripMenuItem_Click");
                    RoundTrip(form, 730, () => Reach.Call(form, "headeryesToolStripMenuItem_Click"));
                    Assert.True(Reach.Get<ToolStripMenuItem>(form, "headernoToolStripMenuItem").Checked, "header no");
                    // After Factory Defaults the header is Yes again.
                    FactoryDefaults(form, 730);
                    Assert.True(Reach.Get<ToolStripMenuItem>(form, "headeryesToolStripMenuItem").Checked, "header yes");
                });
        }

        /// <summary>
        /// A serial unit that does not answer (here: its stand-in stopped): WRITE and READ end
        /// with the unplugged diagnosis in the status line.
        /// </summary>
        [Fact]
        public void SerialUnitNotAnswering()
        {
            using (Device device = App.Device())
                Ui.Run(() =>
                {
                    USBdemo form = StartSerial(device, "rS232ToolStripMenuItem720_Click");
                    string pid = Reach.Get<Process>(device, "p").Id.ToString();
                    // SIGSTOP freezes the process whose id was taken from device, so the serial
                    // unit gives no reply.
                    Process.Start("kill", "-STOP " + pid).WaitForExit();
                    try
                    {
                        Do(form, "Send_Click");
                        Assert.Equal("RS-232 Timed out - Unplugged?", App.Status(form));
                        Do(form, "Read_Click");
                        Assert.Equal("RS-232 Timed out - Unplugged?", App.Status(form));
                        // The timeouts show only in the status line, not as message boxes.
                        Assert.Empty(Errors());
                    }
                    finally { Process.Start("kill", "-CONT " + pid).WaitForExit(); }
                });
        }

        /// <summary>
        /// The USB driver failing every transfer (a unit unplugged after it was found): a reply
        /// that is waited for ends empty after the reads that bring nothing.
        /// </summary>
        [Fact]
        public void UsbUnitUnplugged()
        {
            usb_api.usb_interface usb = new usb_api.usb_interface();
            Reach.Set(usb, "Connected_VID", "vid_04d8&pid_0000");
            // get_str runs on a pool thread so that a read that never ends fails the 10000 ms Wait
            // instead of blocking the test run.
            System.Threading.Tasks.Task<string> reply = System.Threading.Tasks.Task.Run(() => usb.get_str("??\r", "RDS LEVEL="));
            Assert.True(reply.Wait(10000), "the read did not end");
            // The result after the failed reads is an empty string, not null or an exception.
            Assert.Equal("", reply.Result);
        }

        /// <summary>
        /// Then the RS-232 dialogs of the 720 and the 730, cancelled: the TCP link is back whole.
        /// </summary>
        [Fact]
        public void Tcp730()
        {
            using (Device device = App.Device())
                Ui.Run(() =>
                {
                    USBdemo form = StartNet(device, "PORT1", device.Tcp, "port1TCPToolStripMenuItem_Click");
                    Session(form, 730);
                    foreach (string menu in new[] { "rS232ToolStripMenuItem720_Click", "rS232ToolStripMenuItem730_Click" })
                    {
                        // Nothing here answers the RS-232 dialog with OK; afterwards the TCP
                        // choice, both buttons and the IP box must be as before.
                        Reach.Call(form, menu);
                        Assert.True(Reach.Get<ToolStripMenuItem>(form, "port1TCPToolStripMenuItem").Checked, menu);
                        Assert.True(Reach.Get<Button>(form, "Send_button").Enabled, menu);
                        Assert.True(Reach.Get<Button>(form, "Read_button").Enabled, menu);
                        Assert.True(Reach.Get<TextBox>(form, "IP_readwrite").Visible, menu);
                    }
                });
        }

        [Fact]
        public void Udp730()
        {
            using (Device device = App.Device())
                Ui.Run(() => Session(StartNet(device, "PORT3", device.Udp, "port3UDPToolStripMenuItem_Click"), 730));
        }

        /// <summary>
        /// The TCP password prompt: a wrong password is refused; the right one lets WRITE through
        /// and the READ after it is not asked again. Factory Defaults asked for it ends when the
        /// dialog is cancelled or the password is wrong, and the encoder keeps its settings.
        /// </summary>
        [Fact]
        public void TcpPassword()
        {
            // The device is started with a password option, and "secret" is the right answer.
            using (Device device = App.Device("--password secret"))
                Ui.Run(() =>
                {
                    USBdemo form = StartNet(device, "PORT1", device.Tcp, "port1TCPToolStripMenuItem_Click");
                    int asked = 0;
                    // The first handler answers wrong, so WRITE must fail with a Wrong Password
                    // message.
                    Ui.On<Password>(p => { asked++; p.password_field.Text = "guess"; p.DialogResult = DialogResult.OK; });
                    Do(form, "Send_Click");
                    Assert.Contains(Ui.Messages, m => m.Contains("Wrong Password"));
                    Assert.NotEqual("Transfer Complete", App.Status(form));
                    Ui.Messages.Clear();

                    // The right password; a total count of 2 after the round trip shows that READ
                    // did not ask again.
                    Ui.On<Password>(p => { asked++; p.password_field.Text = "secret"; p.DialogResult = DialogResult.OK; });
                    RoundTrip(form, 730, null);
                    Assert.Equal(2, asked);

                    // As on the next start: no password remembered.
                    Reach.Set(form, "NETPASS_trythis", "");
                    Ui.Messages.Clear();
                    Ui.MessageAnswer = DialogResult.Yes;
                    // With Yes answering the confirmations, this attempt is expected to show
                    // exactly two messages.
                    Do(form, "DoInit");
                    Assert.Equal(2, Ui.Messages.Count);
                    Ui.On<Password>(p => { p.password_field.Text = "guess"; p.DialogResult = DialogResult.OK; });
                    // A wrong password stops Factory Defaults with Wrong Password and leaves WRITE
                    // usable.
                    Do(form, "DoInit");
                    Assert.Contains("Wrong Password", Ui.Messages);
                    Assert.True(Reach.Get<Button>(form, "Send_button").Enabled);
                    Ui.MessageAnswer = DialogResult.No;
                    Ui.On<Password>(p => { p.password_field.Text = "secret"; p.DialogResult = DialogResult.OK; });
                    Do(form, "Read_Click");
                    // The round-trip values are still there, so neither failed Factory Defaults
                    // reset the encoder.
                    Check(form, 730);
                });
        }

        static USBdemo StartSerial(Device device, string menu)
        {
            USBdemo form = App.Start();
            // The port dialog answer, the device's serial port at 9600, is registered before the
            // menu opens the dialog.
            Ui.On<Form2>(d =>
            {
                d.comboBox1.SelectedItem = device.Serial;
                d.comboBox2.SelectedItem = "9600";
                d.DialogResult = DialogResult.OK;
            });
            Reach.Call(form, menu);
            // The status text is the assert message, so a failed connection shows why.
            Assert.True(Ui.Until(() => Reach.Get<Button>(form, "Send_button").Enabled), App.Status(form));
            return form;
        }

        static USBdemo StartNet(Device device, string portBox, string port, string menu)
        {
            USBdemo form = App.Start();
            // The loopback address and the device's port are set before the menu handler connects.
            Reach.Get<TextBox>(form, "IP_readwrite").Text = "127.0.0.1";
            Reach.Get<TextBox>(form, portBox).Text = port;
            Reach.Call(form, menu);
            Assert.True(Ui.Until(() => Reach.Get<Button>(form, "Send_button").Enabled), App.Status(form));
            return form;
        }

        static void Session(USBdemo form, int model)
        {
            RoundTrip(form, model, null);
            FactoryDefaults(form, model);
        }

        /// <summary>
        /// Sets the fields, WRITE, sets other values (and does <paramref name="change"/>), READ:
        /// the written values are back.
        /// </summary>
        static void RoundTrip(USBdemo form, int model, Action change)
        {
            Fill(form, model, true);
            Do(form, "Send_Click");
            Assert.Equal("Transfer Complete", App.Status(form));
            Fill(form, model, false);
            if (change != null) change();
            Do(form, "Read_Click");
            Assert.Equal("Transfer Complete", App.Status(form));
            Check(form, model);
            Assert.Empty(Errors());
        }

        /// <summary>File > Factory Defaults, confirmed: the READ that follows shows the defaults.</summary>
        static void FactoryDefaults(USBdemo form, int model)
        {
            // Past the read-on-start prompt, which Yes would answer too.
            Assert.True(Ui.Until(() => Reach.Get<int>(form, "Booting") == 0));
            // Waits for any running job to end before DoInit; this wait is not asserted.
            Ui.Until(() => !Reach.Get<bool>(form, "busy"));
            Ui.Messages.Clear();
            // Yes confirms Factory Defaults; it is set back to No right after so that later
            // prompts are not confirmed.
            Ui.MessageAnswer = DialogResult.Yes;
            Reach.Call(form, "DoInit");
            Ui.MessageAnswer = DialogResult.No;
            Assert.Equal("Transfer Complete", App.Status(form));
            // Every message shown must mention Factory Default.
            Assert.All(Ui.Messages, m => Assert.True(m.Contains("Factory Default"), m));
            // The defaults as READ shows them: PI 0000, empty texts, first PTY, no AF, RDS, and on
            // the 730 DHCP on.
            Assert.Equal("0000", Reach.Text(form, "PI"));
            Assert.Equal("", Reach.Text(form, "DPS"));
            Assert.Equal("", Reach.Text(form, "Radiotext"));
            Assert.Equal(0, Reach.Get<ComboBox>(form, "PTY").SelectedIndex);
            Assert.Empty(Reach.Get<CheckedListBox>(form, "AF").CheckedIndices);
            Assert.True(Reach.Get<ToolStripMenuItem>(form, "rDSEuropeToolStripMenuItem").Checked, "RDS");
            if (model == 730) Assert.True(Reach.Get<CheckBox>(form, "DHCP").Checked, "DHCP");
        }

        /// <summary>Runs a job once the previous one has let go (the status tick clears busy).</summary>
        static void Do(USBdemo form, string handler)
        {
            // Fails the fact if the previous job never lets go.
            Assert.True(Ui.Until(() => !Reach.Get<bool>(form, "busy")));
            Reach.Call(form, handler);
        }

        static System.Collections.Generic.List<string> Errors()
        {
            // The read-on-startup question is expected on start and does not count as an error.
            return Ui.Messages.FindAll(m => !m.StartsWith("Would you like READ"));
        }

        static void Fill(USBdemo form, int model, bool written)
        {
            // written picks one value of each pair; the other value differs, so Check can tell a
            // real READ from values left on the form.
            Reach.Call(form, written ? "rBDSUSAMexCandaToolStripMenuItem_Click" : "rDSEuropeToolStripMenuItem_Click");
            Reach.Call(form, written ? "MusicToolStripMenuItem_Click" : "TalkToolStripMenuItem_Click");
            Reach.Call(form, written ? "StereoToolStripMenuItem_Click" : "MonoToolStripMenuItem_Click");
            Reach.Get<TextBox>(form, "PI").Text = written ? "C201" : "1234";
            Reach.Get<TextBox>(form, "DPS").Text = written ? "DYNAMIC PS ROUND TRIP" : "X";
            Reach.Get<TextBox>(form, "Radiotext").Text = written ? "RADIOTEXT ROUND TRIP" : "Y";
            Reach.Get<ComboBox>(form, "PTY").SelectedIndex = written ? 5 : 0;
            Reach.Get<ComboBox>(form, "Parse").SelectedIndex = written ? 2 : 0;
            Reach.Get<ComboBox>(form, "DPSS").SelectedIndex = written ? 2 : 0;
            CheckedListBox af = Reach.Get<CheckedListBox>(form, "AF");
            // Three AF entries are checked in the written set and none otherwise.
            for (int i = 0; i < af.Items.Count; i++) af.SetItemChecked(i, written && (i == 0 || i == 10 || i == 203));
            if (model == 703) return;
            Reach.Get<ComboBox>(form, "DRTS").SelectedIndex = written ? 1 : 0;
            Reach.Get<CheckBox>(form, "TP").Checked = written;
            Reach.Get<TextBox>(form, "TATIME").Text = written ? "12" : "7";
            // PS only on the 720.
            if (model == 720) Reach.Get<TextBox>(form, "PS").Text = written ? "ROUNDTRP" : "PS";
            if (model != 730) return;
            Reach.Get<TextBox>(form, "PORT2").Text = written ? "10099" : "10002";
            // DHCP is off in the written set, the opposite of the default, so FactoryDefaults can
            // see it return.
            Reach.Get<CheckBox>(form, "DHCP").Checked = !written;
            // The UECP dialog answer is registered before its menu opens it.
            Ui.On<UECP>(d => { d.UECPdata.Text = written ? "12" : "0"; d.DialogResult = DialogResult.OK; });
            Reach.Call(form, "uECPToolStripMenuItem_Click");
        }

        static void Check(USBdemo form, int model)
        {
            Assert.True(Reach.Get<ToolStripMenuItem>(form, "rBDSUSAMexCandaToolStripMenuItem").Checked, "RBDS");
            Assert.True(Reach.Get<ToolStripMenuItem>(form, "MusicToolStripMenuItem").Checked, "Music");
            Assert.True(Reach.Get<ToolStripMenuItem>(form, "StereoToolStripMenuItem").Checked, "Stereo");
            Assert.Equal("C201", Reach.Text(form, "PI"));
            Assert.Equal("DYNAMIC PS ROUND TRIP", Reach.Text(form, "DPS"));
            Assert.Equal("RADIOTEXT ROUND TRIP", Reach.Text(form, "Radiotext"));
            Assert.Equal(5, Reach.Get<ComboBox>(form, "PTY").SelectedIndex);
            Assert.Equal(2, Reach.Get<ComboBox>(form, "Parse").SelectedIndex);
            Assert.Equal(2, Reach.Get<ComboBox>(form, "DPSS").SelectedIndex);
            // The checked indices, in list order, must be exactly 0, 10 and 203.
            Assert.Equal(new[] { 0, 10, 203 }, Checked(Reach.Get<CheckedListBox>(form, "AF")));
            if (model == 703) return;
            Assert.Equal(1, Reach.Get<ComboBox>(form, "DRTS").SelectedIndex);
            Assert.True(Reach.Get<CheckBox>(form, "TP").Checked, "TP");
            Assert.Equal("12", Reach.Text(form, "TATIME"));
            if (model == 720) Assert.Equal("ROUNDTRP", Reach.Text(form, "PS"));
            if (model != 730) return;
            Assert.Equal("10099", Reach.Text(form, "PORT2"));
            Assert.False(Reach.Get<CheckBox>(form, "DHCP").Checked, "DHCP");
            string uecp = null;
            // The dialog is opened only to read its field and is then cancelled, so nothing
            // changes.
            Ui.On<UECP>(d => { uecp = d.UECPdata.Text; d.DialogResult = DialogResult.Cancel; });
            Reach.Call(form, "uECPToolStripMenuItem_Click");
            Assert.Equal("12", uecp);
        }

        static int[] Checked(CheckedListBox list)
        {
            // Copies CheckedIndices into an array so that Assert.Equal compares by content.
            int[] result = new int[list.CheckedIndices.Count];
            list.CheckedIndices.CopyTo(result, 0);
            return result;
        }
    }
}
