using System.Linq;
using System.Windows.Forms;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CapiControl.Tests
{
    /// <summary>
    /// A plug-in in the program's folder: the window must show it.
    /// </summary>
    public class TestPlugInPage : TabPage
    {
        public TestPlugInPage() { this.Text = "Test plug-in"; }
    }

    public class CoreTests
    {
        [Fact]
        public void StartShowsTheTabsAndThePlugInsPage()
        {
            using (MainForm form = new MainForm())
            {
                string[] tabs = form.modulesTabControl.TabPages.Cast<TabPage>().Select(page => page.Text).ToArray();
                Assert.Equal(new[] { "Common", "CAPI-Modul", "CAPI-Tests", "Test plug-in" }, tabs);
            }
        }

        [Fact]
        public void RequestLandsOnTheWireAndIndicationIsAnswered()
        {
            TestCapi capi = new TestCapi();
            new CapiMessage_LISTEN_REQ(capi, 1, InfoMask.Cause, CIPMask.cipMaskSpeech, 3).SendMessage();
            Assert.Equal(new byte[] { 26, 0, 7, 0, 0x05, 0x80, 0x41, 0, 1, 0, 0, 0, 1, 0, 0, 0, 2, 0, 0, 0, 3, 0, 0, 0, 0, 0 }, capi.Sent[0]);

            CapiMessage indication = TestCapi.Received(14, 0, 7, 0, 0x04, 0x82, 0x33, 0x12, 0x01, 0x02, 0, 0, 0x90, 0x34);
            CapiMessage response = new CapiMessage(capi, indication);
            Assert.Equal(0, response.SendMessage());
            Assert.Equal(new byte[] { 12, 0, 7, 0, 0x04, 0x83, 0x33, 0x12, 0x01, 0x02, 0, 0 }, capi.Sent[1]);
            Assert.Equal(CapiCommand.DISCONNECT_RESP, response.Command);
        }
    }
}
