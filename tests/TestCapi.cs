/*
 * Stands in for ICapi in tests: SendMessage appends each message's MessageBuffer to Sent and
 * returns 0, the identity properties return fixed values, and the lifecycle methods and events do
 * nothing. Received builds an incoming CapiMessage from raw bytes by copying them into unmanaged
 * memory and passing that pointer on.
 */
using System;
using System.Collections.Generic;
using Belrinia.Capi;
using Belrinia.Capi.Structures;

namespace CapiControl.Tests
{
    /// <summary>
    /// An ICapi double: keeps the bytes of every message sent through it.
    /// </summary>
    public class TestCapi : ICapi
    {
        public readonly List<byte[]> Sent = new List<byte[]>();
        public int AppId { get { return 7; } }
        /// <summary>
        /// Constant, so every read gives 0x41 rather than a rising number.
        /// </summary>
        public int NextMessageNumber { get { return 0x41; } }

        public int SendMessage(CapiMessage message)
        {
            this.Sent.Add(message.MessageBuffer);
            return 0;
        }

        public void Initialize() { }
        public void StartListening() { }
        public void StopListening() { }
        public void Dispose() { }
        public bool IsInstalled { get { return true; } }
        public string Manufacturer { get { return ""; } }
        public string SerialNumber { get { return ""; } }
        public CapiVersions CapiVersions { get { return new CapiVersions(); } }
        public DataStructure CapiProfile(int controller) { return null; }
        public event EventHandler<CapiMessageEventArgs> CapiMessageReceived { add { } remove { } }
        public event EventHandler<CapiMessageEventArgs> CapiMessageSent { add { } remove { } }

        /// <summary>
        /// A message as CAPI_GET_MESSAGE hands it over, built from its bytes.
        /// </summary>
        public static CapiMessage Received(params byte[] bytes)
        {
            // The block is exactly bytes.Length long, so the bytes given must hold the whole
            // message.
            IntPtr pointer = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, pointer, bytes.Length);
            return new CapiMessage(pointer);
        }
    }
}
