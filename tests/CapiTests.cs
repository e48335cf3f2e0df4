using System.Collections.Generic;
using System.Text;
using Belrinia.Capi;
using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Logging;
using Belrinia.Capi.Structures;
using Xunit;

namespace CapiControl.Tests
{
    /// <summary>
    /// Capi as the window uses it, on the device stand-in.
    /// </summary>
    public class CapiTests
    {
        private static T Sent<T>(T message) where T : CapiMessage
        {
            Assert.Equal(0, message.SendMessage());
            Assert.True(message.WaitForConfirmation(3000));
            return message;
        }

        [Fact]
        public void InitializeRegistersAndReadsTheProfile()
        {
            using (Capi capi = new Capi())
            {
                Assert.True(capi.IsInstalled);
                Assert.Equal(2, capi.CapiVersions.CapiMajor);
                capi.Initialize();
                Assert.NotEqual(0, capi.AppId);
                DataStructure profile = capi.CapiProfile(1);
                Assert.Equal(new[] { 1, 2 }, new[] { profile.ReadUInt16(), profile.ReadUInt16() });
                Assert.NotNull(capi.GetController(1));
                Assert.Null(capi.GetController(2));
                Assert.Equal(capi.NextMessageNumber + 1, capi.NextMessageNumber);
                Assert.Contains("IllegalCtrlPlciNcci", Assert.Throws<System.InvalidOperationException>(() => capi.CapiProfile(5)).Message);
            }
        }

        [Fact]
        public void CallConnectsCarriesDataAndClearsBothSides()
        {
            using (Line caller = new Line(false))
            using (Line callee = new Line(true))
            {
                CapiMessage_CONNECT_REQ connect = new CapiMessage_CONNECT_REQ(caller.Capi, 1, "**21", "123", CIPValue.cipValueSpeech);
                connect.BProtocol = new VoiceProtocol();
                Assert.Equal(CapiResults.Ok, Sent(connect).ConfirmationInfo);
                Assert.IsType<CapiMessage_CONNECT_CONF>(connect.ConfirmationMessage);

                CapiMessage_CONNECT_IND incoming = callee.Expect<CapiMessage_CONNECT_IND>();
                Assert.Equal(new object[] { CIPValue.cipValueSpeech, "**21", "123" }, new object[] { incoming.CipValue, incoming.CalledPartyNumber.Number, incoming.CallingPartyNumber.Number });
                CapiMessage_CONNECT_RESP answer = new CapiMessage_CONNECT_RESP(callee.Capi, incoming, CapiReject.Accept);
                answer.BProtocol = new VoiceProtocol();
                Assert.Equal(0, answer.SendMessage());
                CapiMessage_CONNECT_ACTIVE_IND active = caller.Expect<CapiMessage_CONNECT_ACTIVE_IND>();
                Assert.Equal(connect.ConfirmationMessage.Plci, active.Plci);
                Assert.Equal(incoming.Plci, callee.Expect<CapiMessage_CONNECT_ACTIVE_IND>().Plci);

                CapiMessage_CONNECT_B3_REQ b3 = Sent(new CapiMessage_CONNECT_B3_REQ(caller.Capi, active));
                CapiMessage_CONNECT_B3_IND b3Incoming = callee.Expect<CapiMessage_CONNECT_B3_IND>();
                new CapiMessage_CONNECT_B3_RESP(callee.Capi, b3Incoming, CapiReject.Accept).SendMessage();
                Assert.Equal(b3.ConfirmationMessage.Ncci, caller.Expect<CapiMessage_CONNECT_B3_ACTIVE_IND>().Ncci);
                callee.Expect<CapiMessage_CONNECT_B3_ACTIVE_IND>();

                byte[] sound = Encoding.ASCII.GetBytes("announcement");
                CapiMessage_DATA_B3_REQ data = new CapiMessage_DATA_B3_REQ(caller.Capi, b3.ConfirmationMessage);
                Assert.Equal(sound.Length, data.WriteData(sound, 9, B3DataFlags.None));
                Assert.Equal(9, ((CapiMessage_DATA_B3_CONF)Sent(data).ConfirmationMessage).DataHandle);
                Assert.Equal(CapiResults.Ok, data.ConfirmationInfo);
                CapiMessage_DATA_B3_IND heard = callee.Expect<CapiMessage_DATA_B3_IND>();
                Assert.Equal(sound, heard.Data);
                new CapiMessage_DATA_B3_RESP(callee.Capi, heard) { DataHandle = heard.DataHandle }.SendMessage();

                Sent(new CapiMessage_DISCONNECT_REQ(caller.Capi, active));
                callee.Expect<CapiMessage_DISCONNECT_B3_IND>();
                caller.Expect<CapiMessage_DISCONNECT_B3_IND>();
                Assert.Equal(CapiResults.NormalCallClearing, callee.Expect<CapiMessage_DISCONNECT_IND>().Reason);
                Assert.Equal(CapiResults.Ok, caller.Expect<CapiMessage_DISCONNECT_IND>().Reason);
            }
        }

