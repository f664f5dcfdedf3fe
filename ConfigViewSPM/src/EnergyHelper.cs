/*
 * Wraps an Energy value and a channel number so they can be shown as a row in a Windows Forms
 * ListView. The implicit conversion builds a two-column ListViewItem of channel and description.
 * Its Tag points back at the helper, so a selected row gives back the original object.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ESL.EliteConfigLibrary;
using static ESL.EliteConfigLibrary.ELT_CFG_o_GlobalDef;

namespace ConfigViewSPM
{
    internal class EnergyHelper
    {

        internal Energy EnergyType
        {
            get { return _energyType; }
            set { _energyType = value; }
        }

        Energy _energyType = Energy.None;

        public int Channel
        {
            get { return _channel; }
            set { _channel = value; }
        }
        private int _channel = 0;

        public EnergyHelper(Energy energyType)
        {
            _energyType = energyType;
        }

        public override string ToString()
        {
            return GetDescriptiveText(_energyType);
        }

        /// <summary>
        /// The text comes from the resource utility's string for that Energy value, so the display
        /// text follows that lookup and not the enum name.
        /// </summary>
        public static string GetDescriptiveText(Energy energyType)
        {
            return ELT_Cfg_EliteResourceUtility.GetElementString(energyType);
        }

        public string[] GetStringItems()
        {
            List<string> sl = new List<string>();
            // Columns go in this order: channel first, then description; channel 3 gives {"3",
            // description}.
            sl.Add(_channel.ToString());
            sl.Add(ToString());
            return sl.ToArray();
        }

        public static implicit operator ListViewItem(EnergyHelper ceh)
        {
            ListViewItem lvi = new ListViewItem(ceh.GetStringItems());
            // Storing the helper in Tag lets code that handles a selected row get the EnergyType
            // and Channel back without parsing the row's text.
            lvi.Tag = ceh;
            return lvi;
        }
    }
}
