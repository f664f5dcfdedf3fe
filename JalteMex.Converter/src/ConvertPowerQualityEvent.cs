/*
 * Decodes the power-quality event-enable block into the configuration's power-quality event model.
 * ConvertTariff marks the section visited and splits out subsections. Only subsection 1 is used:
 * it is turned from hex strings into bytes, then read at fixed byte offsets. Byte 6 is a selection
 * mask that picks parameters and also decides whether limits are read or the section is disabled.
 * Bytes 25 and 29 switch the waveform and RMS loggers, which set the pre and post counts. An
 * exception, such as an index past the buffer or a short parameter list, is logged and stops any
 * later fields from being set.
 */
using VelriNex;
using ObteVan;
using Spark.Extensions;
using System;
using System.Collections.ObjectModel;

namespace JalteMex.Converter
{
	public class ConvertPowerQualityEvent : IConvertTariff
	{
		void IConvertTariff.ConvertTariff(byte[] temp, Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				AObjCfgData.FObjPowerQualityEvent.FObjSectionInfo.FIsVisited = true;
				var arrValue = LibraryTariff.ExtractSubSectionsIDWithData(temp, 0, AObjCfgData.FDicSecNodicSSNoSize, -1);
				foreach (var item in arrValue)
				{
					ExtractSubSectionData(item.Key, item.Value, AObjCfgData);
				}
			}
			catch (Exception exe)
			{
				Logger.Log("ConvertEvtEnable", "ConvertTariff - On Exe: " + exe.Message);
			}
		}

		private void ExtractSubSectionData(Int32 Akey, Collection<string> ValueDataArray, Cfg_ConfigurationData ACfgObjData)
		{
			try
			{
				switch (Akey)
				{
					case 1:
						if (ValueDataArray.Count == 0)
							return;

						// The fixed offsets in LoadPOwerQualityEventEnableSection index into this
						// byte array.
						var byArr = LibraryBitsNBytes.UInt64CollectionToByteArray(LibraryStringManipulation.HexStringFormatToArray(ValueDataArray));
						LoadPOwerQualityEventEnableSection(byArr, ACfgObjData);
						break;
				}
			}
			catch (Exception exe)
			{
				Logger.Log("ConvertEvtEnable", "ExtractSubSectionData - On Exe: " + exe.Message);
			}
		}

		private void LoadPOwerQualityEventEnableSection(byte[] temp, Cfg_ConfigurationData AObjCfgData)
		{
			try
			{
				// Only a byte 5 value of exactly 1 enables the sliding reference; any other value
				// clears it.
				if (temp[5] == 1)
				{
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].IsSlidingRefConfigured = true;
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].IsSlidingRefConfigured = false;
				}
				if (temp[6] != 0)
				{
					// Bit n of the mask selects the parameter whose ParameterCode is n, so a mask
					// of 5 selects codes 0 and 2.
					int ABitMask = temp[6];
					if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent != null)
					{
						for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent.Count; i++)
						{
							int ParameterCode = AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].ParameterCode;
							AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected = ((ABitMask >> ParameterCode) & 0x01) == 1;
						}
					}
					double alocal = 0.0;
					double blocal = 0.0;

					// Each limit is a 16-bit word cast to signed and divided by 100, so word 1050
					// gives 10.5 and words above 32767 become negative.
					alocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 7) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].FOccurrenceLimit = alocal;
					blocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 9) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[0].FRestorationLimit = blocal;
					alocal = 0;
					blocal = 0;

					alocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 11) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[1].FOccurrenceLimit = alocal;
					blocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 13) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[1].FRestorationLimit = blocal;
					alocal = 0;
					blocal = 0;

					alocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 15) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[2].FOccurrenceLimit = alocal;
					blocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 17) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[2].FRestorationLimit = blocal;
					alocal = 0;
					blocal = 0;

					// The fourth parameter takes three words (upper occurrence, lower occurrence,
					// restoration) at offsets 19, 21 and 23, so limit data ends before byte 25.
					alocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 19) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[3].FOccurrenceLimit = alocal;
					alocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 21) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[3].FLowerOccurrenceLimit = alocal;
					blocal = (Int16)LibraryListOperations.ReadWordDataType(temp, 23) / 100.0;
					AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[3].FRestorationLimit = blocal;
					AObjCfgData.FObjPowerQualityEvent.FDisablePQSection = false;
				}
				else
				{
					// A zero mask disables the section and deselects every parameter, but the
					// limits keep their previous values.
					AObjCfgData.FObjPowerQualityEvent.FDisablePQSection = true;
					if (AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent != null)
					{
						for (int i = 0; i < AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent.Count; i++)
						{
							AObjCfgData.FObjPowerQualityEvent.ObjListPowerQualityEvent[i].IsSelected = false;
						}
					}
				}
				// Only 255 turns the waveform logger on; 0 and every other value turn it off.
				if (temp[25] != 0)
				{
					if (temp[25] == 255)
					{
						AObjCfgData.FObjPowerQualityEvent.Waveformlogger = true;
					}
					else
					{
						AObjCfgData.FObjPowerQualityEvent.Waveformlogger = false;
					}
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.Waveformlogger = false;
				}
				// The pre and post counts follow the logger flag: 10 each when it is on and 0 when
				// it is off.
				if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
				{
					AObjCfgData.FObjPowerQualityEvent.PreWave = 10;
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.PreWave = 0;
				}
				if (AObjCfgData.FObjPowerQualityEvent.Waveformlogger)
				{
					AObjCfgData.FObjPowerQualityEvent.PostWave = 10;
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.PostWave = 0;
				}

				// The RMS logger follows the same rule as the waveform logger, with byte 29 as the
				// switch.
				if (temp[29] != 0)
				{
					if (temp[29] == 255)
					{
						AObjCfgData.FObjPowerQualityEvent.RMSlogger = true;
					}
					else
					{
						AObjCfgData.FObjPowerQualityEvent.RMSlogger = false;
					}
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.RMSlogger = false;
				}
				if (AObjCfgData.FObjPowerQualityEvent.RMSlogger)
				{
					AObjCfgData.FObjPowerQualityEvent.PreRMS = 10;
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.PreRMS = 0;
				}
				if (AObjCfgData.FObjPowerQualityEvent.RMSlogger)
				{
					AObjCfgData.FObjPowerQualityEvent.PostRMS = 10;
				}
				else
				{
					AObjCfgData.FObjPowerQualityEvent.PostRMS = 0;
				}
				// Reads the channel 1 float, in the machine's byte order, at offset 32; the model holds one value.
				AObjCfgData.FObjPowerQualityEvent.MainSignlVoltagechnl1 = BitConverter.ToSingle(temp, 32);
			}
			catch (Exception exe)
			{
				Logger.Log("ConvertEvtEnable", "LoadEventEnableSection - On Exe: " + exe.Message);
			}
		}
	}
}
