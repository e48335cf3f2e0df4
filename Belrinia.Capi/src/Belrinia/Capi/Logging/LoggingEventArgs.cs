using System;

namespace Belrinia.Capi.Logging
{
	/// <summary>
	/// Provides information about a LogEvent.
	/// </summary>
	public class LoggingEventArgs : EventArgs
	{
		private DateTime timeStamp;
		private LogLevel level;
		private String source;
		private String message;

		/// <summary>
		/// Initializes a new instance of the LoggingEventArgs class.
		/// </summary>
		public LoggingEventArgs()
		{
			this.timeStamp = DateTime.Now;
		}

		/// <summary>
		/// Initializes a new instance of the LoggingEventArgs 
		/// class with a logging message.
		/// </summary>
		public LoggingEventArgs(String message)
			: this()
		{
			this.message = message;
		}

		/// <summary>
		/// Initializes a new instance of the LoggingEventArgs class with
		/// a logging message and the level of a LogEvent.
		/// </summary>
		public LoggingEventArgs(String message, LogLevel level)
			: this(message)
		{
			this.level = level;
		}

		/// <summary>
		/// Initializes a new instance of the LoggingEventArgs class with
		/// a logging message and the level of a LogEvent.
		/// </summary>
		public LoggingEventArgs(String message, LogLevel level, String source)
			: this(message, level)
		{
			this.source = source;
		}

		#region [ Public Properties ] --------------------------------------

		/// <summary>
		/// This property sets the time of a LogEvent.
		/// </summary>
		public DateTime TimeStamp { set { this.timeStamp = value; } }

		/// <summary>
		/// This property sets the level of a LogEvent.
		/// </summary>
		public LogLevel LogLevel { set { this.level = value; } }

		/// <summary>
		/// This property gets or sets the source of a LogEvent.
		/// </summary>
		public String LogSource { get { return this.source; } set { this.source = value; } }

		/// <summary>
		/// This property gets or sets the logging message
		/// </summary>
		public String Message { get { return this.message; } set { this.message = value; } }
		
		#endregion
	}
}
