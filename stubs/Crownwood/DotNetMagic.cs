/*
 * Stand-in for the third-party Crownwood.DotNetMagic control library, which no registry serves:
 * only the members 002_SeltanoToolsElric's LogViewer calls. TreeControl is a WinForms TreeView;
 * each Node keeps its own TreeNode, and a node made invisible is taken out of the view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Common
{
    public static class ResourceHelper
    {
        /// <summary>
        /// Cuts an embedded bitmap of the type's assembly into images of the given size; the
        /// colour of the given pixel is transparent.
        /// </summary>
        public static ImageList LoadBitmapStrip(System.Type aType, string asResourceName, Size aImageSize, Point aTransparentPixel)
        {
            Bitmap Strip = new Bitmap(aType.Assembly.GetManifestResourceStream(asResourceName));
            ImageList Images = new ImageList();
            Images.ImageSize = aImageSize;
            Images.TransparentColor = Strip.GetPixel(aTransparentPixel.X, aTransparentPixel.Y);
            Images.Images.AddStrip(Strip);
            return Images;
        }
    }
}

namespace Crownwood.DotNetMagic.Controls
{
    public enum TreeControlStyles { Office2003 }

    public enum SelectMode { SelectByNodeIndicatorClick }

    public class Node
    {
        private bool bVisible = true;
        internal readonly TreeNode View;
        internal NodeCollection Owner;

        public Node(string asText)
        {
            View = new TreeNode(asText) { Tag = this };
            Nodes = new NodeCollection(View.Nodes);
        }

        public string Text { get { return View.Text; } set { View.Text = value; } }
        public object Tag { get; set; }
        public Image Image { get; set; }
        public NodeCollection Nodes { get; }

        public bool Visible
        {
            get { return bVisible; }
            set
            {
                bVisible = value;
                if (Owner != null)
                    Owner.Show();
            }
        }
    }

    public class NodeCollection : IEnumerable<Node>
    {
        private readonly List<Node> Items = new List<Node>();
        private readonly TreeNodeCollection Views;

        internal NodeCollection(TreeNodeCollection aViews)
        {
            Views = aViews;
        }

        public void Add(Node aNode)
        {
            Items.Add(aNode);
            aNode.Owner = this;
            if (aNode.Visible)
                Views.Add(aNode.View);
        }

        public void Clear()
        {
            Items.Clear();
            Views.Clear();
        }

        /// <summary>
        /// Puts the visible nodes, and only those, into the view in their order.
        /// </summary>
        internal void Show()
        {
            List<TreeNode> Visible = Items.Where(node => node.Visible).Select(node => node.View).ToList();
            if (!Visible.SequenceEqual(Views.Cast<TreeNode>()))
            {
                Views.Clear();
                Views.AddRange(Visible.ToArray());
            }
        }

        public IEnumerator<Node> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class TreeControl : TreeView
    {
        public TreeControl()
        {
            Nodes = new NodeCollection(base.Nodes);
        }

        public new NodeCollection Nodes { get; }

        public new Node SelectedNode
        {
            get { return base.SelectedNode == null ? null : (Node)base.SelectedNode.Tag; }
            set { base.SelectedNode = value == null ? null : value.View; }
        }

        public IEnumerable<Node> SelectedNodes
        {
            get { return SelectedNode == null ? Enumerable.Empty<Node>() : new[] { SelectedNode }; }
        }

        public Node FocusNode { get; set; }
        public Color HotBackColor { get; set; }
        public Color HotForeColor { get; set; }
        public Color SelectedNoFocusBackColor { get; set; }
        public SelectMode SelectMode { get; set; }

        public void SetTreeControlStyle(TreeControlStyles aeStyle)
        {
        }
    }
}
