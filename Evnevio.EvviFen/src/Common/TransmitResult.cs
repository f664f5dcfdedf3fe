using System;
using System.Collections.Generic;
using ModBusMasterDll;

namespace Evnevio.EvviFen.Common
{
        /// <summary>
        /// Values are bit flags, but TransmitResult stores them as a list, not a combined mask.
        /// </summary>
        public enum TransmitResults
        {
            trSuccess = 0x00,
            trVersionIncompatible = 0x01,
            trMsrModeIncompatible = 0x02,
            trInsufficientAccessLevel = 0x04,
            trMissingModule = 0x08,
            trError = 0x10,
            trNotConnected = 0x20,
            trTimeout = 0x40
        }
	/// <summary>
	/// Collects the results and Modbus errors of one or more transfers, keeping each distinct value
	/// only once.
	/// </summary>
	public class TransmitResult
    {
        #region Private fields
        private List<TransmitResults> _transmitResults = new List<TransmitResults>();
        private List<ModbusErrT> _errors = new List<ModbusErrT>();
    #endregion
        #region Properties
        public List<TransmitResults> TransmitResultList
        {
            get
            {
                return _transmitResults;
            }
            internal set
            {
                _transmitResults = value;
            }
        }
        public List<ModbusErrT> Errors
        {
            get
            {
                return _errors;
            }
            internal set
            {
                _errors = value;
            }
        }
        #endregion
        #region Constructors
        public TransmitResult()
        {
        }
        #endregion
        #region Private methods
        private void AddTransmitResult(TransmitResults transmitResult)
        {
            if (!_transmitResults.Contains(transmitResult))
            {
                _transmitResults.Add(transmitResult);
            }
        }
        private void AddModbusError(ModbusErrT error)
        {
            if (!_errors.Contains(error))
            {
                _errors.Add(error);
            }
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Adds a transmission result to the result list without any error information
        /// </summary>
        /// <param name="transmitResult">The result to add</param>
        public void Add(TransmitResults transmitResult)
        {
            // Records MBE_NOERROR as the error, so the error list is never empty after any Add.
            Add(transmitResult, ModbusErrT.MBE_NOERROR);
        }
        /// <summary>
        /// Adds a transmission result and an error to the result list
        /// </summary>
        /// <param name="transmitResult">The result to add</param>
        /// <param name="error">The error to add</param>
        public void Add(TransmitResults transmitResult, ModbusErrT error)
        {
            AddTransmitResult(transmitResult);
            AddModbusError(error);
        }

        /// <summary>
        /// Merges another result; duplicates are dropped, so order reflects first occurrence.
        /// </summary>
        public void Add(TransmitResult tr)
        {
            foreach (TransmitResults result in tr._transmitResults)
            {
                AddTransmitResult(result);
            }
            foreach (ModbusErrT error in tr._errors)
            {
                AddModbusError(error);
            }
        }
        /// <summary>
        /// Checks if this result includes a specific type
        /// </summary>
        /// <param name="type">The result type to check for</param>
        /// <returns>True if the type was included, otherwise false</returns>
        public Boolean Includes(TransmitResults type)
        {
            return _transmitResults.Contains(type);
        }
        /// <summary>
        /// Checks if the transmission was successful, i.e. if the only error flag 
        /// set is Success
        /// </summary>
        /// <returns>True if successful, otherwise false in which case the error flags set can be found in the result list</returns>
        public bool Success()
        {
            // Any two distinct entries mean failure, even if one is trSuccess; an empty list
            // counts as success.
            if (_transmitResults.Count > 1)
            {
                return false;
            }
            if (_transmitResults.Count == 0)
            {
                return true;
            }

            return _transmitResults[0].Equals(TransmitResults.trSuccess);
        }
        #endregion
    }
}
