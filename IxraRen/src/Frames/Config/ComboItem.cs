/*
 * Pairs a display name with an integer value, both kept in settable properties.
 */
using System.Windows.Forms;

namespace IxraRen.Frames.Config
{
    public class ComboItem
    {
        public ComboItem(string name, int in_value)
        {
            m_Name = name;
            m_Value = in_value;
        }

        public string m_Name { get; set; }

        public int m_Value { get; set; }


        /// <summary>
        /// Returns only the name, so converting the item to text shows the name, not the number.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
    }
}
