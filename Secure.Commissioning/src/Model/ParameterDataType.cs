/*
 * Names the encodings a parameter value may be stored in.
 */
namespace Secure.Commissioning.Model
{    
        public enum ParameterDataType {IEEE752, HEX, BCD , ASCII }; 

}
