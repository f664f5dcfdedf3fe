/*
 * Holds a command string and its data, which XmlSerializer writes as a root element with Command
 * and Data child elements; the public parameterless constructor that serialization needs sets both
 * to empty strings.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Evnevio.Communication.Protocols
{
    [XmlRoot]
    public class ExecuteCommand
    {

        public ExecuteCommand() : this("","") {}

        /// <summary>
        /// Both constructors overwrite these initial texts, so a new instance never shows them.
        /// </summary>
        private string _command = "Base command to be serialized.";
        private string _data = "Base data to be serialized.";

        public ExecuteCommand(string command, string data)
        {
            _command = command;
            _data = data;
        }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        [XmlElement]
        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

        /// <summary>
        /// Gets or sets the command data.
        /// </summary>
        [XmlElement]
        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }
    }
}
