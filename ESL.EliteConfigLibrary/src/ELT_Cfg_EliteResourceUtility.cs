/*
 * Turns enumeration value names into display text by putting a space at each word start. The three
 * public getters each pass a value's ToString name to ToWords.
 */
using System.Text;

namespace ESL.EliteConfigLibrary
{
    /// <summary>Display texts of the library's enumerations: the value's name in words ("ActiveTotalImport" is "Active Total Import").</summary>
    public static class ELT_Cfg_EliteResourceUtility
    {
        public static string GetElementString(ELT_CFG_o_GlobalDef.Energy energy)
        {
            return ToWords(energy.ToString());
        }

        public static string GetInstParamString(ELT_CFG_o_GlobalDef.InstantaneousParams instantaneousParam)
        {
            return ToWords(instantaneousParam.ToString());
        }

        public static string GetCounterParamString(ELT_CFG_o_GlobalDef.NonElectricalParams nonElectricalParam)
        {
            return ToWords(nonElectricalParam.ToString());
        }

        private static string ToWords(string name)
        {
            StringBuilder words = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                // A word starts at an upper-case letter after a non-upper-case character, or at a
                // digit after a non-digit. So "Phase1Voltage" gives "Phase 1 Voltage", and a run
                // of capitals such as "THD" stays one word. The first character never gets a
                // space, and an empty name gives an empty string.
                bool wordStart = i > 0 && ((char.IsUpper(name[i]) && !char.IsUpper(name[i - 1])) || (char.IsDigit(name[i]) && !char.IsDigit(name[i - 1])));
                if (wordStart)
                {
                    words.Append(' ');
                }
                words.Append(name[i]);
            }
            return words.ToString();
        }
    }
}
