/*
 * Serializes task requests into a byte buffer and reads back the fixed-form task reply. The main
 * PackRequest first writes a 5-byte header through PackRequestMeta: the 4-byte issuer event ID,
 * then the task type byte. It then writes a payload chosen by the task type, casting the untyped
 * payload to the class that type expects. Some payloads are written by their own Pack methods,
 * which return a byte count that is added to the offset. Others are written inline through
 * ref-offset helpers. Each method returns the bytes written or read, counted from the starting
 * offset.
 */
using System;
using System.Collections.Generic;
using Spark.Extensions;

namespace NorriLia.Interpretation.ZSep
{
	/// <summary>
	/// Perform task.
	/// </summary>
	public static class PerformTask
	{
			/// <summary>
			/// Packs the request.
			/// </summary>
			/// <returns>The request.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="issuerEventId">Issuer event identifier.</param>
			/// <param name="taskType">Task type.</param>
			/// <param name="payload">Payload.</param>
			public static int PackRequest (byte[] buffer, int offset, UInt32 issuerEventId, ZbTaskType taskType, Object payload)
			{
				var length = offset;
				
				// PackRequestMeta advances offset by reference, so the payload starts right after
				// the header and the final count includes it.
				PackRequestMeta(buffer, ref offset, issuerEventId, taskType);
				
				// A task type with no case here, like CancelOverrideTariffSchedule, produces only
				// the header.
				switch (taskType) 
				{	
				case ZbTaskType.MeterConfiguration:
					offset +=MeterConfiguration.Pack(buffer, offset, payload as MeterConfiguration);
					break;
				case ZbTaskType.ParameterProfileConfiguration:
						offset +=ParameterProfileConfiguration.Pack(buffer, offset, payload as ParameterProfileConfiguration);
					break;
				case ZbTaskType.DSTConfiguration:
						offset +=DstConfiguration.Pack(buffer, offset, payload as DstConfiguration);
					break;
				case ZbTaskType.EventConfiguration:
						offset +=EventConfiguration.Pack(buffer, offset, payload as EventConfiguration);
					break;
				case ZbTaskType.SetDeviceTime:
					// Drift goes before time zone, each as a signed 32-bit value, so this payload
					// is 8 bytes.
					var info = payload as TimeDriftInfo;
					BufferUtils.WriteInt32 (buffer, ref offset, info.Drift);
					BufferUtils.WriteInt32 (buffer, ref offset, info.TimeZone);
					break;
				case ZbTaskType.SetPaymentCardID:
						// The card ID and site ID cases share the same short-string encoding.
						ZsepUtils.WriteShortString(buffer,ref offset, payload as string);
					break;
				
				case ZbTaskType.SetSiteId:
						ZsepUtils.WriteShortString(buffer,ref offset, payload as string);
					break;
				case ZbTaskType.SetBomdReportConfiguration:
					offset += BomdConfiguration.Pack(buffer, offset, payload as BomdConfiguration);
					break;
				case ZbTaskType.ChangeSystemParameterSettings:
					offset += SystemParameterSetting.Pack(buffer, offset, payload as SystemParameterSetting);
					break;
				case ZbTaskType.ChangePassword:
					offset += ChangePasswordConfiguration.Pack(buffer, offset, payload as ChangePasswordConfiguration);
					break;
				case ZbTaskType.DemandLimitConfiguration:
					offset += DemandLimitConfiguration.Pack(buffer, offset, payload as DemandLimitConfiguration);
					break;
				case ZbTaskType.ResetCounters:
					// The counter list is written as one count byte followed by one byte per
					// counter type.
					var counters = payload as List<ZbCounterType>;
						BufferUtils.WriteUInt8(buffer, ref offset, (byte)counters.Count);
					foreach (var counter in counters) 
					{
							BufferUtils.WriteUInt8(buffer, ref offset, (byte)counter);
					}
						break;
				case ZbTaskType.ChangeOfTenancy:
					var tenancyInfo = payload as ChangeOfTenancyInfo;
					ZsepUtils.WriteUtcTime(buffer, ref offset, tenancyInfo.TenancyChangeTime);
					// Each proposed action sets the bit at its numeric value; for example, actions
					// 0 and 3 give the 64-bit map 0x9.
					UInt64 tenancyBitMap = 0;
					
					foreach(ZbProposedActionControl actions in tenancyInfo.ProAcControlList)
					{
						int actionNum = (byte)actions;
						tenancyBitMap |= ( (UInt64) 1<<actionNum);
					}
					
					BufferUtils.WriteUInt64(buffer, ref offset, tenancyBitMap);
					break;
				case ZbTaskType.ChangeOfSupplier:
					var supplierInfo = payload as ChangeOfSupplierInfo;
					ZsepUtils.WriteUtcTime(buffer, ref offset, supplierInfo.SupplierChangeTime);
					BufferUtils.WriteUInt32(buffer, ref offset, supplierInfo.SupplierID);
					ZsepUtils.WriteShortString(buffer,ref offset, supplierInfo.SupplierName);
			
					// This uses the same bit mapping as the tenancy case, written after the time,
					// supplier ID and name.
					UInt64 tenancyBitMap2 = 0;
					
					foreach(ZbProposedActionControl actions in supplierInfo.ProAcControlList)
					{
						int actionNum = (byte)actions;
						tenancyBitMap2 |= ( (UInt64) 1<<actionNum);
					}
					
					BufferUtils.WriteUInt64(buffer, ref offset, tenancyBitMap2);
					break;
				case ZbTaskType.ChangeDataDisclosureSettings:
					var dataDisclosureInfo = payload as DataDisclosureInfo;
					// RestrictMeterDisplay sets bit 0 and RestrictHanInterface sets bit 1, so both
					// true gives 0x03 and both false gives 0.
					Byte flag = 0;
					
					if(dataDisclosureInfo.RestrictMeterDisplay)
					{
						flag |= 0x01;
					}
					if(dataDisclosureInfo.RestrictHanInterface)
					{
						flag |= 0x02;
					}
					
					BufferUtils.WriteUInt8(buffer, ref offset, flag);
					break;
				case ZbTaskType.AuxiliarySupplyControlOperation:
					var auxInfo = payload as ChangeAuxSupplyControlOperationInfo;
					// The order is switch ID byte, activation time, state byte, then the duration
					// in 3 bytes, so only durations within 24 bits are carried.
					buffer [offset++] = (byte)auxInfo.AuxiliarySwitchID;
					ZsepUtils.WriteUtcTime(buffer,ref offset, auxInfo.ActivationTime);
					buffer [offset++] = (byte)auxInfo.AuxiliarySwitchIntendedState;
					BufferUtils.WriteUInt24(buffer, ref offset, auxInfo.Duration);
					break;
		
				case ZbTaskType.RippleControlReceiverConfiguration:
						offset +=Rippleconfiguration.Pack(buffer, offset, payload as Rippleconfiguration);
					break;
                case ZbTaskType.EventConfigurationLongEventCode:
                    offset += EventConfiguration.PackLongEvent(buffer, offset, payload as EventConfiguration);
                    break;
                case ZbTaskType.OverrideTariffSchedule:
                    offset +=OverrideTariffSchedule.Pack(buffer, offset, payload as OverrideTariffSchedule);
                    break;
				case ZbTaskType.CancelOverrideTariffSchedule:
                    break;
				}

				// The result counts header and payload together; for example, a data disclosure
				// task gives 5 + 1 = 6 bytes.
				return offset - length;
			}
		
