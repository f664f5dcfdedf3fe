using System.Drawing;
using System.Windows.Forms;

namespace JalnoDor
{
  /// <summary>
  /// Base for frames that hold child frames (a plug-in's main frame, its configuration and reading groups):
  /// the tree-type children are listed in a list box, in the order they are added.
  /// </summary>
  public class BaseListboxFrame : CeweMCPlugIn
  {
    public BaseListboxFrame()
    {
      InitializeComponent();
    }

    #region Child frames

    protected override void AddChildPlugIn(CeweMCPlugIn plugIn)
    {
      base.AddChildPlugIn(plugIn);
      ListChildPlugIn(plugIn);
    }

    protected override void AddDynamicChildPlugIn(CeweMCPlugIn plugIn, TreeNode treeNode)
    {
      base.AddDynamicChildPlugIn(plugIn, treeNode);
      ListChildPlugIn(plugIn);
    }

    /// <summary>
    /// Takes a child frame off the list; callers remove it from the host first with RemoveDynamicChildPlugIn.
    /// </summary>
    protected void RemoveChildPlugIn(CeweMCPlugIn plugIn)
    {
      this.childFramesLB.Items.Remove(plugIn);
    }

    /// <summary>
    /// Shows a child frame's new caption in the list.
    /// </summary>
    protected void RenameChildPlugIn(CeweMCPlugIn plugIn)
    {
      int index = this.childFramesLB.Items.IndexOf(plugIn);
      if (index >= 0)
      {
        // Setting the item again makes the list box read its ToString (the caption) anew.
        this.childFramesLB.Items[index] = plugIn;
      }
    }

    private void ListChildPlugIn(CeweMCPlugIn plugIn)
    {
      // Frames opened from a menu (reports, load/save) are not shown in the tree, so they stay off the list.
      if (plugIn.PlugInType == CewePlugInType.TREEVIEW_PLUGIN)
      {
        this.childFramesLB.Items.Add(plugIn);
      }
    }

    #endregion

    protected ListBox childFramesLB;

    private void InitializeComponent()
    {
      this.childFramesLB = new ListBox();
      this.SuspendLayout();
      // 
      // childFramesLB
      // 
      this.childFramesLB.Dock = DockStyle.Fill;
      this.childFramesLB.Location = new Point(0, 24);
      this.childFramesLB.Name = "childFramesLB";
      this.childFramesLB.Size = new Size(592, 408);
      this.childFramesLB.TabIndex = 3;
      // 
      // BaseListboxFrame
      // 
      this.Controls.Add(this.childFramesLB);
      // In front of the content panel, in the area below the caption.
      this.Controls.SetChildIndex(this.childFramesLB, 0);
      this.Name = "BaseListboxFrame";
      this.ResumeLayout(false);
    }
  }
}
