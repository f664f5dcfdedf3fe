/*
 * Holds an input value and an output value for each of up to four outputs as settable doubles,
 * with no logic of its own. Every value starts at 0 and changes only when a caller assigns it.
 * Pairs share a number, so Output2_IN and Output2_OUT belong to the second output.
 */
using System.IO.Ports;
namespace PTransducer.Reading
{
    public class OutputValuesReader
    {
        /// <summary>
        /// Each field is read and written only through its matching property below.
        /// </summary>
        double _output1_IN;
        double _output1_OUT;
        double _output2_IN;
        double _output2_OUT;
        double _output3_IN;
        double _output3_OUT;
        double _output4_IN;
        double _output4_OUT;

        public double Output1_IN
        {
            get  { return _output1_IN; }
            set  { _output1_IN = value; }
        }

        public double Output1_OUT
        {
            get { return _output1_OUT; }
            set { _output1_OUT = value; }
        }

        public double Output2_IN
        {
            get { return _output2_IN; }
            set { _output2_IN = value; }
        }

        public double Output2_OUT
        {
            get { return _output2_OUT; }
            set { _output2_OUT = value; }
        }

        public double Output3_IN
        {
            get { return _output3_IN; }
            set { _output3_IN = value; }
        }

        public double Output3_OUT
        {
            get { return _output3_OUT; }
            set { _output3_OUT = value; }
        }

        public double Output4_IN
        {
            get { return _output4_IN; }
            set { _output4_IN = value; }
        }

        public double Output4_OUT
        {
            get { return _output4_OUT; }
            set { _output4_OUT = value; }
        }
    }
}
