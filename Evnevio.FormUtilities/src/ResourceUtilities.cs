/*
 * Sets a control's or tool strip item's Text from the resources of its owning type, only when a
 * value is found, otherwise leaving Text unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Resources;


namespace Evnevio.FormUtilities
{
   public class ResourceUtilities
   {
      public static void ApplyResourceText( Control control, CultureInfo cultureInfo )
      {
         string controlText = FetchResourceText( control.Name,
            new ResourceManager( control.Parent.GetType() ), cultureInfo );

         if ( controlText != null )
         {
            control.Text = controlText;
         }
      }

      /// <summary>
      /// Tool strip items are not Controls, so the owner whose type selects the resources is passed
      /// in.
      /// </summary>
      public static void ApplyResourceText( ToolStripItem control, CultureInfo cultureInfo, Object parent )
      {
         string controlText = FetchResourceText( control.Name,
            new ResourceManager( parent.GetType() ), cultureInfo );

         if ( controlText != null )
         {
            control.Text = controlText;
         }
      }

      private static string FetchResourceText( string controlName, ResourceManager resources, CultureInfo cultureInfo )
      {
         // The key is the Name plus ".Text", so okButton looks up okButton.Text.
         return resources.GetString( controlName + ".Text", cultureInfo );
      }
   }
}
