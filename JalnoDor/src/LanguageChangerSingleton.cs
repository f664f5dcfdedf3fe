using System;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace JalnoDor
{
  /// <summary>
  /// Relabels a frame in another language: every child control and tool strip item takes its
  /// "&lt;name&gt;.Text" from the resources of the frame (a nested user control from its own resources).
  /// A text the resources do not hold stays as it is.
  /// </summary>
  public class LanguageChangerSingleton
  {
    private static readonly LanguageChangerSingleton _instance = new LanguageChangerSingleton();

    private LanguageChangerSingleton()
    {
    }

    public static LanguageChangerSingleton Instance
    {
      get { return _instance; }
    }

    public void ChangeLanguage(Control control, CultureInfo cultureInfo)
    {
      ChangeLanguage(control.Controls, GetResourceManager(control.GetType()), cultureInfo);
    }

    private void ChangeLanguage(Control.ControlCollection controls, ResourceManager resources, CultureInfo cultureInfo)
    {
      foreach (Control control in controls)
      {
        string text = GetText(resources, control.Name, cultureInfo);
        if (text != null)
        {
          control.Text = text;
        }

        ToolStrip toolStrip = control as ToolStrip;
        if (toolStrip != null)
        {
          ChangeLanguage(toolStrip.Items, resources, cultureInfo);
        }

        // A user control laid out by its own designer keeps its texts in its own resources.
        ChangeLanguage(control.Controls,
          control is UserControl ? GetResourceManager(control.GetType()) : resources, cultureInfo);
      }
    }

    private void ChangeLanguage(ToolStripItemCollection items, ResourceManager resources, CultureInfo cultureInfo)
    {
      foreach (ToolStripItem item in items)
      {
        string text = GetText(resources, item.Name, cultureInfo);
        if (text != null)
        {
          item.Text = text;
        }

        ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
        if (dropDownItem != null && dropDownItem.HasDropDownItems)
        {
          ChangeLanguage(dropDownItem.DropDownItems, resources, cultureInfo);
        }
      }
    }

    private static string GetText(ResourceManager resources, string name, CultureInfo cultureInfo)
    {
      if (resources == null || string.IsNullOrEmpty(name))
      {
        return null;
      }
      return resources.GetString(name + ".Text", cultureInfo);
    }

    private static ResourceManager GetResourceManager(Type type)
    {
      // A frame without a .resx of its own has no texts to change.
      if (type.Assembly.GetManifestResourceInfo(type.FullName + ".resources") == null)
      {
        return null;
      }
      return new ResourceManager(type);
    }
  }
}
