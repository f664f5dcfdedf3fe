using System.Xml.Serialization;

namespace Evnevio.Communication.Protocols
{
	/// <summary>
	/// The IEC1107Command class.
	/// </summary>
	[XmlRoot]
	public class IEC1107Command : ExecuteCommand
	{
		#region Constructors
	
		/// <summary>
		/// Creates a new default instance of the
		/// IEC1107Command class.
		/// </summary>
		public IEC1107Command()
		{
		}

		/// <summary>
		/// Creates a new instance of the IEC1107Command class
		/// initializing the command type and Data. 
		/// </summary>
		/// <param name="commandType"></param>
		/// <param name="data"></param>
		public IEC1107Command(CommandType commandType, string data)
			:base("", data)		// no UID in IEC protocols
		{
			// The base receives an empty UID and the given data.
			_iec1107CommandType = commandType;
		}

		#endregion

		#region Private Members
		
		/// <summary>
		/// XmlSerializer builds instances through the parameterless constructor, so a document
		/// without this element deserializes as R1.
		/// </summary>
		private CommandType _iec1107CommandType = CommandType.R1;
	
		#endregion

		#region Property Accessors

		/// <summary>
		/// Gets or sets the IEC 1107 command type.
		/// </summary>
		[XmlElement]
		public CommandType Iec1107CommandType
		{
			get {return _iec1107CommandType;}
			set 
			{ _iec1107CommandType = value;}
		}

		#endregion
	}
}
