/*
 * Base for frames that show an image index taken from ImageIndexes and apply a culture when asked.
 * Construction loads designer resources first, then picks the reading-frame image.
 */
using System.Globalization;
using System.Windows.Forms;

namespace JalnoDor
{
  public class BaseReadingFrame : BaseConnectionFrame
  {
    private System.ComponentModel.IContainer components;

    public BaseReadingFrame()
    {
      InitializeComponent();
      this.ImageIndex = (int)ImageIndexes.ImageIndexReadingFrame;
    }

    public override void SetLanguage(CultureInfo cultureInfo)
    {
      base.SetLanguage(cultureInfo);

      // After the base class applies the culture, layout is suspended and resumed around setting
      // the wait cursor, which is left in place.
      this.SuspendLayout();
      Cursor.Current = Cursors.WaitCursor;
      this.ResumeLayout();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(BaseReadingFrame));
      this.SuspendLayout();
      // 
      // BaseReadingFrame
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "BaseReadingFrame";
      this.Tag = "";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
