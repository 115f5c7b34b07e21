using System.Net.Sockets;
using System.Windows.Forms;
using ADPD_Tool.Properties;
using Telritix.NetworkTransferClass;
using Telritix.Views;
using Xunit;

namespace ADUX1020Tool.Tests
{
    /// <summary>
    /// File > Exit while streaming (job 6). A class of its own, so run in a test process of its own:
    /// the exit ends the main window's message loop.
    /// </summary>
    public class ExitTests
    {
        [Fact]
        public void ExitWhileStreamingSavesTheSettingsAndClosesEverything()
        {
            Form main = AppHarness.Main;
            MainWindowTests.Connect();
            AppHarness.Do(() => AppHarness.Field<ToolStripMenuItem>("viewToolStripMenuItem").DropDownItems["Graph View"].PerformClick());
            GestureXYIViewClass view = GestureXYIViewClass.Instance;
            AppHarness.Do(() => view.toolStripPlay.PerformClick());
            Assert.Equal(TemplateViewClass.STATE.PLAY, view.m_state);
            bool autoUpdate = Options.Default.AutoUpdate;
            Options.Default.AutoUpdate = !autoUpdate;

            AppHarness.Click("exitToolStripMenuItem");

            Assert.True(AppHarness.WaitFor(() => main.IsDisposed));    // the message loop has ended
            Options.Default.Reload();    // what was saved
            Assert.Equal(!autoUpdate, Options.Default.AutoUpdate);
            Options.Default.AutoUpdate = autoUpdate;
            Options.Default.Save();
            Assert.Equal(TemplateViewClass.STATE.STOP, view.m_state);
            Assert.False(view.Visible);
            Assert.False(M2M_UARTTransferClass.Instance.serialPort.IsOpen);
            using (UdpClient c = UdpTests.Client(1000))
                Assert.Throws<SocketException>(() => UdpTests.Send(c, "STATUS"));    // the remote control is down
            BoardFixture.Stop();
        }
    }
}
