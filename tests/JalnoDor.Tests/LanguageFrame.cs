/*
 * A frame whose texts come from English and French resource files. Its labels sit in contentPanel
 * and Save sits under the File menu, so relabelling must reach both nested controls and drop-down
 * menu items. Add exposes the protected AddChildPlugIn, so a child frame can be attached and
 * relabelled along with its parent.
 */
using System.Windows.Forms;

namespace JalnoDor.Tests
{
  /// <summary>
  /// A frame with its texts in LanguageFrame.resx (English) and LanguageFrame.fr-FR.resx.
  /// </summary>
  public class LanguageFrame : CeweMCPlugIn
  {
    public Label GreetingLbl = new Label { Name = "greetingLbl", Text = "Hello" };
    /// <summary>
    /// The resources hold no text for this label, so it keeps "42" in every language.
    /// </summary>
    public Label NumberLbl = new Label { Name = "numberLbl", Text = "42" };
    public ToolStripMenuItem SaveTsmi = new ToolStripMenuItem { Name = "saveTsmi", Text = "Save" };

    public LanguageFrame()
    {
      var fileTsmi = new ToolStripMenuItem { Name = "fileTsmi", Text = "File" };
      fileTsmi.DropDownItems.Add(SaveTsmi);
      var menuStrip = new MenuStrip { Name = "menuStrip" };
      menuStrip.Items.Add(fileTsmi);
      contentPanel.Controls.Add(GreetingLbl);
      contentPanel.Controls.Add(NumberLbl);
      Controls.Add(menuStrip);
    }

    public void Add(CeweMCPlugIn plugIn) { AddChildPlugIn(plugIn); }
  }
}
