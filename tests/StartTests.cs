/*
 * Checks how the program starts, using the Ui, Reach and App helpers. A fresh start picks the 720
 * on USB, reports it connected and opens no message box. A copy whose driver extraction is flagged
 * as failed starts no timer or worker and leaves stored settings alone. Settings saved on close
 * come back on a start that keeps the store.
 */
using System.Windows.Forms;
using Xunit;

namespace WindowsApplication3.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartFindsThe720OnUsb()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.Start();
                Assert.True(Reach.Get<ToolStripMenuItem>(form, "uSBToolStripMenuItem720").Checked);
                // Until pumps messages for up to ten seconds. The status text is the failure
                // message, so a mismatch shows what the line reached.
                Assert.True(Ui.Until(() => App.Status(form) == "USB Connected - 720"), App.Status(form));
                Assert.True(Reach.Get<Button>(form, "Send_button").Enabled);
                // Ui.Messages holds every message box answered in this body, so empty means
                // start-up asked nothing.
                Assert.Empty(Ui.Messages);
            });
        }

        /// <summary>
        /// A copy that cannot set up its driver file closes and starts nothing, and leaves the
        /// saved settings as they were.
        /// </summary>
        [Fact]
        public void CopyWithoutItsDriverFileStopsLoading()
        {
            Ui.Run(() =>
            {
                App.ClearSettings();
                // Set before the form is built. The finally clears it so later forms in this
                // process extract normally.
                usb_api.usb_interface.dll_extract_failed = 1;
                try
                {
                    USBdemo form = new USBdemo();
                    form.Show();
                    // Pump has no condition, so it always waits the full second: the test shows
                    // nothing started in that time.
                    Ui.Pump(1000);
                    Assert.False(Reach.Get<Timer>(form, "timer1").Enabled);
                    Assert.False(Reach.Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").IsBusy);
                }
                finally { usb_api.usb_interface.dll_extract_failed = 0; }

                USBdemo saved = App.Start();
                Reach.Get<TextBox>(saved, "PS").Text = "KEEP";
                saved.Close();
                usb_api.usb_interface.dll_extract_failed = 1;
                // This copy is left open for Ui.Run to dispose. The next Start(false) reads the
                // store as this copy left it.
                try { new USBdemo().Show(); }
                finally { usb_api.usb_interface.dll_extract_failed = 0; }
                // false keeps the store, so KEEP shows the failed copy wrote nothing over it.
                Assert.Equal("KEEP", Reach.Text(App.Start(false), "PS"));
            });
        }

        [Fact]
        public void SettingsSavedOnCloseComeBackOnTheNextStart()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.Start();
                Reach.Get<TextBox>(form, "PS").Text = "SAVED";
                // Reach.Call passes (null, EventArgs.Empty), as a menu click would.
                Reach.Call(form, "port3UDPToolStripMenuItem_Click");
                form.Close();

                form = App.Start(false);
                Assert.Equal("SAVED", Reach.Text(form, "PS"));
                Assert.True(Reach.Get<ToolStripMenuItem>(form, "port3UDPToolStripMenuItem").Checked);
                Assert.Empty(Ui.Messages);
            });
        }
    }
}
