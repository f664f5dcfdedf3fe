/*
 * One entry of the commissioning list. Commission matches entries by Name, sets Value, and pads
 * the hex DataForMeter to twice Size characters.
 */
using System;


namespace Secure.Commissioning.Model
{
    public class Parameter
    {
        public String Name { get; set; }   
        public Double Value { get; set; }         
        public String Address { get; set; }    
        public byte Size { get; set; }    
        public byte[] Data { get; set; }   
        public String DataForMeter { get; set; }                 
        public ParameterDataType DataType { get; set; }                      
        public Int32 RFAC { get; set; }
    }
}
