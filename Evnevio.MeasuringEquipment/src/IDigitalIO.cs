using System;
using System.Collections.Generic;

namespace Evnevio.MeasuringEquipment
{
    /// <summary>
    /// controlls digital IO
    /// </summary>
    public interface IDigitalIO
    {
        /// <summary>
        /// set instrument specific options
        /// </summary>
        /// <param name="options">options as string</param>
        void OptionString(string options);


        /// <summary>
        /// reset this instrument
        /// </summary>
        void Reset();


        /// <summary>
        /// set the output state at the defined port
        /// </summary>
        /// <param name="outPortIx">Index of outport</param>
        /// <param name="state">State of that output</param>
        void SetOutputState(int outPortIx, bool state);


         /// <summary>
        /// get the input state at the defined port
        /// </summary>
        /// <param name="inPortIx">Index of input port</param>
        /// <returns>State of that input port</returns>
        bool GetInputState(int inPortIx);


        /// <summary>
        /// start a pulscounting at the defined ports
        /// </summary>
        /// <param name="inPortIx">indexes of ports to count</param>
        /// <param name="positiveFlank">start with given flank</param>
        void StartPulseCount(List<int> inPortIx, bool positiveFlank);
        

        /// <summary>
        /// stop puls counting
        /// </summary>
        void StopPulseCount();
        

        /// <summary>
        /// get the nr of counted pulses
        /// </summary>
        /// <param name="inPortIx">index of the port to count</param>
        /// <returns>number of counted pulses</returns>
        int GetPulseCount(int inPortIx);


        /// <summary>
        /// Determine the pulse frequency at the defined port
        /// </summary>
        /// <param name="inPortIx">Index of the inputport</param>
        /// <param name="pulses"> nuber of counted pulses</param>
    	/// <param name="time">time (in seconds) elapsed between first and last pulse</param>
        void GetPulseCount(int inPortIx, out int pulses, out float time);        
    }
}
