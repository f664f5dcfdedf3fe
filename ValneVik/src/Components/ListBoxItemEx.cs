/*
 * Holds a serializable pair of a localizable text and a Modbus input register value, as two plain
 * read-write properties with no checks.
 */
using System;
using ValneVik.Components;
using System.ComponentModel;

namespace ValneVik.Components
{
   [Serializable()]
   public class ListBoxItemEx
   {

      #region Fields

      private string _text;
      /// <summary>
      /// Localizable lets the Windows Forms designer store a separate Text per culture in resource
      /// files.
      /// </summary>
      [Localizable(true)]
      public string Text
      {
         get
         {
            return _text;
         }
         set
         {
            _text = value;
         }
      }

      private Evnevio.EvviFen.Communication.ModBusInputRegister _registerValue;
      public Evnevio.EvviFen.Communication.ModBusInputRegister RegisterValue
      {
         get
         {
            return _registerValue;
         }
         set
         {
            _registerValue = value;
         }
      }

      #endregion
   }
}
