using System;
using Evnevio.Communication.Connections;
using Evnevio.Communication.Protocols;

namespace Evnevio.Communication
{
	/// <summary>
	/// Base class for devices.
	/// </summary>
	public abstract class Device : IDisposable
	{

		#region Members

		#region DeviceType property

		private DeviceTypeEnum _deviceType;

		#endregion

		#region Connection property

		private BaseConnection _connection;
		/// <summary>
		/// The connection used by the device.  Must be set before the device is instantiated.
		/// </summary>
		public BaseConnection Connection
		{
			get{ return _connection; }
			set
			{
				// Null is rejected, but the field stays null if the one-argument constructor is
				// used and the property is never set.
				if (value != null)
				{
					_connection = value;
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
		}

		#endregion

		#region Protocol property

		private Protocol _protocol;
		/// <summary>
		/// The communications protocol used in communicating with the device.  Must be set before the device is instantiated.
		/// </summary>
		public Protocol Protocol
		{
			get{ return _protocol; }
			set
			{
				if (value != null)
				{
					_protocol = value;
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
		}
		#endregion

		
		#region Overrides

		protected abstract void OnConnectionStatus( object sender, BaseConnection.ConnectionStatusType status );

		#endregion
		#endregion
		#region Constructor

		public Device(DeviceTypeEnum deviceType)
		{
			// The check relies on METER and TRANSDUCER being the lowest and highest DeviceTypeEnum
			// values. Undefined integers between them also pass.
			if ((int)deviceType < (int)DeviceTypeEnum.METER ||
				(int)deviceType > (int)DeviceTypeEnum.TRANSDUCER)
				throw new ArgumentOutOfRangeException(deviceType.ToString(),
					"Argument not in valid range for DeviceTypeEnum.");

			_deviceType = deviceType;
		}

		/// <summary>
		/// The device type is validated before the connection and protocol are assigned. A null for
		/// either throws ArgumentNullException through the setters.
		/// </summary>
		public Device(DeviceTypeEnum deviceType, BaseConnection connection, Protocol protocol) : this(deviceType)
		{
			Connection = connection;
			Protocol = protocol;
		}
		#endregion

		#region Destructor

		~Device()
		{
			Dispose();
		}

		#endregion

		#region Dispose

		public void Dispose()
		{
			// The null checks cover devices built without a connection or protocol. The device
			// disposes both, so they must not be shared with another device.
			if (Connection != null)
				Connection.Dispose();
			if (Protocol != null)
				Protocol.Dispose();
			GC.SuppressFinalize(this);
		}

		#endregion
		
			
	}
}