        [Fact]
        public void RejectedAndUnansweredCallsAndUnknownAddressesFail()
        {
            using (Line caller = new Line(false))
            {
                Sent(new CapiMessage_CONNECT_REQ(caller.Capi, 1, "**21", "", CIPValue.cipValueSpeech));
                Assert.Equal(CapiResults.NoUserResponding, caller.Expect<CapiMessage_DISCONNECT_IND>().Reason);

                CapiMessage unknownPlci = new CapiMessage(caller.Capi, 1, 0x55, 0);
                Assert.Equal(CapiResults.IllegalCtrlPlciNcci, Sent(new CapiMessage_DISCONNECT_REQ(caller.Capi, unknownPlci)).ConfirmationInfo);
                Assert.Equal(CapiResults.IllegalCtrlPlciNcci, Sent(new CapiMessage_CONNECT_REQ(caller.Capi, 4, "1", "", CIPValue.cipValueSpeech)).ConfirmationInfo);

                using (Line callee = new Line(true))
                {
                    Sent(new CapiMessage_CONNECT_REQ(caller.Capi, 1, "**21", "", CIPValue.cipValueSpeech));
                    new CapiMessage_CONNECT_RESP(callee.Capi, callee.Expect<CapiMessage_CONNECT_IND>(), CapiReject.RejectBusy).SendMessage();
                    Assert.Equal(CapiResults.UserBusy, caller.Expect<CapiMessage_DISCONNECT_IND>().Reason);
                }
            }
        }

        [Fact]
        public void ReleaseDuringACallLeavesNothingForTheNextApplication()
        {
            using (Line caller = new Line(false))
            {
                Line callee = new Line(true);
                Sent(new CapiMessage_CONNECT_REQ(caller.Capi, 1, "**21", "", CIPValue.cipValueSpeech));
                int appId = callee.Capi.AppId;
                callee.Dispose();
                using (Line next = new Line(true))
                {
                    Assert.Equal(appId, next.Capi.AppId);
                    Assert.Equal(CapiResults.NormalCallClearing, caller.Expect<CapiMessage_DISCONNECT_IND>().Reason);
                    System.Threading.Thread.Sleep(300);
                    Assert.Throws<System.TimeoutException>(() => next.Expect<CapiMessage_CONNECT_IND>(0));
                    Assert.Throws<System.TimeoutException>(() => next.Expect<CapiMessage_DISCONNECT_IND>(0));
                }
            }
        }

        [Fact]
        public void LoggingHonoursTheLevel()
        {
            using (Capi capi = new Capi())
            {
                List<string> logged = new List<string>();
                capi.Logging += (sender, e) => logged.Add(e.Message);
                capi.LogLevel = LogLevel.Error;
                capi.Initialize();
                capi.StartListening();
                Assert.Empty(logged);
                Assert.Throws<System.InvalidOperationException>(() => capi.CapiProfile(9));
                Assert.Single(logged);

                capi.LogLevel = LogLevel.Debug;
                capi.StopListening();
                Assert.Contains(logged, line => line.StartsWith("Sent LISTEN_REQ"));
                Assert.Contains(logged, line => line.StartsWith("Received LISTEN_CONF"));
            }
        }
    }
}
