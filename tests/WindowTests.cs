/*
 * Drives MainForm through the Window helper, clicking its buttons and checking the log rows, whose
 * cells are joined by tabs. Tests that wait on the CAPI's answers poll with Until and pass the
 * whole log as the failure text. Two tests read the form's private capi field by reflection to
 * hook its sent and received events. In the expected rows, => marks REQ and IND messages and <=
 * marks CONF and RESP messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Belrinia.Capi;
using System.Windows.Forms;
using Xunit;

namespace CapiControl.Tests
{
    /// <summary>
    /// What the CAPI-Modul and CAPI-Tests tabs do, through the window's buttons, on the device stand-in.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// Each check uses EndsWith because the row's earlier cells come before the message text.
        /// </summary>
        [Fact]
        public void CapiTestShowsWhatTheDeviceReports()
        {
            using (Window window = new Window())
            {
                window.Click("buttonCapiTest");
                string[] rows = window.Rows;
                Assert.Equal(5, rows.Length);
                Assert.EndsWith("'CAPI_INSTALLED' successfully tested: CAPI is installed", rows[0]);
                Assert.EndsWith("CAPI manufacurer is 'ISDN line stand-in'", rows[1]);
                Assert.EndsWith("CAPI serial number is '0000001'", rows[2]);
                Assert.EndsWith("CAPI version is 2.0, manufacturer version is 1.0", rows[3]);
                Assert.EndsWith("'CAPI_GET_PROFILE' successfully tested: Controllers: 1", rows[4]);
            }
        }

        [Fact]
        public void CopyAndClearTheLog()
        {
            using (Window window = new Window())
            {
                window.Click("buttonCapiTest");
                window.Click("buttonCopyToClipboard");
                // The clipboard is expected to hold every row followed by a newline, the last row
                // included.
                Assert.Equal(string.Concat(window.Rows.Select(row => row + "\n")), Clipboard.GetText());
                window.Click("buttonClearView");
                Assert.Empty(window.Rows);
                // Copying the empty log throws nothing.
                window.Click("buttonCopyToClipboard");
            }
        }

        [Fact]
        public void InitializeLoggingAndTheCallTestWithoutConnection()
        {
            using (Window window = new Window())
            {
                window.Click("buttonInitializeCapi");
                Assert.EndsWith("'CAPI wrapper' successfully initialized: CAPI wrapper is running", window.Rows.Last());
                Assert.True(window.Control<Button>("buttonStartListening").Enabled);

                window.Click("buttonStartListening");
                // Polls for up to five seconds, since the LISTEN_CONF row is awaited rather than
                // present right after the click.
                Assert.True(window.Until(() => window.Rows.Any(row => row.Contains("<=\tLISTEN_CONF\t14\tController 1, Info Ok")), 5));
                // The CAPI test in between leaves the initialized wrapper in place for the call test.
                window.Click("buttonCapiTest");

                // A slow subscriber holds the second call's CONNECT_REQ until its CONNECT_IND has arrived.
                int connects = 0;
                ((ICapi)typeof(MainForm).GetField("capi", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.Form)).CapiMessageSent +=
                    (sender, e) => { if (e.CapiMessage is CapiMessage_CONNECT_REQ && ++connects == 2) Thread.Sleep(500); };
                // Two calls: the handler above counts CONNECT_REQs, so only the second one
                // (connects reaching 2) sleeps 500 ms, and any later ones pass straight through.
                window.Control<NumericUpDown>("numericUpDownCallsWithoutConnection").Value = 2;
                window.Click("buttonStartCallingWithoutConnection");
                string[] expected =
                {
                    "=>\tCONNECT_REQ\t34\tController 1, CIP cipValueAudio3_1Khz, Called '**21', Calling '**21'",
                    "<=\tCONNECT_CONF\t14\tPLCI 0x00000101, Info Ok",
                    "=>\tCONNECT_IND\t34\tPLCI 0x00000201, CIP cipValueAudio3_1Khz, Called '**21', Calling '**21'",
                    "=>\tDISCONNECT_REQ\t13\tPLCI 0x00000101",
                    "<=\tDISCONNECT_CONF\t14\tPLCI 0x00000101, Info Ok",
                    "=>\tDISCONNECT_IND\t14\tPLCI 0x00000101, Reason Ok",
                    "=>\tDISCONNECT_IND\t14\tPLCI 0x00000201, Reason NormalCallClearing",
                    "<=\tDISCONNECT_RESP\t12\tPLCI 0x00000201",
                };
                // Checks that every row is present, in any order; PLCI 0x00000101 answers the
                // CONNECT_REQ and 0x00000201 belongs to the CONNECT_IND.
                Assert.True(window.Until(() => expected.All(row => window.Rows.Any(line => line.EndsWith(row))), 10), string.Join("\n", window.Rows));
                // The first wait proves only one DISCONNECT_RESP for PLCI 0x00000201; this one
                // requires exactly two, one per call, both on that PLCI.
                Assert.True(window.Until(() => window.Rows.Count(row => row.EndsWith("<=\tDISCONNECT_RESP\t12\tPLCI 0x00000201")) == 2, 10), string.Join("\n", window.Rows));

                window.Click("buttonStopListening");
                Assert.True(window.Until(() => window.Rows.Last().Contains("<=\tLISTEN_CONF"), 5));
                int count = window.Rows.Length;
                // Until with a condition that never holds just pumps messages for one second; the
                // unchanged count shows that no row is logged after listening stops.
                window.Until(() => false, 1);
                Assert.Equal(count, window.Rows.Length);
            }
        }

        [Fact]
        public void CallTestWithConnectionPlaysTheSoundFile()
        {
            // 3000 bytes from a fixed seed give the same data on each run and split into the
            // expected DATA_B3_IND lengths, 2048 plus 952.
            byte[] sound = new byte[3000];
            new Random(7).NextBytes(sound);
            string soundFile = Path.GetTempFileName();
            File.WriteAllBytes(soundFile, sound);
            using (Window window = new Window())
            {
                window.Click("buttonInitializeCapi");
                window.Click("buttonStartListening");
                List<byte> heard = new List<byte>();
                ICapi capi = (ICapi)typeof(MainForm).GetField("capi", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window.Form);
                // The list is locked here and at the final comparison, so filling it and reading
                // it never overlap.
                capi.CapiMessageReceived += (sender, e) => { if (e.CapiMessage is CapiMessage_DATA_B3_IND) lock (heard) heard.AddRange(((CapiMessage_DATA_B3_IND)e.CapiMessage).Data); };

                window.Control<NumericUpDown>("numericUpDownCallsWithConnection").Value = 1;
                // Registered before the click, because the dialog it answers is modal and the
                // click does not return until it closes; it types the file path into the editable
                // plain ComboBox and presses the accept button.
                Window.Answer(dialog =>
                {
                    dialog.Controls.OfType<ComboBox>().First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = soundFile;
                    ((Button)dialog.AcceptButton).PerformClick();
                });
                window.Click("buttonStartCallingWithConnection");

                string[] expected =
                {
                    "=>\tCONNECT_ACTIVE_IND\t15\tPLCI 0x00000101, Connected ''",
                    "=>\tCONNECT_B3_ACTIVE_IND\t13\tNCCI 0x00010201, NCPI ",
                    "=>\tDATA_B3_IND\t30\tNCCI 0x00010101, Length 2048, Handle ",
                    "=>\tDATA_B3_IND\t30\tNCCI 0x00010101, Length 952, Handle ",
                    "=>\tDISCONNECT_IND\t14\tPLCI 0x00000101, Reason Ok",
                    "=>\tDISCONNECT_IND\t14\tPLCI 0x00000201, Reason NormalCallClearing",
                };
                // Contains rather than EndsWith, since the Handle cell has a value after the
                // expected text.
                Assert.True(window.Until(() => expected.All(row => window.Rows.Any(line => line.Contains(row))), 15), string.Join("\n", window.Rows));
                // One DATA_B3_RESP per DATA_B3_IND, both on NCCI 0x00010101.
                Assert.Equal(2, window.Rows.Count(line => line.Contains("\tDATA_B3_RESP\t14\tNCCI 0x00010101")));
                // The received data must equal the file's bytes in both order and length.
                lock (heard)
                    Assert.Equal(sound, heard);
                window.Click("buttonStopListening");
            }
            // The temporary file is removed only after the window is closed.
            File.Delete(soundFile);
        }
    }
}
