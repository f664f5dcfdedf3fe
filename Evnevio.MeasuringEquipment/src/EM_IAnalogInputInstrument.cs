namespace Evnevio.MeasuringEquipment
{
    /// <summary>
    /// types of analog input signals
    /// </summary>
    public enum InputType {Voltage = 0, Current, Binary};

    /// <summary>
    /// Interface for analog multimeters
    /// </summary>
    public interface IAnalogInputInstrument
    {
        /// <summary>instrument specific settings
        /// store and then used settings
        /// </summary>
        /// <param name="options">instrument specific options</param>
        void OptionString( string options );


        /// <summary>
        /// reset instrument settings or clear instrument measurements
        /// </summary>
        void Reset();


        /// <summary>
        /// define signal types
        /// </summary>
        /// <param name="types">signal types</param>
        void Setup( InputType[] types );
        

        /// <returns>measured signal value</returns>
        double[] Read();


        /// <summary>
        /// Read values from a subset of input signals...
        /// </summary>
        /// <param name="index">indexes of measured input</param>
        /// <returns>measured value</returns>
        double[] Read( int[] index);
        
        /// <summary>
        /// Measure a single input signal...
        /// </summary>
        /// <param name="index">Indexes of measured input</param>
        /// <returns>Measured value</returns>
        double Read( int index);
    }
}
