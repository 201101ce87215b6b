/*
 * Finds a database object in the Object Explorer tree and selects it, but only when the feature
 * settings read from EdPlusSettings allow it. Two entry points take the object name from different
 * sources, and ExecuteObjectSearch turns the numeric result of SelectObjectInExplorer into a
 * message or a boolean. The URN helpers climb a URN to its topmost entry and probe a tree node's
 * filter storage by reflection. A tree-build handler waits for the root's Folders node before
 * subscribing to hierarchy update completion. SchemaNameVisitor walks a T-SQL fragment and keeps
 * the object name found within a line and column span.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class ObjectExplorerFind
{
    /// <summary>
    /// Delegate passed to EventHub.EventRegistry.e once the Folders node under the root has been
    /// built.
    /// </summary>
    private Delegate treeUpdateSubscription;

    #region [r] bool DetectObjectExplorer_SelectedNodes()

    /// <summary>
    /// Returns false without searching when either the general setting or the
    /// find-in-Object-Explorer setting is off; otherwise returns the ExecuteObjectSearch result for
    /// the name from GetObjectFromType.
    /// </summary>
    private bool DetectObjectExplorer_SelectedNodes()
    {
        if (EdPlusSettings.a().Enabled == false || EdPlusSettings.a().EnableFindInOE == false)
        {
            return false;
        }

        return this.ExecuteObjectSearch(this.GetObjectFromType());
    }

    #endregion

    #region [r] bool DetectObjectExplorer_KeyNode()

    /// <summary>
    /// Same settings gate as DetectObjectExplorer_SelectedNodes, but the name comes from
    /// GetObjectFromContainer.
    /// </summary>
    private bool DetectObjectExplorer_KeyNode()
    {
        if (EdPlusSettings.a().Enabled == false || EdPlusSettings.a().EnableFindInOE == false)
        {
            return false;
        }

        return this.ExecuteObjectSearch(this.GetObjectFromContainer());
    }

    #endregion

    #region [r] bool ExecuteObjectSearch(SchemaObjectName obj)

    /// <summary>
    /// Codes 2 and 3 show an information box and return false, 4 returns false silently, and any
    /// other value returns true.
    /// </summary>
    private bool ExecuteObjectSearch(SchemaObjectName obj)
    {
        int selectObject = this.SelectObjectInExplorer(obj);

        if (selectObject == 2)
        {
            MessageBox.Show("SSMSBoost Enhanced Find in Object Explorer." + Environment.NewLine + Environment.NewLine + "You should expand Object Explorer to enable Enhanced Find in Object Explorer feature." + Environment.NewLine + Environment.NewLine + "Click OK to expand Object Explorer for the node you right-clicked.", "SSMSBoost", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        if (selectObject == 3)
        {
            MessageBox.Show("SSMSBoost could not select object because Object Explorer does not contain it root node." + Environment.NewLine + "Enhanced Find in Object Explorer will not work until Object Explorer is expanded and synchronized with object database.", "SSMSBoost", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        if (selectObject == 4)
        {
            return false;
        }

        return true;
    }

    #endregion

    #region [r] string FindParentURNRecursive(string urn)

    private string FindParentURNRecursive(string urn)
    {
        string result;

        var parent = ((Urn)new GroupEntry(urn)).Parent;

        if (parent != null)
        {
            result = this.FindParentURNRecursive(parent.Value);
        }
        else
        {
            result = urn;
        }

        return result;
    }

    #endregion

    #region [r] bool FindObjExpNodeUsingURN(string urn)

    /// <summary>
    /// Returns true only if every step succeeds: the root node is found, it provides
    /// IFilterStorage, its non-public m_nodeHashTable field exists and holds a Hashtable, and some
    /// key matches; any failed step leaves false.
    /// </summary>
    private bool FindObjExpNodeUsingURN(string urn)
    {
        bool result = false;

        var entry = new GroupEntry(urn);
        // The empty-string concatenation leaves the name unchanged; the result is both the tree
        // path looked up and the key prefix tested below.
        var root = string.Concat("", ((Urn)entry).GetNameForType(""), "");

        var filterStorage =
            (Explorer.TreeNavigator.FindNode(root) as IServiceProvider)?.GetService(typeof(IFilterStorage))
                as IFilterStorage;

        if (filterStorage != null)
        {
            // The field is non-public, so it is read by reflection with instance and non-public
            // flags; GetField returns null when it is absent.
            var tableField =
                filterStorage.GetType().GetField("m_nodeHashTable",
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.NonPublic);

            if (tableField != null)
            {
                var objTable = tableField.GetValue(filterStorage) as Hashtable;

                if (objTable != null)
                {
                    // Non-string keys are skipped by OfType; a key must both start with the root
                    // text and contain the URN's type.
                    result = objTable.Keys.OfType<string>().Any(key => key.StartsWith(root) && key.Contains(((Urn)entry).Type));
                }
            }
        }

        return result;
    }

    #endregion

    #region [r] void OT_AsynchronousUpdateBuilt(object sender, TreeViewEventArgs e)

    private void OT_AsynchronousUpdateBuilt(object sender, TreeViewEventArgs e)
    {
        HierarchyTreeNode objExplorerNode =
               e.Node as HierarchyTreeNode;

        // Both sides are lowered, so the match is case-insensitive and hits only the Folders child
        // directly under the root.
        if (objExplorerNode.FullPath.ToLower() ==
                (objExplorerNode.Root.FullPath + "\\Folders").ToLower())
        {
            EventHub.EventRegistry.e(this.treeUpdateSubscription);

            // The handler is attached before EnumerateChildren so the completion of the
            // enumeration it starts reaches it.
            objExplorerNode.Hierarchy.EndAsynchronousUpdate +=
                this.ObjectExplorerHierarchy_EndAsynchronousUpdate;

            objExplorerNode.EnumerateChildren();
        }
    }

    #endregion

    #region [r] bool SelectObjectIfExists(string path)

    private bool SelectObjectIfExists(string path)
    {
        bool result = false;

        // A null result means the path is not in the tree, so nothing is synchronized and false is
        // returned.
        var node = Explorer.TreeNavigator.FindNode(path);

        if (node != null)
        {
            Explorer.TreeNavigator.SynchronizeTree(node);
            result = true;
        }
        else
        {
            result = false;
        }

        return result;
    }

    #endregion

    #region Nested type: SchemaNameVisitor

    /// <summary>
    /// Each override acts only when IsWithinSpan accepts the node, and each write replaces the
    /// previous one, so the last accepted write wins.
    /// </summary>
    private class SchemaNameVisitor : SpanVisitor
    {
        #region Fields

        private SchemaObjectName Output;

        #endregion

        #region Constructors

        public SchemaNameVisitor(int columnToMatch, int lineToMatch)
            : base(columnToMatch, lineToMatch)
        {
        }

        #endregion

        #region Methods

        #region [r] SchemaObjectName GetSchemaName()

        /// <summary>
        /// Returns null when no visited node fell within the span.
        /// </summary>
        public SchemaObjectName GetSchemaName()
        {
            return this.Output;
        }

        #endregion

        #region [r] void SetSchemaObjectName(SchemaObjectName schemaObjectName)

        private void SetSchemaObjectName(SchemaObjectName schemaObjectName)
        {
            this.Output = schemaObjectName;
        }

        #endregion

        #region [r] void Visit(ColumnReferenceExpression node)

        public override void Visit(ColumnReferenceExpression node)
        {
            if (this.IsWithinSpan(node))
            {
                // A reference without a multi-part identifier leaves the stored name unchanged but
                // is still descended into.
                if (node.MultiPartIdentifier != null)
                {
                    var so = new SchemaObjectName();

                    foreach (var id in node.MultiPartIdentifier.Identifiers)
                    {
                        so.Identifiers.Add(id);
                    }

                    this.SetSchemaObjectName(so);
                }

                base.Visit(node);
            }
        }

        #endregion

        #region [r] void Visit(FunctionCall node)

        public override void Visit(FunctionCall node)
        {
            if (this.IsWithinSpan(node))
            {
                var tmp = new SchemaObjectName();

                if (node.CallTarget is MultiPartIdentifierCallTarget)
                {
                    MultiPartIdentifier tmpidentifier =
                        (node.CallTarget as MultiPartIdentifierCallTarget).MultiPartIdentifier;

                    if (tmpidentifier != null)
                    {
                        foreach (Identifier id in tmpidentifier.Identifiers)
                        {
                            tmp.Identifiers.Add(id);
                        }
                    }
                }

                // Call-target parts come first, so dbo.fn(...) yields dbo and fn, while a plain
                // fn(...) yields just fn.
                tmp.Identifiers.Add(node.FunctionName);

                base.Visit(node);

                // Stored after base.Visit, so the function's name overrides names set by nested
                // nodes, unlike the other overrides, which store first and let children overwrite.
                this.SetSchemaObjectName(tmp);
            }
        }

        #endregion

        #region [r] void Visit(SchemaObjectName node)

        public override void Visit(SchemaObjectName node)
        {
            if (this.IsWithinSpan(node))
            {
                // The parsed node itself is stored, not a copy of its identifiers.
                this.SetSchemaObjectName(node);
                base.Visit(node);
            }
        }

        #endregion

        #endregion
    }

    #endregion
}
