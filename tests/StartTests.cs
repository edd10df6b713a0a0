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
                Assert.True(Ui.Until(() => App.Status(form) == "USB Connected - 720"), App.Status(form));
                Assert.True(Reach.Get<Button>(form, "Send_button").Enabled);
                Assert.Empty(Ui.Messages);
            });
        }

        [Fact]
        public void SettingsSavedOnCloseComeBackOnTheNextStart()
        {
            Ui.Run(() =>
            {
                USBdemo form = App.Start();
                Reach.Get<TextBox>(form, "PS").Text = "SAVED";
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
