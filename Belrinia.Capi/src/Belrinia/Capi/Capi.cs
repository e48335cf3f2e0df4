using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Reflection;

using Belrinia.Capi.Enumerations;
using Belrinia.Capi.Logging;
using Belrinia.Capi.Structures;

namespace Belrinia.Capi
{
	/// <summary>
	/// Represents the CAPI.DLL application.
	/// </summary>
	[ComVisible(false)]
	public class Capi : IDisposable, ICapi
	{
		#region Fields

		private const int DefaultCapiInterfaceLifetime = 1;
		internal static SortedList<int, Type> messageTypes;
		private SortedList<int, CapiController> capiControllers;
		private bool isListeningBegan;
		private Thread listeningThread;
		private Thread resampleThread;
		private IntPtr pResampleSignal;
		private bool resampleSignalSet;
		private static int capiMessageFlags1;
		private static int capiMessageFlags2;
		private static Caching.EntryIndex Lic;
		private LogLevel logLevel;
		private EventHandler<LoggingEventArgs> Logged;
		private int appId;
		private int nextNumber;
		private EventHandler<CapiMessageEventArgs> CapiReceive;
		private EventHandler<CapiMessageEventArgs> CapiSend;
		private Dictionary<int, CapiMessage> capiMessageTable;
		private List<CapiMessage> capiMessageHotList;
		private bool isDisposed;

		#endregion

		#region Initialization

		static Capi()
		{
			Capi.messageTypes = new SortedList<int, Type>();
			Capi.capiMessageFlags1 = 33543;
			Capi.capiMessageFlags2 = 32773;
			Initialize_Capi();

			try
			{
				foreach (Type t in Assembly.GetExecutingAssembly().GetExportedTypes())
				{
					if (t.IsSubclassOf(typeof(CapiMessage)))
					{
						object[] attributes = t.GetCustomAttributes(typeof(Attributes.CommandAttribute), false);
						if (attributes.Length > 0)
							Capi.messageTypes.Add(((Attributes.CommandAttribute)attributes[0]).Code, t);
					}
				}
			}
			catch (Exception e)
			{
				Trace.WriteLine(NativeLoader.DecodeBase64Unicode("RQByAHIAbwByACAAbABvAGEAZABpAG4AZwAgAGMAYQBwAGkAIABtAGUAcwBzAGEAZwBlACAAYQB0AHQAcgBpAGIAdQB0AGUAcwA6ACAA") + e.Message);
			}
		}

		/// <summary>
		/// Creates a new instance of the Capi class.
		/// </summary>
		public Capi()
		{
			this.capiControllers = new SortedList<int, CapiController>();
			this.capiMessageTable = new Dictionary<int, CapiMessage>();
		}

		/// <summary>
		/// Gets a value indicating whether the object has been Disposed.
		/// </summary>
		/// <value></value>
		/// <returns>true if the object has been disposed; otherwise, false</returns>
		protected bool Disposed
		{
			get
			{
				return this.isDisposed;
			}
		}


		/// <summary>
		/// Releases all resources used by this CapiApplication.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes objects.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (this.isDisposed)
				return;
			this.StopListening();
			if (this.appId != 0)
				this.Check("CAPI_RELEASE", Interop.CapiNative.Release(this.appId));
			this.appId = 0;
			foreach (CapiController controller in this.capiControllers.Values)
				controller.Dispose();
			this.capiControllers.Clear();
			this.isDisposed = true;
		}

		/// <summary>
		/// Opens a CAPI application.
		/// </summary>
		public void Initialize()
		{
			IntPtr applicationId;
			this.Check("CAPI_REGISTER", Interop.CapiNative.Register(1024 + 1024 * 2, 2, 7, 2048, out applicationId));
			this.AppId = applicationId.ToInt32();

			int controllerCount = this.CapiProfile(0).ReadUInt16();
			for (int controllerNumber = 1; controllerNumber <= controllerCount; controllerNumber++)
				this.capiControllers[controllerNumber] = new CapiController(this, controllerNumber);
		}

		/// <summary>
		/// Starts listening for incoming CAPI messages.
		/// </summary>
		public void StartListening()
		{
			if (this.isListeningBegan)
				return;
			this.isListeningBegan = true;
			this.listeningThread = new Thread(this.ListenThreadEntry);
			this.listeningThread.IsBackground = true;
			this.listeningThread.Start();

			foreach (CapiController controller in this.capiControllers.Values)
				controller.Register();
		}

		/// <summary>
		/// Stops listening for incoming CAPI messages.
		/// </summary>
		public void StopListening()
		{
			if (!this.isListeningBegan)
				return;
			foreach (CapiController controller in this.capiControllers.Values)
				controller.Unregister();
			this.isListeningBegan = false;
			// The thread may wait on an event handler that waits on this thread: do not wait on it forever.
			this.listeningThread.Join(500);
		}

