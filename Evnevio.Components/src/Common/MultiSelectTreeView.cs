using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evnevio.Components.Common
{
	/// <summary>
	/// A tree view in which several nodes can be selected: a click selects one node,
	/// Ctrl+click adds or removes a node, Shift+click selects the siblings from the last
	/// clicked node to this one. Selected nodes are drawn in the highlight colours.
	/// </summary>
	public class MultiSelectTreeView : System.Windows.Forms.TreeView
	{
		public delegate void SelectedNodesChangedEventHandler();

		/// <summary>
		/// Raised whenever the set of selected nodes changes through the control.
		/// </summary>
		public event SelectedNodesChangedEventHandler SelectedNodesChanged;

		private List<TreeNode> _selectedNodes = new List<TreeNode>();
		/// <summary>
		/// The node a Shift+click range starts from.
		/// </summary>
		private TreeNode _lastNode;

		public MultiSelectTreeView() : base()
		{
		}

		public MultiSelectTreeView(IContainer container) : this()
		{
			container.Add(this);
		}

		/// <summary>
		/// The selected nodes in the order they were selected. Setting it selects exactly the
		/// given nodes; null selects none.
		/// </summary>
		public List<TreeNode> SelectedNodes
		{
			get
			{
				return _selectedNodes;
			}
			set
			{
				List<TreeNode> nodes = value == null ? new List<TreeNode>() : new List<TreeNode>(value);
				ClearSelection();
				foreach(TreeNode node in nodes)
					AddToSelection(node);
				OnSelectedNodesChanged();
			}
		}

		private void ClearSelection()
		{
			foreach(TreeNode node in _selectedNodes)
			{
				node.BackColor = Color.Empty;
				node.ForeColor = Color.Empty;
			}
			_selectedNodes.Clear();
		}

		private void AddToSelection(TreeNode node)
		{
			if(_selectedNodes.Contains(node))
				return;
			_selectedNodes.Add(node);
			node.BackColor = SystemColors.Highlight;
			node.ForeColor = SystemColors.HighlightText;
		}

		private void RemoveFromSelection(TreeNode node)
		{
			_selectedNodes.Remove(node);
			node.BackColor = Color.Empty;
			node.ForeColor = Color.Empty;
		}

		protected virtual void OnSelectedNodesChanged()
		{
			if(SelectedNodesChanged != null)
				SelectedNodesChanged();
		}

		/// <summary>
		/// A click on a node's text selects it as the keys held say.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			TreeNode node = GetNodeAt(e.X, e.Y);
			if((e.Button == MouseButtons.Left) && (node != null) && node.Bounds.Contains(e.X, e.Y))
			{
				if((ModifierKeys & Keys.Control) != 0)
				{
					if(_selectedNodes.Contains(node))
						RemoveFromSelection(node);
					else
						AddToSelection(node);
					_lastNode = node;
				}
				else if(((ModifierKeys & Keys.Shift) != 0) && (_lastNode != null) && (_lastNode.Parent == node.Parent) && (_lastNode.TreeView == this))
				{
					int first = System.Math.Min(_lastNode.Index, node.Index);
					int last = System.Math.Max(_lastNode.Index, node.Index);
					TreeNodeCollection siblings = node.Parent == null ? Nodes : node.Parent.Nodes;
					ClearSelection();
					for(int i = first; i <= last; i++)
						AddToSelection(siblings[i]);
				}
				else
				{
					ClearSelection();
					AddToSelection(node);
					_lastNode = node;
				}
				OnSelectedNodesChanged();
			}
			base.OnMouseDown(e);
		}

		/// <summary>
		/// A node selected by the keyboard or by code becomes the one selected node.
		/// </summary>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			if((e.Action != TreeViewAction.ByMouse) && (e.Node != null))
			{
				ClearSelection();
				AddToSelection(e.Node);
				_lastNode = e.Node;
				OnSelectedNodesChanged();
			}
			base.OnAfterSelect(e);
		}
	}
}
