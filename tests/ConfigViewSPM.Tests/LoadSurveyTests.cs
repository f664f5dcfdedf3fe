/*
 * Builds one date of load-survey data with four quarter-hour samples of active total import, each
 * 1234.5 in kWh. It checks that LoadSurveyRecord yields the same text for every sample index and
 * that the parameter's Unit is still "kWh" afterwards.
 */
using System.Linq;
using ConfigViewSPM.Frames.Reading;
using ESL.ModbusDriver;
using ESL.ModbusDriver.DO;
using Xunit;

namespace ConfigViewSPM.Tests
{
    public class LoadSurveyTests
    {
        [Fact]
        public void EveryRecordOfADateKeepsTheLoggedUnit()
        {
            MBS_o_DataLoggingParamInfo energy = new MBS_o_DataLoggingParamInfo { ParamType = MBS_o_GlobalDeclaration.DataLoggingParams.ActiveTotalImport, Unit = "kWh" };
            for (int i = 0; i < 4; i++)
            {
                // i * 15 padded to two digits gives the times 00:00, 00:15, 00:30 and 00:45.
                energy.SipValues.Add(new MBS_o_DataLoggingSIPValues { SipTime = "00:" + (i * 15).ToString("00"), ParamValue = 1234.5f });
            }
            MBS_o_DataLoggingCompleteInfo date = new MBS_o_DataLoggingCompleteInfo();
            date.ParamValues.Add(energy);

            // Reading unit 0 (configured and supported) for each of the date's four samples.
            string[] values = Enumerable.Range(0, 4).Select(index => new LoadSurveyRecord(date, index, 0, true).ActiveTotalImport).ToArray();

            Assert.All(values, value => Assert.Equal(values[0], value));
            Assert.Equal("kWh", energy.Unit);
        }
    }
}
