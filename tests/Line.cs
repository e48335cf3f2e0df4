using System;
using System.Collections.Generic;
using System.Threading;
using Belrinia.Capi;

namespace CapiControl.Tests
{
    /// <summary>
    /// An application on the device stand-in that keeps what it receives, to wait for a message.
    /// </summary>
    public sealed class Line : IDisposable
    {
        public readonly Capi Capi = new Capi();
        private readonly List<CapiMessage> received = new List<CapiMessage>();

        public Line(bool listen)
        {
            this.Capi.Initialize();
            this.Capi.CapiMessageReceived += delegate(object sender, CapiMessageEventArgs e)
            {
                lock (this.received)
                {
                    this.received.Add(e.CapiMessage);
                    Monitor.PulseAll(this.received);
                }
            };
            this.Capi.StartListening();
            if (!listen)
                this.Capi.GetController(1).Unregister();
        }

        /// <summary>
        /// Waits up to 3 s (or the milliseconds given) for a message of type T that has not been taken yet.
        /// </summary>
        public T Expect<T>(int milliseconds = 3000) where T : CapiMessage
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            lock (this.received)
            {
                while (true)
                {
                    int index = this.received.FindIndex(message => message is T);
                    if (index >= 0)
                    {
                        T message = (T)this.received[index];
                        this.received.RemoveAt(index);
                        return message;
                    }
                    if (DateTime.Now > end || !Monitor.Wait(this.received, end - DateTime.Now))
                        throw new TimeoutException("No " + typeof(T).Name);
                }
            }
        }

        public void Dispose()
        {
            this.Capi.Dispose();
        }
    }
}
