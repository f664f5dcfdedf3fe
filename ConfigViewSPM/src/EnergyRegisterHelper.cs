/*
 * Pairs an energy register channel object with a channel number for display in a Windows Forms
 * ListView. The text shown for the register is always its Description property, used both by
 * ToString and by the second column. The implicit conversion builds a two-column row of channel
 * and description and stores the helper in the row's Tag, so a selected row gives back the helper.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESL.EliteConfigLibrary;
using static ESL.EliteConfigLibrary.ELT_CFG_o_GlobalDef;

namespace ConfigViewSPM
{
    internal class EnergyRegisterHelper
    {

        ELT_Cfg_o_EnergyRegisterChannels _energyType;
        internal ELT_Cfg_o_EnergyRegisterChannels EnergyType
        {
            get { return _energyType; }
            set { _energyType = value; }
        }
        
    
        public int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private int _channel = 0;

        public EnergyRegisterHelper(ELT_Cfg_o_EnergyRegisterChannels energyType)
        {
            _energyType = energyType;
        }
        /// <summary>
        /// Leaves EnergyType at its default and Channel at 0; EnergyType can be set afterwards
        /// through the property.
        /// </summary>
        public EnergyRegisterHelper()
        {
           
        }

        public override string ToString()
        {
            return GetDescriptiveText(_energyType);
        }

        /// <summary>
        /// No resource lookup here: the register object's own Description is the display text.
        /// </summary>
        public static string GetDescriptiveText(ELT_Cfg_o_EnergyRegisterChannels energyType)
        {
            return energyType.Description;
        }

        public string[] GetStringItems()
        {
            List<string> sl = new List<string>();
            sl.Add(_channel.ToString());
            // Reads through the EnergyType property, so the column shows the same text as
            // ToString; channel 2 gives {"2", Description}.
            sl.Add(EnergyType.Description.ToString());
            return sl.ToArray();
        }

        public static implicit operator ListViewItem(EnergyRegisterHelper Energy)
        {
            ListViewItem lvi = new ListViewItem(Energy.GetStringItems());
            // The Tag refers back to this helper, so editing code can reach the register and
            // channel from a selected ListView row.
            lvi.Tag = Energy;
            return lvi;
        }
    }
}
