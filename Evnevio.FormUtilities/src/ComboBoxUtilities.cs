/*
 * Fills a WinForms ComboBox by appending each value of an enum type, or each list element, in
 * order after any items already present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Evnevio.FormUtilities
{
   public class ComboBoxUtilities
   {
      public static void PopulateEnumCombo( ComboBox combo, Type type )
      {
         // Enum.GetValues throws ArgumentException when type is not an enum.
         foreach ( Object enumValue in Enum.GetValues( type ) )
         {
            combo.Items.Add( enumValue );
         }
      }

      public static void PopulateListCombo<T>( ComboBox combo, List<T> list )
      {
         foreach ( T item in list )
         {
            combo.Items.Add( item );
         }
      }
   }
}
