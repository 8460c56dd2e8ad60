/*
 * Keeps checkbox states in a WinForms TreeView consistent between parents and children.
 * RepairTreeView normalizes a whole tree: a checked node checks all its descendants, then each
 * node with children stays checked only if all of its children end up checked. CheckRecursive
 * propagates a single node's change: its state is copied down to every descendant, then each
 * ancestor is set to whether all of its children are checked. IsAnyNodeChecked and
 * IsAnySubnodeChecked search depth-first and stop at the first checked node. The class exposes
 * only static members behind a private constructor.
 */
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls.Helpers
{
    public class TreeViewHelper
    {
        #region Constructor
        private TreeViewHelper()
        {
            // no creation of the object
        }
        #endregion
        
        #region Public Methods
        /// <summary>
        /// A null view or a view with no root nodes is left untouched. When updateTreeView is true,
        /// the repair is wrapped in BeginUpdate/EndUpdate so the control redraws once.
        /// </summary>
        public static void RepairTreeView(TreeView treeView, bool updateTreeView)
        {
            if (treeView != null)
            {
                if (treeView.Nodes.Count > 0)
                {
                    if (updateTreeView == true)
                    {
                        treeView.BeginUpdate();
                    }

                    // The downward pass runs before the upward pass, so checks pushed down from a
                    // checked parent count when parents are recomputed. For example, with checked
                    // A and unchecked leaf B, the down pass checks B and the up pass then keeps A
                    // checked.
                    foreach (TreeNode rootNode in treeView.Nodes)
                    {
                        RepairDown(rootNode);
                        RepairUp(rootNode);
                    }

                    if (updateTreeView == true)
                    {
                        treeView.EndUpdate();
                    }
                }
            }
        }

        /// <summary>
        /// Repairs without suppressing redraws.
        /// </summary>
        public static void RepairTreeView(TreeView treeView)
        {
            RepairTreeView(treeView, false);
        }

        private static void RepairDown(TreeNode treeNode)
        {
            if (treeNode != null)
            {
                foreach (TreeNode node in treeNode.Nodes)
                {
                    // This only adds checks, so an unchecked parent never clears its children.
                    if (treeNode.Checked == true)
                    {
                        node.Checked = true;
                    }
                    RepairDown(node);
                }
            }
        }

        /// <summary>
        /// Returns a leaf's own state. For an inner node it returns the AND of its children's
        /// repaired states, writes that into the node and discards the node's prior state.
        /// </summary>
        private static bool RepairUp(TreeNode treeNode)
        {
            if (treeNode != null)
            {
                if (treeNode.Nodes.Count == 0)
                {
                    return treeNode.Checked;
                }
                else
                {
                    treeNode.Checked = true;

                    foreach (TreeNode node in treeNode.Nodes)
                    {
                        // RepairUp is called before the && operator, so every child subtree is
                        // still repaired after an earlier child returned false.
                        treeNode.Checked = RepairUp(node) && treeNode.Checked;
                    }

                    return treeNode.Checked;
                }
            }
            return false;
        }

        /// <summary>
        /// Both arguments must be non-null, since nothing here checks them.
        /// </summary>
        public static void CheckRecursive(TreeView treeView, TreeNode node)
        {
            treeView.BeginUpdate();
            CheckSubNodes(node);
            CheckParent(node);
            treeView.EndUpdate();
        }

        private static void CheckSubNodes(TreeNode node)
        {
            if (node.Nodes != null)
            {
                if (node.Nodes.Count > 0)
                {
                    foreach (TreeNode subNode in node.Nodes)
                    {
                        if (subNode.Checked != node.Checked)
                        {
                            subNode.Checked = node.Checked;
                        }
                        CheckSubNodes(subNode);
                    }
                }
            }
        }

        private static void CheckParent(TreeNode node)
        {
            if (node.Parent == null)
            {
                return;
            }
            else
            {
                // The parent becomes checked only if every child, including node, is checked. For
                // example, children checked, checked and unchecked give false.
                bool allSiblingsChecked = true;
                foreach (TreeNode parentNode in node.Parent.Nodes)
                {
                    allSiblingsChecked = allSiblingsChecked && parentNode.Checked;
                }
                if (node.Parent.Checked != allSiblingsChecked)
                {
                    node.Parent.Checked = allSiblingsChecked;
                }
                // Climbs to the root, recomputing each ancestor from its own children.
                CheckParent(node.Parent);
            }
        }

        public static bool IsAnyNodeChecked(TreeView treeView)
        {
            return CheckNodesIfCheckedRecursive(treeView.Nodes);
        }

        private static bool CheckNodesIfCheckedRecursive(TreeNodeCollection nodes)
        {
            if (nodes != null)
            {
                if (nodes.Count > 0)
                {
                    foreach (TreeNode node in nodes)
                    {
                        // A checked node returns without searching its subtree, and the first hit
                        // ends the whole search.
                        if ((node.Checked == true) || (CheckNodesIfCheckedRecursive(node.Nodes) == true))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Looks only at descendants, so the node's own checked state is ignored.
        /// </summary>
        public static bool IsAnySubnodeChecked(TreeNode node)
        {
            return CheckNodesIfCheckedRecursive(node.Nodes);
        }
        #endregion
    }
}
