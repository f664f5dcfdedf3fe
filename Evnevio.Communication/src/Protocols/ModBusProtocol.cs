using Evnevio.Communication.Connections;

namespace Evnevio.Communication.Protocols
{
	/// <summary>
	/// Summary description for ModBusProtocol.
	/// </summary>
	public class ModBusProtocol : Protocol
	{
		/// <summary>
		/// Only the connection constructor sets this; after the parameterless constructor it stays
		/// null.
		/// </summary>
		private BaseConnection _connection;
	
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public ModBusProtocol() : base(ProtocolType.MODBUS)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="connection">Reference to network connection</param>
		public ModBusProtocol(BaseConnection connection)
			: this()
		{
			_connection = connection;
		}
		#endregion

		#region Method Overrides
		/// <summary>
		/// Placeholder for sending a command; no command is sent yet.
		/// </summary>
		/// <param name="commandData">command data to send</param>
		/// <returns>A fixed placeholder string</returns>
		public override string Execute(string commandData)
		{
			// Both commandData and _connection are ignored, so callers get this constant text
			// rather than a meter response.
			return "Finish this";
		}
		#endregion
	}
}
