/*
 * Plain data carrier for one transducer channel's zero adjustment, with only settable properties
 * and no logic. It holds the unit's identity strings, the old and new calibration constants in
 * text and hex form, the present output, and an outcome made of a flag, a message and exception
 * text.
 */
namespace PTransducer.Common
{
    public class TransZeroAdjustmentDTO
    {

        /// <summary>
        /// SerialNumber
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// FirmwareVersion
        /// </summary>
        public string FirmwareVersion { get; set; }
        /// <summary>
        /// ChannelType
        /// </summary>
        public string ChannelType { get; set; }
        /// <summary>
        ///OldCalibConstant
        /// </summary>
        public string OldCalibConstant { get; set; }
        /// <summary>
        /// PresentOutput
        /// </summary>
        public string PresentOutput { get; set; }
        /// <summary>
        /// NewCalibConstant
        /// </summary>
        public string NewCalibConstant { get; set; }
        /// <summary>
        ///ModifiedDate
        /// </summary>
        public string ModifiedDate { get; set; }
        public string OldCalibConstHex { get; set; }
        public string NewCalibConstHex { get; set; }
        /// <summary>
        /// IsValid is false on a new instance, since bool defaults to false, until a caller sets
        /// it.
        /// </summary>
        public bool IsValid { get; set; }

        public string TransactionMessage { get; set; }
        /// <summary>
        /// Exception holds text rather than an exception object.
        /// </summary>
        public string Exception { get; set; }
    }
}