		/// <summary>
		/// Throws an exception that names the CAPI result when a DLL call failed.
		/// </summary>
		private void Check(string function, int result)
		{
			if (result == 0)
				return;
			this.LogError("{0} failed: {1}", function, (CapiResults)result);
			throw new InvalidOperationException(function + " failed: " + (CapiResults)result);
		}

		/// <summary>
		/// Perform initialization of static data members.
		/// </summary>
		private static void Initialize_Capi()
		{
		}

		public static object GetLicenseObject(string component, int id)
		{
			return null;
		}
		#endregion

		#region Logging Methods

		public LogLevel LogLevel
		{
			set
			{
				this.logLevel = value;
			}
		}

        internal void LogDebug(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Debug, String.Format(message, args));
        }

        internal void LogInformation(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Info, String.Format(message, args));
        }

        internal void LogWarning(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Warn, String.Format(message, args));
        }

        internal void LogError(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Error, String.Format(message, args));
        }

        internal void LogTrace(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Trace, String.Format(message, args));
        }

        internal void LogNotice(string message, params object[] args)
        {
            this.OnCapiLogging(LogLevel.Info, String.Format(message, args));
        }

		/// <summary>
		/// Occurs when logging is written.
		/// </summary>
		public event EventHandler<LoggingEventArgs> Logging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.Logged += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.Logged -= value;
			}
		}

		/// <summary>
		/// Trigger the <see cref="Belrinia.Capi.Capi.Logging"/> event.
		/// </summary>
		/// <param name="messageLevel"></param>
		/// <param name="message"></param>
		private void OnCapiLogging(LogLevel messageLevel, string message)
		{
			EventHandler<LoggingEventArgs> handler = this.Logged;
			if (handler != null && messageLevel >= this.logLevel)
				handler(this, new LoggingEventArgs(message, messageLevel, typeof(Capi).FullName));
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the Application ID number assigned to this CAPI interface.
		/// </summary>
		/// <value>The Application ID number.</value>
		public int AppId
		{
			get
			{
				return this.appId;
			}

			private set
			{
				this.appId = value;
			}
		}

		/// <summary>
		/// Gets the next message number assigned to this CAPI interface.
		/// </summary>
		/// <value>The next message number.</value>
		public int NextMessageNumber
		{
			get
			{
				return Interlocked.Increment(ref this.nextNumber) & 0xFFFF;
			}

			private set
			{
				this.nextNumber = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether CAPI is installed on the running machine.
		/// </summary>
		/// <value><b>true</b> if CAPI is installed on the running machine; otherwise, <b>false</b>.</value>
		public bool IsInstalled
		{
			get
			{
				return 
					Interop.CapiNative.IsInstalled() == 0;
			}
		}

		/// <summary>
		/// Gets the name of manufacturer of the CAPI interface.
		/// </summary>
		/// <value>The name of manufacturer</value>
		public string Manufacturer
		{
			get
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder(64);
				Interop.CapiNative.GetManufacturer(buffer);
				return 
					buffer.ToString();
			}
		}

		/// <summary>
		/// Gets the serial number of the CAPI interface.
		/// </summary>
		/// <value>The serial number of CAPI interface.</value>
		public string SerialNumber
		{
			get
			{
				System.Text.StringBuilder buffer = new System.Text.StringBuilder(64);
				this.Check("CAPI_GET_SERIAL_NUMBER", Interop.CapiNative.GetSerialNumber(buffer));
				return 
					buffer.ToString();
			}
		}

		/// <summary>
		/// Gets the CAPI revisions levels.
		/// </summary>
		/// <value>The CAPI revisions levels.</value>
		public CapiVersions CapiVersions
		{
			get
			{
				CapiVersions versions;
				this.Check("CAPI_GET_VERSION", Interop.CapiNative.GetVersion(out versions.CapiMajor, out versions.CapiMinor, out versions.ManufacturerMajor, out versions.ManufacturerMinor));
				return versions;
			}
		}

		/// <summary>
		/// Returns CAPI device profile information.
		/// </summary>
		/// <param name="controller">The controller.</param>
		/// <returns>A DataStructure object</returns>
		public DataStructure CapiProfile(int controller)
		{
			IntPtr buffer = Marshal.AllocHGlobal(64);
			try
			{
				this.Check("CAPI_GET_PROFILE", Interop.CapiNative.GetProfile(buffer, controller));
				byte[] profile = new byte[64];
				Marshal.Copy(buffer, profile, 0, profile.Length);
				return new DataStructure(profile);
			}
			finally
			{
				Marshal.FreeHGlobal(buffer);
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets a CapiController object for the controller identified by <paramref name="controllerNumber"/>.
		/// </summary>
		/// <param name="controllerNumber">The controller number assigned by CAPI.</param>
		/// <returns>The <see cref="Belrinia.Capi.CapiController"/> object that represents the controller.</returns>
		public CapiController GetController(int controllerNumber)
		{
			CapiController controller;
			this.capiControllers.TryGetValue(controllerNumber, out controller);
			return controller;
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a CAPI message is received.
		/// </summary>
		public event EventHandler<CapiMessageEventArgs> CapiMessageReceived
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.CapiReceive += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.CapiReceive -= value;
			}
		}

		/// <summary>
		/// Triggers the <see cref="Belrinia.Capi.Capi.CapiMessageReceived"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> object.</param>
		protected void OnCapiMessageReceived(object sender, CapiMessageEventArgs e)
		{
			EventHandler<CapiMessageEventArgs> handler = this.CapiReceive;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Occurs after a CAPI message is sent.
		/// </summary>
		public event EventHandler<CapiMessageEventArgs> CapiMessageSent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.CapiSend += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.CapiSend -= value;
			}
		}

		/// <summary>
		/// Triggers <see cref="Belrinia.Capi.Capi.CapiMessageSent"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> object.</param>
		protected void OnCapiMessageSent(object sender, CapiMessageEventArgs e)
		{
			EventHandler<CapiMessageEventArgs> handler = this.CapiSend;
			if (handler != null)
				handler(sender, e);
		}
		#endregion

		#region Thread Entries

		/// <summary>
		/// Fetches each message, builds its class, hands a confirmation to its request and then
		/// raises the events.
		/// </summary>
		private void ListenThreadEntry()
		{
			while (this.isListeningBegan && this.listeningThread == Thread.CurrentThread)
			{
				IntPtr received;
				int result = Interop.CapiNative.GetMessage(this.appId, out received);
				if (result == (int)CapiResults.MsgQueueEmpty)
				{
					// Polled rather than CAPI_WAIT_FOR_SIGNAL, which would hold the thread in the DLL
					// after StopListening.
					Thread.Sleep(10);
					continue;
				}
				if (result != 0)
				{
					this.LogError("CAPI_GET_MESSAGE failed: {0}", (CapiResults)result);
					return;
				}

				try
				{
					CapiMessage rawMessage = new CapiMessage(received);
					CapiController controller = this.GetController(rawMessage.ControllerNumber);
					CapiMessage message = controller != null ? controller.CreateCapiMessage((int)rawMessage.Command, rawMessage) : rawMessage;
					message.Application = this;
					this.LogDebug("Received {0} ({1})", message.Command, message.GetAdditionalInformations());

					CapiMessage request = null;
					if (message.IsConfirmation)
						lock (this.capiMessageTable)
							if (this.capiMessageTable.TryGetValue(message.MessageNumber, out request))
								this.capiMessageTable.Remove(message.MessageNumber);
					if (request != null)
						request.ConfirmationMessage = message;

					CapiMessageEventArgs e = new CapiMessageEventArgs(message, 0);
					this.OnCapiMessageReceived(this, e);
					if (controller != null)
						controller.RaiseCapiMessageReceived(this, e);
				}
				catch (Exception exception)
				{
					this.LogError("Error on a received message: {0}", exception.Message);
				}
			}
		}

		private void ResampleThreadEntry()
		{
		}
		#endregion

		#region ICapi Members

		/// <summary>
		/// Send a <see cref="Belrinia.Capi.CapiMessage"/> to CAPI.
		/// </summary>
		/// <param name="message">The message to send.</param>
		/// <returns>The CAPI result code of CAPI_PUT_MESSAGE.</returns>
		public int SendMessage(CapiMessage message)
		{
			// The confirmation may arrive before CAPI_PUT_MESSAGE returns.
			if (message.IsRequest)
				lock (this.capiMessageTable)
					this.capiMessageTable[message.MessageNumber] = message;

			int result = Interop.CapiNative.PutMessage(this.appId, message.messageBufferPointer);
			if (result != 0)
			{
				lock (this.capiMessageTable)
					this.capiMessageTable.Remove(message.MessageNumber);
				this.LogError("CAPI_PUT_MESSAGE of {0} failed: {1}", message.Command, (CapiResults)result);
			}
			else
				this.LogDebug("Sent {0} ({1})", message.Command, message.GetAdditionalInformations());

			CapiMessageEventArgs e = new CapiMessageEventArgs(message, result);
			this.OnCapiMessageSent(this, e);
			CapiController controller = this.GetController(message.ControllerNumber);
			if (controller != null)
				controller.RaiseCapiMessageSent(this, e);
			return result;
		}
		#endregion
	}
}
