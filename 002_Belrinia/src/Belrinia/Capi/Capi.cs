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
				return true;
			}
		}


		/// <summary>
		/// Releases all resources used by this CapiApplication.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// Disposes objects.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Opens a CAPI application.
		/// </summary>
		public void Initialize()
		{
		}

		/// <summary>
		/// Starts listening for incoming CAPI messages.
		/// </summary>
		public void StartListening()
		{
		}

		/// <summary>
		/// Stops listening for incoming CAPI messages.
		/// </summary>
		public void StopListening()
		{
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
			}
		}

        internal void LogDebug(string message, params object[] args)
        {
        }

        internal void LogInformation(string message, params object[] args)
        {
        }

        internal void LogWarning(string message, params object[] args)
        {
        }

        internal void LogError(string message, params object[] args)
        {
        }

        internal void LogTrace(string message, params object[] args)
        {
        }

        internal void LogNotice(string message, params object[] args)
        {
        }

		/// <summary>
		/// Occurs when logging is written.
		/// </summary>
		public event EventHandler<LoggingEventArgs> Logging
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		/// <summary>
		/// Trigger the <see cref="Belrinia.Capi.Capi.Logging"/> event.
		/// </summary>
		/// <param name="messageLevel"></param>
		/// <param name="message"></param>
		private void OnCapiLogging(LogLevel messageLevel, string message)
		{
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
				return 0;
			}

			private set
			{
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
				return 0;
			}

			private set
			{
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
					true;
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
				return 
					"";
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
				return 
					"";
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
				return CapiTypes.capiVersionsValue;
			}
		}

		/// <summary>
		/// Returns CAPI device profile information.
		/// </summary>
		/// <param name="controller">The controller.</param>
		/// <returns>A DataStructure object</returns>
		public DataStructure CapiProfile(int controller)
		{
			return null;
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
			return null;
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
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		/// <summary>
		/// Triggers the <see cref="Belrinia.Capi.Capi.CapiMessageReceived"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> object.</param>
		protected void OnCapiMessageReceived(object sender, CapiMessageEventArgs e)
		{
		}

		/// <summary>
		/// Occurs after a CAPI message is sent.
		/// </summary>
		public event EventHandler<CapiMessageEventArgs> CapiMessageSent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
			}
		}

		/// <summary>
		/// Triggers <see cref="Belrinia.Capi.Capi.CapiMessageSent"/> event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> object.</param>
		protected void OnCapiMessageSent(object sender, CapiMessageEventArgs e)
		{
		}
		#endregion

		#region Thread Entries

		private void ListenThreadEntry()
		{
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
		/// <returns>The CAPI message number this message sent with.</returns>
		public int SendMessage(CapiMessage message)
		{
			return 0;
		}
		#endregion
	}
}
