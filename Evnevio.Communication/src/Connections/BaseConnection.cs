using System;
using System.Collections;

namespace Evnevio.Communication.Connections
{
	/// <summary>
	/// Base class for connections.
	/// </summary>
	public abstract class BaseConnection : IDisposable, IConnection
	{

		private ConnectionType _connectionType;
		#region ConnectionType property

		/// <summary>
		/// Gets the connection type for this connection instance.
		/// </summary>
		/// <value>A ConnectionType value.</value>
		public ConnectionType ConnectionType
		{
			get{ return _connectionType; }
		}

		#endregion

		/// <summary>
		/// Enumeration constants that represent the current status of the connection (open, closed).
		/// </summary>
		public enum ConnectionStatusType
		{
			/// <summary>
			/// The connection is currently connecting.
			/// </summary>
			Connecting,
			/// <summary>
			/// The connection is open and ready for data transfer.
			/// </summary>
			Connected,
			/// <summary>
			/// The connection is disconnecting.
			/// </summary>
			Disconnecting,
			/// <summary>
			/// The connection is currently disconnected.
			/// </summary>
			Disconnected
		}

		/// <summary>
		/// Delegate that is called on a connection status change.
		/// </summary>
		public delegate void ConnectionStatusDelegate(object sender, ConnectionStatusType status);

		/// <summary>
		/// Opens the connection using the current properties.
		/// </summary>
		public abstract void Open(); 
		
		/// <summary>
		/// Closes the connection.
		/// </summary>
		public abstract void Close();

		/// <summary>
		/// Reads data from the connection into the given buffer.
		/// </summary>
		public abstract int Read(byte[] buffer);

		/// <summary>
		/// Reads one byte from the connection.
		/// </summary>
		public abstract int ReadByte();

		/// <summary>
		/// Writes binary data to the connection.
		/// </summary>
		public abstract void Write(byte[] buffer);


		#region ConnectionName property

		private string _connectionName = "";

		/// <summary>
		/// Gets a string representing the connection name.
		/// </summary>
		/// <value>A string.</value>
		public string ConnectionName
		{
			get{ return GetConnectionName(); }
		}

		#endregion
		#region Constructor

		public BaseConnection(ConnectionType connectionType)
		{
			// The check relies on the declared order of ConnectionType, with USB lowest and
			// TCP highest. A new member outside that span is rejected until these bounds change.
			// Any integer inside the span passes, even one with no named member.
			if ((int)connectionType < (int)ConnectionType.USB ||
				(int)connectionType > (int)ConnectionType.TCP)
				throw new ArgumentOutOfRangeException(connectionType.ToString(),
					"Argument not in valid range for ConnectionTypeEnum.");

			_connectionType = connectionType;
		}

		#endregion
		#region Destructor

		/// <summary>
		/// Runs only if Dispose was never called, and then merely suppresses itself.
		/// </summary>
		~BaseConnection()
		{
			Dispose();
		}

		#endregion
		#region Dispose

		/// <summary>
		/// Only suppresses finalization. No resources are released here, so calling Dispose more
		/// than once does nothing further.
		/// </summary>
		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
		

		#region GetConnectionName

		/// <summary>
		/// Derived classes override this to supply a name. This class never assigns _connectionName
		/// itself.
		/// </summary>
		protected virtual string GetConnectionName()
		{
			return _connectionName; 
		}

		#endregion

		/// <summary>
		/// Stays null until the first handler is added and returns to null once the last one is
		/// removed.
		/// </summary>
		ConnectionStatusDelegate d;

		/// <summary>
		/// ConnectionStatusEvent is raised when the connection is opened or closed.
		/// </summary>
		public event ConnectionStatusDelegate ConnectionStatusEvent
		{
			// Delegate combine and remove are not atomic, so both accessors lock on this instance.
			// Without the lock, concurrent subscribers could lose a handler.
			add
			{
				System.Threading.Monitor.Enter(this);	
				try
				{
					d+= value;
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
 
			remove
			{
				System.Threading.Monitor.Enter(this);	
				try
				{
					d-= value;
				}
				finally
				{
					System.Threading.Monitor.Exit(this);
				}
			}
		}
 
		#region Parameters

		Hashtable _properties;
		internal virtual void SetParameter(string parameterName, string parameterValue)
		{
		}

		#endregion
	}
}
