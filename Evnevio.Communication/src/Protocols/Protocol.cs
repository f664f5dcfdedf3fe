using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Evnevio.Communication.Protocols
{
	/// <summary>
	/// Base class for protocols.
	/// </summary>
	public abstract class Protocol : MarshalByRefObject, IDisposable, IProtocol
	{
		#region ProtocolType property

		private ProtocolType _protocolType;

		#endregion

		#region IsOpen property

		private bool _isOpen;
		public bool IsOpen
		{
			get{return _isOpen;}
			set{_isOpen = value;}
		}

		#endregion
		#region Protocol parameter members

		protected string _deviceId = "";
		protected string _password = "";

		#endregion
		#region Constructor

		public Protocol(ProtocolType protocolType)
		{
			// The check relies on IEC1107 and MODBUS bounding ProtocolType. A type added
			// past MODBUS is rejected until this changes.
			if ((int)protocolType < (int)ProtocolType.IEC1107 ||
				(int)protocolType > (int)ProtocolType.MODBUS)
				throw new ArgumentOutOfRangeException(protocolType.ToString(),
					"Argument not in valid range for ProtocolTypeEnum.");

			_protocolType = protocolType;
		}

		#endregion
		#region Destructor

		~Protocol()
		{
			Dispose();
		}

		#endregion
		#region Dispose

		public void Dispose()
		{
			GC.SuppressFinalize(this);
		}

		#endregion
			

		#region Open method

		/// <summary>
		/// Opens the device with the stored id (_deviceId) and password (_password).
		/// </summary>
		public virtual void Open()
		{
			// Uses the stored id and password. Overriding the two-argument Open changes what this
			// overload does too.
			Open(_deviceId, _password);
		}

		/// <summary>
		/// Opens the device with the specified id and password.
		/// </summary>
		public virtual void Open(string deviceId, string password)
		{
		}
		#endregion

		#region Close method

		public virtual void Close()
		{
		}

		#endregion

		#region Execute method

		/// <summary>
		/// Passes the given string command to the device.
		/// </summary>
		/// <param name="commandData">The command to pass to the device.</param>
		/// <returns>The data returned by the device after execution.</returns>
		public abstract string Execute(string commandData);

		#endregion


		#region Serialization

		/// <summary>
		/// Serializes a command object to an xml string.
		/// </summary>
		/// <typeparam name="T">The type of the command object.</typeparam>
		/// <param name="command">The command object to serialize.</param>
		/// <returns>An xml string of the command object.</returns>
		protected string Serialize<T>(T command)
		{
			StringBuilder sb = new StringBuilder();
			// The writer buffers output, so the builder is complete only after Close at the end of
			// this method.
			XmlWriter xw = XmlWriter.Create(sb);
			XmlSerializer xs = new XmlSerializer(typeof(T));
			xs.Serialize(xw, command);
			xw.Close();

			// The StringBuilder target makes the XML declaration report utf-16 regardless of how
			// the string is later encoded.
			return sb.ToString();
		}

		/// <summary>
		/// Deserializes an xml string to the provided command object.
		/// </summary>
		/// <typeparam name="T">The type of the command object.</typeparam>
		/// <param name="xmlCommand">The xml string to deserialize.</param>
		/// <param name="command">[out] A reference to the command object populated with the result of the Deserialization.</param>
		protected void Deserialize<T>(string xmlCommand, ref T command)
		{
			XmlDocument xDoc = new XmlDocument();
			// With no resolver, external DTDs and entities are never fetched while loading.
			xDoc.XmlResolver = null;
			xDoc.LoadXml(xmlCommand);

			// command must be non-null, because GetType is called on it. A null here throws
			// NullReferenceException.
			XmlNode node = xDoc.SelectSingleNode("//" + command.GetType().Name);

			XmlParserContext context = new XmlParserContext(null, null, null, XmlSpace.None);
			// This reader parses the text again on its own, so it needs its own null resolver.
			XmlTextReader reader = new XmlTextReader(xDoc.InnerXml, XmlNodeType.Element, context);
			reader.XmlResolver = null;

			XmlSerializer xs = new XmlSerializer(typeof(T));
			// The passed-in object is replaced, not populated in place. The result must be of type
			// T, or the cast throws InvalidCastException.
			command = (T)xs.Deserialize(reader);
		}

		#endregion

	}
}
