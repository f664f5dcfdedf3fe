using System;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Get meter information.
	/// </summary>
	public static class GetMeterInformation
	{
			/// <summary>
			/// Packs the request.
			/// </summary>
			/// <returns>The request.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="requestId">Request identifier.</param>
			/// <param name="requestType">Request type.</param>
			public static int  PackRequest (Byte[] buffer, int offset, UInt32 requestId, ZbRequestType requestType)
			{
				// Request layout: a 4-byte request id followed by a 1-byte request type, so the
				// return value is 5.
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				var length = offset;
				
				BufferUtils.WriteUInt32 (buffer, ref offset, requestId);
				buffer [offset++] = (byte) requestType;
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="meterConfiguration">Meter configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset , out ZbRequestStatus status,out UInt32 requestId,out ZbRequestType requestType,out DateTime responseTime,out MeterConfiguration meterConfiguration)
			{  	                           
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				// The out value is set to null before the header is read, so any non-zero status
				// leaves it null.
				meterConfiguration = null;
				var length = offset;
				// UnpackResponseHeader returns an absolute offset, not a length, so it is assigned
				// here rather than added.
				offset = UnpackResponseHeader (buffer, offset,out status, out requestId, out requestType, out responseTime);    
				
				// Any non-zero status means there is no body. Only the header length is returned
				// and the out value stays null.
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				// The body parser returns a byte count, so it is added to the offset after the
				// header.
				offset += MeterConfiguration.Unpack (buffer, offset, out meterConfiguration);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="profileConfiguration">Profile configuration.</param>
			public static int  UnpackResponse (Byte[] buffer,int   offset , out ZbRequestStatus status, out UInt32 requestId,out ZbRequestType requestType,out DateTime responseTime ,out ParameterProfileConfiguration profileConfiguration) 
			{
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				profileConfiguration = null;
				
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += ParameterProfileConfiguration.Unpack (buffer, offset, out profileConfiguration);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="currentTime">Current time.</param>
			/// <param name="timeZone">Time zone.</param>
			/// <param name="dstShift">Dst shift.</param>
			public static int UnpackResponse (byte[] buffer, int offset , out ZbRequestStatus status,out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out DateTime currentTime, out Int32 timeZone, out Int32 dstShift)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				// These defaults are what the caller gets when the status is non-zero and no body
				// follows.
				currentTime = ZsepUtils.UtcTime;
				timeZone   = 0;
				dstShift   = 0;
				
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out  status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				// The body is a UTC time followed by two signed 32-bit values, the time zone and
				// the DST shift.
				currentTime = ZsepUtils.ReadUtcTime (buffer, ref offset);
				timeZone = BufferUtils.ReadInt32 (buffer, ref offset);
				dstShift = BufferUtils.ReadInt32 (buffer, ref offset);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="dstConfiguration">Dst configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out DstConfiguration dstConfiguration)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				dstConfiguration = null;
				var  length = offset;
				
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				} 
				
				offset += DstConfiguration.Unpack (buffer, offset, out dstConfiguration);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="MeteringModuleDiagnosticData">Metering module diagnostic data.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out MeterDiagnosticData MeteringModuleDiagnosticData)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				MeteringModuleDiagnosticData = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += MeterDiagnosticData.Unpack (buffer, offset, out MeteringModuleDiagnosticData);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="CommunicationModuleData">Communication module data.</param>
			
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out ModuleDiagnosticData CommunicationModuleData)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				CommunicationModuleData = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += ModuleDiagnosticData.Unpack (buffer, offset, out CommunicationModuleData);
				return offset - length;
			}
			
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="eventConfiguration">Event configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime ,out EventConfiguration eventConfiguration)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				eventConfiguration = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += EventConfiguration.Unpack (buffer, offset, out eventConfiguration);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
		    /// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
		    /// <param name="bomdConfiguration">Bomd configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out BomdConfiguration bomdConfiguration)
			{   
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				bomdConfiguration = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += BomdConfiguration.Unpack (buffer, offset, out bomdConfiguration);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="systemParameterSetting">System parameter setting.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out SystemParameterSetting systemParameterSetting)
			{
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				systemParameterSetting = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset,out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += SystemParameterSetting.Unpack (buffer, offset, out systemParameterSetting);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="changePwdConfiguration">Change password configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out ChangePasswordConfiguration changePwdConfiguration)
			{
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				changePwdConfiguration = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset,out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}  
				
				offset += ChangePasswordConfiguration.Unpack (buffer, offset, out changePwdConfiguration);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="SystemCountersConfiguration">System counters configuration.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out SystemCounters SystemCountersConfiguration)
			{
				if (ZsepUtils.IsValidArray (buffer, offset) == false)
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				SystemCountersConfiguration = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset,out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}  
				
				offset += SystemCounters.Unpack (buffer, offset, out SystemCountersConfiguration);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="hardwareType">Hardware type.</param>
			/// <param name="maskName">Mask name.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="systemEvents">System events.</param>
		    public static int UnpackResponse(byte[] buffer, int offset, UInt16 hardwareType, string maskName, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out MaskEventInfo systemEvents)
		    {
		        if(ZsepUtils.IsValidArray(buffer, offset)==false)
		        {
		            throw new ArgumentException(String.Format("Null or Invalid input Argument : {0}", "aBuffer"));
		        }
		        // Unlike the other overloads, this body is read by an instance method, which needs
		        // the hardware type and mask name passed in.
		        systemEvents = null;
		        var length = offset;
		        offset = UnpackResponseHeader(buffer, offset, out status, out requestId, out requestType, out responseTime);
		        if ((byte)status != 0)
		        {
		            return offset - length;
		        }
		       
		  
		        // The object is created only after a zero status, so failed responses leave
		        // systemEvents null.
		        systemEvents = new MaskEventInfo();
                offset += systemEvents.Unpack(buffer, offset, hardwareType, maskName);
		      
		        return offset - length;
		    }

			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="demandLimitConfig">Demand limit config.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out DemandLimitConfiguration demandLimitConfig)
			{  
				if (ZsepUtils.IsValidArray (buffer, offset) == false)
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				demandLimitConfig = null;
				var length = offset;
				offset = UnpackResponseHeader (buffer, offset,out status, out requestId, out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += DemandLimitConfiguration.Unpack (buffer, offset, out demandLimitConfig);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="rippleConfig">Ripple config.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out Rippleconfiguration rippleConfig)
			{
				
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				rippleConfig = null;
				var length =offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId,out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += Rippleconfiguration.Unpack (buffer, offset, out rippleConfig);
				return offset - length;
			}
		
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			/// <param name="OverrideTariff">Override tariff schedule.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime, out OverrideTariffSchedule OverrideTariff)
			{
				
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				OverrideTariff = null;
				var length =offset;
				offset = UnpackResponseHeader (buffer, offset, out status, out requestId,out requestType, out responseTime);    
				
				if ((byte)status != 0) 
				{
					return offset - length;
				}
				
				offset += OverrideTariffSchedule.Unpack (buffer, offset, out OverrideTariff);
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response header.
			/// </summary>
			/// <returns>The offset after the response header.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="status">Status.</param>
			/// <param name="id">Identifier.</param>
			/// <param name="type">Type.</param>
			/// <param name="time">Time.</param>
			public static int  UnpackResponseHeader (byte[] buffer, int offset , out ZbRequestStatus status, out UInt32 requestId, out ZbRequestType requestType, out DateTime responseTime)
			{                             
				// The length starts at zero, so this method returns the absolute offset after the
				// header. Callers assign it to their offset rather than adding it.
				var length = 0;
				// The header is a 1-byte status, a 4-byte request id and a 1-byte request type,
				// followed by the UTC response time.
				status = (ZbRequestStatus)buffer[offset++];
				requestId = BufferUtils.ReadUInt32 (buffer, ref offset);
				requestType = (ZbRequestType)buffer[offset++];
				responseTime = ZsepUtils.ReadUtcTime (buffer, ref offset);
				return offset - length;
			}
	}
}
