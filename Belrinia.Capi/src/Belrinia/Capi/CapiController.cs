using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Belrinia.Capi.Enumerations;

namespace Belrinia.Capi
{
	/// <summary>
	/// Represents a controller managed by CAPI in a form consumable by .NET languages.
	/// </summary>
	public class CapiController : IDisposable
	{
		#region Fields

		private Capi application;
		private int controllerNumber;
		private bool isDisposed;
		private bool isRegistered;

		private EventHandler<CapiMessageEventArgs> CapiReceive;
		private EventHandler<CapiMessageEventArgs> CapiSend;
		#endregion

		#region Initialization

		/// <summary>
		/// Initializes a new instance of the <see cref="Belrinia.Capi.CapiController"/> class.
		/// </summary>
		/// <param name="application">The application class to which this controller is bound.</param>
		/// <param name="controllerNumber">The controller number as assigned by CAPI.</param>
		internal CapiController(Capi application, int controllerNumber)
		{
			this.application = application;
			this.controllerNumber = controllerNumber;
		}

		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the application object where this controller object came from.
		/// </summary>
		/// <value>The application object where this controller object came from</value>
		public Capi Application
		{
			get
			{
				return this.application;
			}

			internal set
			{
				this.application = value;
			}
		}

		/// <summary>
		/// Gets or sets the controller number.
		/// </summary>
		/// <value>The controller number.</value>
		public int ControllerNumber
		{
			get
			{
				return this.controllerNumber;
			}

			set
			{
				this.controllerNumber = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the controller is registered.
		/// </summary>
		/// <value><b>true</b> if the controller is registered; otherwise, <c>false</c>.</value>
		public bool Registered
		{
			get
			{
				return 
					this.isRegistered;
			}
		}
		#endregion

		#region IDisposable Members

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
		/// Releases all resources used by this CapiController.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Disposes objects.
		/// </summary>
		/// <param name="disposing">if set to <c>true</c> [disposing].</param>
		protected virtual void Dispose(bool disposing)
		{
			this.isDisposed = true;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Registers this controller.
		/// </summary>
		/// <returns>true when the LISTEN_CONF said Ok</returns>
		public bool Register()
		{
			this.isRegistered = this.Listen(CIPMask.cipMaskNoProfile);
			return 
				this.isRegistered;
		}

		/// <summary>
		/// Unregisters this controller.
		/// </summary>
		public void Unregister()
		{
			this.Listen(CIPMask.cipMaskNone);
			this.isRegistered = false;
		}

		/// <summary>
		/// Sends LISTEN_REQ for the services of <paramref name="cipMask"/> (bit 0: every service).
		/// </summary>
		private bool Listen(CIPMask cipMask)
		{
			CapiMessage_LISTEN_REQ request = new CapiMessage_LISTEN_REQ(this.application, this.controllerNumber, InfoMask.None, cipMask, 0);
			return request.SendMessage() == 0 && request.WaitForConfirmation(3000) && request.ConfirmationInfo == CapiResults.Ok;
		}
		#endregion

		#region Events

		/// <summary>
		/// Occurs when a message is received on a specific controller.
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
		/// Triggers the <see cref="Belrinia.Capi.CapiController.CapiMessageReceived"/> when a message has been received on the running controller.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> class.</param>
		internal void RaiseCapiMessageReceived(object sender, CapiMessageEventArgs e)
		{
			EventHandler<CapiMessageEventArgs> handler = this.CapiReceive;
			if (handler != null)
				handler(sender, e);
		}

		/// <summary>
		/// Occurs after a message has been sent on this controller.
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
		/// Triggers the <see cref="Belrinia.Capi.CapiController.CapiMessageSent"/> when a message has been sent on a running controller.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="Belrinia.Capi.CapiMessageEventArgs"/> class.</param>
		internal void RaiseCapiMessageSent(object sender, CapiMessageEventArgs e)
		{
			EventHandler<CapiMessageEventArgs> handler = this.CapiSend;
			if (handler != null)
				handler(sender, e);
		}
		#endregion

		#region Message Factory

		/// <summary>
		/// Creates a new CapiMessage based on the the specified <paramref name="message"/> code and <paramref name="baseMessage"/> class.
		/// </summary>
		/// <param name="message">The message code of the message.</param>
		/// <param name="baseMessage">The base message from which to construct this resulting message.</param>
		/// <returns>A <see cref="Belrinia.Capi.CapiMessage"/> class.</returns>
		public CapiMessage CreateCapiMessage(int message, CapiMessage baseMessage)
		{
			Type messageType;
			CapiMessage result = Capi.messageTypes.TryGetValue(message, out messageType) ? (CapiMessage)Activator.CreateInstance(messageType, true) : new CapiMessage();
			result.AttachApplication(this.application);
			GCHandle buffer = GCHandle.Alloc(baseMessage.MessageBuffer, GCHandleType.Pinned);
			try
			{
				result.AttachMessageBuffer(buffer.AddrOfPinnedObject());
			}
			finally
			{
				buffer.Free();
			}
			return result;
		}
		#endregion
	}
}
