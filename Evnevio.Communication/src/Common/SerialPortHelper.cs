using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace Evnevio.Communication.Common
{
    /// <summary>
    /// Lists serial port names once each, sorted by prefix and then by number.
    /// </summary>
    public class SerialPortHelper
    {
        private static char[] _digitChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };

        public static string[] GetUniquePortNames()
        {
            List<string> portNames = new List<string>();
            List<string> portNamesAux = new List<string>();
            string[] portsAux = SerialPort.GetPortNames();
                
            //Ademas de los nombres mas acotados sin procesar se muestran los nombre que sin considerar numeros 
            //mayores a dos digitos para puertos Com, puertos USB serialies tpicos u otros nombres que no respetan el criterio general
            foreach (string portAux in portsAux)
            {
                // COM names with three or more chars after "COM" are cut to five chars, e.g.
                // "COM12x" becomes "COM12"; names under three chars long make Substring throw.
                if ((portAux.Substring(0,3) == "COM") && (portAux.Substring(3).Length > 2))
                {
                    portNamesAux.Add(portAux.Substring(0, 5));
                }
                else
                {
                    portNamesAux.Add(portAux);
                }
            }

            //Standard Purge Process
            foreach (string portAux in portNamesAux)
            {
                // Cutting can produce the same name twice, so the second copy is skipped.
                if (portNames.Contains(portAux))
                {
                    continue;
                }
                portNames.Add(portAux);
            }

            //Standard Sorting Process
            portNames.Sort(new Comparison<string>(ComparePortName));

            //Result Array Preparation
            return portNames.ToArray();
        }

        /// <summary>
        /// Orders names by the text before the first digit, then numerically, so "COM2" comes
        /// before "COM10"; a name with no digits, or non-digits after them, throws.
        /// </summary>
        private static int ComparePortName(string portName1, string portName2)
        {            
            int idx1 = portName1.IndexOfAny(_digitChars);
            int idx2 = portName2.IndexOfAny(_digitChars);
            //Comparacion por la descripcion del puerto
            string nonNumericPart = portName1.Substring(0, idx1);
            string nonNumericPart2 = portName2.Substring(0, idx2);
            if (!nonNumericPart.Equals(nonNumericPart2))
            {
                return nonNumericPart.CompareTo(nonNumericPart2);
            }
            //Comparacion por numero
            string numericPart = portName1.Substring(idx1);            
            int number = Int32.Parse(numericPart);
            numericPart = portName2.Substring(idx2);
            int number2 = Int32.Parse(numericPart);
            if (number < number2)
            {
                return -1;
            }
            if (number > number2)
            {
                return 1;
            }

            return 0;
        }
    }
}
