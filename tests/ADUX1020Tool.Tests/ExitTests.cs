using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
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
            BoardFixture.Start();
            AppHarness.Do(() => AppHarness.Field<ToolStripMenuItem>("connectToolStripMenuItem").DropDownItems["Auto Connect"].PerformClick());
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
            using (var c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                c.Client.ReceiveTimeout = 1000;
                byte[] status = Encoding.ASCII.GetBytes("STATUS");
                int port = int.TryParse(ConfigurationManager.AppSettings["UDP-PORT"], out int p) ? p : 47020;
                c.Send(status, status.Length, new IPEndPoint(IPAddress.Loopback, port));
                IPEndPoint from = null;
                Assert.Throws<SocketException>(() => c.Receive(ref from));    // the remote control is down
            }
            BoardFixture.Stop();
        }
    }
}