		    /// <summary>
		    /// Packs the request.
		    /// </summary>
		    /// <returns>The request.</returns>
		    /// <param name="buffer">Buffer.</param>
		    /// <param name="offset">Offset.</param>
		    /// <param name="issuerEventId">Issuer event identifier.</param>
		    /// <param name="payload">Payload.</param>
		    public static int PackRequest (byte[] buffer, int offset, UInt32 issuerEventId, DateTime payload)
			{
				var length =offset;
			
				// Only the time is written here, with no header and no task type, so the result is
				// the size of the UTC time field alone.
				var dateTime = (DateTime)payload;
				ZsepUtils.WriteUtcTime(buffer,ref offset, dateTime);
				
				return offset - length;
			}
		
			/// <summary>
			/// Unpacks the response.
			/// </summary>
			/// <returns>The response.</returns>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="performTaskResponse">Perform task response.</param>
			public static int UnpackResponse (byte[] buffer, int offset, out PerformTaskResponse performTaskResponse)
			{
				if (ZsepUtils.IsValidArray (buffer, offset, buffer.Length) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				var length = offset;
				performTaskResponse = new PerformTaskResponse();
				// The reply is read as a status byte, the 4-byte issuer event ID, the task type
				// byte, then the response time.
				performTaskResponse.Status = (ZbTaskStatus)buffer [offset++];
				performTaskResponse.IssuerEventId = BufferUtils.ReadUInt32 (buffer, ref offset);
				performTaskResponse.TaskType = (ZbTaskType)buffer [offset++];
				performTaskResponse.ResponseTime = ZsepUtils.ReadUtcTime (buffer, ref offset);
			
				return offset - length;
			}
		
			/// <summary>
			/// Packs the request meta.
			/// </summary>
			/// <param name="buffer">Buffer.</param>
			/// <param name="offset">Offset.</param>
			/// <param name="issuerEventId">Issuer event identifier.</param>
			/// <param name="taskType">Task type.</param>
			static void PackRequestMeta (byte[] buffer, ref int offset, UInt32 issuerEventId, ZbTaskType taskType)
			{
				// Validation happens here, before the header, because the main PackRequest does no
				// checks of its own.
				if (ZsepUtils.IsValidArray (buffer, offset) == false) 
				{
					throw new ArgumentException (String.Format ("Null or Invalid input Argument : {0}", "aBuffer"));
				}
				
				BufferUtils.WriteUInt32 (buffer, ref offset, issuerEventId);
				buffer [offset++] = (byte)taskType;
			}
	}
}
