/*
 * A test subclass of BaseConfigFrame exposes its protected Apply button and finds the
 * no-write-access label by name. The tests check two things. Apply is enabled only while the frame
 * is visible and has unsaved changes. Hiding the label without a message keeps its old text.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace JalnoDor.Tests
{
  public class ConfigFrame : BaseConfigFrame
  {
    /// <summary>
    /// Exposes the base class's protected applyBtn field.
    /// </summary>
    public Button ApplyButton { get { return applyBtn; } }
    /// <summary>
    /// Single throws unless exactly one control with this name is found, searching nested
    /// containers.
    /// </summary>
    public Label NoWriteAccessLabel { get { return (Label)Controls.Find("NoWriteAccessLbl", true).Single(); } }
  }

  public class ConfigFrameTests
  {
    [Fact]
    public void ApplyIsEnabledOnlyForUnsavedChangesOnAShownFrame()
    {
      var frame = new ConfigFrame();
      Assert.False(frame.ApplyButton.Enabled);

      frame.IsDirty = true;
      Assert.True(frame.ApplyButton.Enabled);
      frame.IsDirty = false;
      Assert.False(frame.ApplyButton.Enabled);

      frame.Visible = false;
      // While the frame is hidden, marking it dirty leaves Apply disabled.
      frame.IsDirty = true;
      Assert.False(frame.ApplyButton.Enabled);
      frame.Visible = true;
      // After the frame is shown again, IsDirty is set once more to enable Apply; the test does
      // not expect Visible alone to do it.
      frame.IsDirty = true;
      Assert.True(frame.ApplyButton.Enabled);
    }

    [Fact]
    public void NoWriteAccessLabelKeepsItsTextWhenNoMessageIsGiven()
    {
      var frame = new ConfigFrame();
      frame.ShowHideNoWriteAccessLabel(true, "Read only");
      Assert.True(frame.NoWriteAccessLabel.Visible);

      // No message is passed, so the label keeps "Read only".
      frame.ShowHideNoWriteAccessLabel(false);
      Assert.False(frame.NoWriteAccessLabel.Visible);
      Assert.Equal("Read only", frame.NoWriteAccessLabel.Text);
    }
  }
}
