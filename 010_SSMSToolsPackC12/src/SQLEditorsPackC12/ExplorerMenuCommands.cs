/*
 * Registers two button commands whose click handlers, gated by the Enabled and EnableFindInOE
 * settings, pass a SchemaObjectName to LocateInExplorer, which turns the integer status from h
 * into a message box and a bool. AddFindCommand and AddContextFindCommand build the buttons
 * through IntegrationHost and wire FindFromEditor or FindFromContext as handlers.
 * OnExplorerNodeExpanded and SynchronizeExplorerNode work on the ObjectExplorer tree itself.
 * SchemaNameCollector is a ScriptDom visitor that keeps one SchemaObjectName taken from the
 * fragments it accepts. Every method runs inside the same PostSharp OnEntry/OnException/OnExit
 * wrapper, where the aspect's FlowBehavior decides whether an exception is swallowed, replaced or
 * rethrown.
 */
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.EdPlus;
using System;
using System.Windows.Forms;

internal sealed partial class ExplorerMenuCommands
{
    /// <summary>
    /// Kept on the instance so the same delegate object can be handed to IntegrationHost.t.e when a
    /// matching node expands in OnExplorerNodeExpanded.
    /// </summary>
    private Delegate treeExpandHandler;

    /// <summary>
    /// Builds a text-style button whose key binding comes from the FindInOEShortCut setting, wires
    /// FindFromEditor as its click handler, then places it among the controls of
    /// IntegrationHost.z.j.
    /// </summary>
    private void AddFindCommand()
    {
        Arguments empty = Arguments.Empty;
        MethodExecutionArgs arg = new MethodExecutionArgs(null, empty);
        // OnEntry runs before the body and the finally block pairs it with OnExit, including after
        // the early return inside the catch.
        SpareTracingOne.ReservedTrace2.OnEntry(arg);
        try
        {
            // Trim makes a setting of only spaces count as no shortcut; for example "  " becomes
            // "" and skips the prefix below, so the command gets an empty binding string.
            string str = C12EdPlusSettings.a().FindInOEShortCut.Trim();
            if (str != "")
            {
                // The prefix from IntegrationHost.aa.d is added only when a shortcut exists, so an
                // empty setting never yields a binding made of the prefix alone.
                str = IntegrationHost.aa.d + str;
            }
            // The same string-table entry goes in as both the third and fourth arguments; 0 and
            // the text style are passed through as given.
            Match2 command = IntegrationHost.z.m.d(vsCommandControlType.vsCommandControlTypeButton, StringTable.fi(0x12A83), StringTable.fi(0x12A98), StringTable.fi(0x12A98), 0, str, vsCommandStyle.vsCommandStyleText);
            command.a(new Match2.ClickHandler(this.FindFromEditor));
            // The position is computed from the collection size at the moment of the call, Count +
            // 1, so it always lies one past the controls already present.
            command.d(IntegrationHost.z.j, IntegrationHost.z.j.Controls.Count + 1, false);
        }
        catch (Exception exception)
        {
            arg.Exception = exception;
            SpareTracingOne.ReservedTrace2.OnException(arg);
            // OnException sets FlowBehavior: Continue and Return clear the exception and leave
            // this void method quietly, ThrowException throws whatever exception the aspect left
            // in arg, which may differ from the caught one, and any other value rethrows the
            // original with its stack intact.
            switch (arg.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace2.OnExit(arg);
        }
    }

    /// <summary>
    /// Same pattern as AddFindCommand, but the command gets an empty binding string and
    /// FindFromContext as handler, and is passed to c with IntegrationHost.z.m.g instead of being
    /// inserted at a computed position.
    /// </summary>
    private void AddContextFindCommand()
    {
        Arguments empty = Arguments.Empty;
        MethodExecutionArgs arg = new MethodExecutionArgs(null, empty);
        SpareTracingOne.ReservedTrace3.OnEntry(arg);
        try
        {
            Match2 command = IntegrationHost.z.m.d(vsCommandControlType.vsCommandControlTypeButton, StringTable.fi(0x12AB0), StringTable.fi(0x12A5E), StringTable.fi(0x12A76), 0, "", vsCommandStyle.vsCommandStyleText);
            command.a(new Match2.ClickHandler(this.FindFromContext));
            command.c(IntegrationHost.z.m.g);
        }
        catch (Exception exception)
        {
            arg.Exception = exception;
            SpareTracingOne.ReservedTrace3.OnException(arg);
            switch (arg.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace3.OnExit(arg);
        }
    }

    /// <summary>
    /// Returns false without further work when either setting is off; otherwise the result of
    /// this.f() goes straight to LocateInExplorer and its bool becomes the result.
    /// </summary>
    private bool FindFromEditor()
    {
        Arguments empty = Arguments.Empty;
        MethodExecutionArgs arg = new MethodExecutionArgs(null, empty);
        SpareTracingOne.ReservedTrace4.OnEntry(arg);
        bool flag = false;
        try
        {
            // Both flags must be true: with Enabled true but EnableFindInOE false the handler
            // still returns false. Settings are read through C12EdPlusSettings.a() on each call,
            // so a change applies on the next click.
            if (!C12EdPlusSettings.a().Enabled || !C12EdPlusSettings.a().EnableFindInOE)
            {
                flag = false;
            }
            else
            {
                flag = this.LocateInExplorer(this.f());
            }
        }
        catch (Exception exception)
        {
            arg.Exception = exception;
            SpareTracingOne.ReservedTrace4.OnException(arg);
            // For a bool method, Continue clears the exception and returns the initial false,
            // while Return uses the aspect's ReturnValue cast to bool as the result.
            switch (arg.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    arg.Exception = null;
                    break;
                case FlowBehavior.Return:
                    arg.Exception = null;
                    flag = (bool) arg.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw arg.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace4.OnExit(arg);
        }
        return flag;
    }

    /// <summary>
    /// Mirrors FindFromEditor step for step; the only difference is that the name passed to
    /// LocateInExplorer comes from this.g().
    /// </summary>
    private bool FindFromContext()
    {
        Arguments empty = Arguments.Empty;
        MethodExecutionArgs arg = new MethodExecutionArgs(null, empty);
        SpareTracingOne.ReservedTrace5.OnEntry(arg);
        bool flag = false;
        try
        {
            if (!C12EdPlusSettings.a().Enabled || !C12EdPlusSettings.a().EnableFindInOE)
            {
                flag = false;
            }
            else
            {
                flag = this.LocateInExplorer(this.g());
            }
        }
        catch (Exception exception)
        {
            arg.Exception = exception;
            SpareTracingOne.ReservedTrace5.OnException(arg);
            switch (arg.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    arg.Exception = null;
                    break;
                case FlowBehavior.Return:
                    arg.Exception = null;
                    flag = (bool) arg.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw arg.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace5.OnExit(arg);
        }
        return flag;
    }

    /// <summary>
    /// Maps the integer status that this.h returns for the given name to user feedback and a bool.
    /// </summary>
    private bool LocateInExplorer(SchemaObjectName schemaObjectName)
    {
        Arguments<SchemaObjectName> arg = new Arguments<SchemaObjectName>();
        arg.Arg0 = schemaObjectName;
        MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
        SpareTracingOne.ReservedTrace6.OnEntry(args2);
        bool flag = false;
        try
        {
            int num = this.h(schemaObjectName);
            // Worked cases: 2 shows a six-line error box and 3 a two-line one, both with the same
            // caption and hand icon, and both return false; 4 returns false with no message; any
            // other value, such as 0, 1 or 5, counts as success and returns true.
            if (num == 2)
            {
                MessageBox.Show(StringTable.fi(0x12A27) + Environment.NewLine + StringTable.fi(0x12BC9) + Environment.NewLine + StringTable.fi(0x12BF9) + Environment.NewLine + StringTable.fi(0x12B98) + Environment.NewLine + StringTable.fi(0x12B4C) + Environment.NewLine + StringTable.fi(0x12B03), StringTable.fi(0x124C9), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
            }
            else if (num == 3)
            {
                MessageBox.Show(StringTable.fi(0x124F1) + Environment.NewLine + StringTable.fi(0x124AE), StringTable.fi(0x124C9), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                flag = false;
            }
            else if (num == 4)
            {
                // Status 4 is the silent failure path, so the caller sees false without any
                // dialog.
                flag = false;
            }
            else
            {
                flag = true;
            }
        }
        catch (Exception exception)
        {
            args2.Exception = exception;
            SpareTracingOne.ReservedTrace6.OnException(args2);
            switch (args2.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args2.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args2.Exception = null;
                    flag = (bool) args2.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args2.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace6.OnExit(args2);
        }
        return flag;
    }

    /// <summary>
    /// Acts only when the expanded node's path equals its root's path plus a fixed suffix from the
    /// string table; every other expansion passes through untouched.
    /// </summary>
    private void OnExplorerNodeExpanded(object sender, TreeViewEventArgs eventArgs)
    {
        HierarchyTreeNode node;
        Arguments<object, TreeViewEventArgs> arg = new Arguments<object, TreeViewEventArgs>();
        arg.Arg0 = sender;
        arg.Arg1 = eventArgs;
        MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
        SpareTracingOne.ReservedTrace12.OnEntry(args2);
        try
        {
            node = eventArgs.Node as HierarchyTreeNode;
            // Both sides are lowered before comparing, so the match ignores case; only that exact
            // child path matches, not deeper nodes below it.
            if (node.FullPath.ToLower() == (node.Root.FullPath + StringTable.fi(0x1243B)).ToLower())
            {
                // Order matters: after the stored delegate goes to IntegrationHost.t.e, l is
                // subscribed to EndAsynchronousUpdate before EnumerateChildren starts, so an
                // update that finishes during enumeration still reaches l.
                IntegrationHost.t.e(this.treeExpandHandler);
                node.Hierarchy.EndAsynchronousUpdate += new EventHandler(this.l);
                node.EnumerateChildren();
            }
        }
        catch (Exception exception)
        {
            args2.Exception = exception;
            SpareTracingOne.ReservedTrace12.OnException(args2);
            switch (args2.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args2.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args2.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace12.OnExit(args2);
        }
    }

    /// <summary>
    /// Asks C12Link.c for the node at the given path and, when one comes back, calls
    /// SynchronizeTree with it; returns true only in that case.
    /// </summary>
    private bool SynchronizeExplorerNode(string path)
    {
        INodeInformation information;
        Arguments<string> arg = new Arguments<string>();
        arg.Arg0 = path;
        MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
        SpareTracingOne.ReservedTrace14.OnEntry(args2);
        bool flag = false;
        try
        {
            information = C12Link.c.FindNode(path);
            // A null result means no node matched the path, so the tree is left alone and false is
            // returned.
            if (information != null)
            {
                C12Link.c.SynchronizeTree(information);
                flag = true;
            }
            else
            {
                flag = false;
            }
        }
        catch (Exception exception)
        {
            args2.Exception = exception;
            SpareTracingOne.ReservedTrace14.OnException(args2);
            switch (args2.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args2.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args2.Exception = null;
                    flag = (bool) args2.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args2.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SpareTracingOne.ReservedTrace14.OnExit(args2);
        }
        return flag;
    }

    /// <summary>
    /// The runtime runs this once before the type is first used, so SpareTracingOne.Empty() is
    /// called ahead of any traced method here.
    /// </summary>
    [DebuggerAspectGeneratedCode]
    static ExplorerMenuCommands()
    {
        SpareTracingOne.Empty();
    }

    /// <summary>
    /// Records a SchemaObjectName for fragments accepted by the inherited StartsWithinAnchor check;
    /// each accepted visit overwrites the stored value, so after a walk the field holds the name
    /// from the last accepted fragment in visit order.
    /// </summary>
    private class SchemaNameCollector : FragmentVisitorBase
    {
        /// <summary>
        /// Null until a visit sets it, so GetSchemaObjectName returns null when no fragment was
        /// accepted.
        /// </summary>
        private SchemaObjectName schemaObjectName;

        /// <summary>
        /// Returns the stored name as is, null included; when an exception is swallowed with
        /// Return, the aspect's ReturnValue is used instead.
        /// </summary>
        public SchemaObjectName GetSchemaObjectName()
        {
            Arguments empty = Arguments.Empty;
            MethodExecutionArgs arg = new MethodExecutionArgs(null, empty);
            SchemaObjectName result = null;
            SpareTracingTwo.ReservedTrace1.OnEntry(arg);
            try
            {
                result = this.schemaObjectName;
            }
            catch (Exception exception)
            {
                arg.Exception = exception;
                SpareTracingTwo.ReservedTrace1.OnException(arg);
                switch (arg.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                        arg.Exception = null;
                        break;
                    case FlowBehavior.Return:
                        arg.Exception = null;
                        result = (SchemaObjectName) arg.ReturnValue;
                        break;
                    case FlowBehavior.ThrowException:
                        throw arg.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace1.OnExit(arg);
            }
            return result;
        }

        /// <summary>
        /// The single writer of the field; each Visit override routes its result through here.
        /// </summary>
        private void SetSchemaObjectName(SchemaObjectName value)
        {
            Arguments<SchemaObjectName> arg = new Arguments<SchemaObjectName>();
            arg.Arg0 = value;
            MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
            SpareTracingTwo.ReservedTrace2.OnEntry(args2);
            try
            {
                this.schemaObjectName = value;
            }
            catch (Exception exception)
            {
                args2.Exception = exception;
                SpareTracingTwo.ReservedTrace2.OnException(args2);
                switch (args2.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        args2.Exception = null;
                        return;
                    case FlowBehavior.ThrowException:
                        throw args2.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace2.OnExit(args2);
            }
        }

        /// <summary>
        /// Line and character are passed unchanged to the base constructor; the body adds nothing
        /// beyond the tracing wrapper.
        /// </summary>
        public SchemaNameCollector(int oneBasedLine, int oneBasedCharFromStartOfLine) : base(oneBasedLine, oneBasedCharFromStartOfLine)
        {
            Arguments<int, int> arg = new Arguments<int, int>();
            arg.Arg0 = oneBasedLine;
            arg.Arg1 = oneBasedCharFromStartOfLine;
            MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
            SpareTracingTwo.ReservedTrace3.OnEntry(args2);
            try
            {
            }
            catch (Exception exception)
            {
                args2.Exception = exception;
                SpareTracingTwo.ReservedTrace3.OnException(args2);
                switch (args2.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        args2.Exception = null;
                        return;
                    case FlowBehavior.ThrowException:
                        throw args2.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace3.OnExit(args2);
            }
        }

        public override void Visit(ColumnReferenceExpression node)
        {
            SchemaObjectName name;
            Arguments<ColumnReferenceExpression> arg = new Arguments<ColumnReferenceExpression>();
            arg.Arg0 = node;
            MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
            SpareTracingTwo.ReservedTrace4.OnEntry(args2);
            try
            {
                // A fragment outside the anchor returns early without descending into its
                // children; the finally block still calls OnExit.
                if (!this.StartsWithinAnchor(node))
                {
                    return;
                }
                // A column reference without a multi-part identifier sets nothing but is still
                // descended into.
                if (node.MultiPartIdentifier != null)
                {
                    name = new SchemaObjectName();
                    // Every part is copied, the column part included: a reference written a.b.c
                    // yields a name with the three identifiers a, b, c.
                    foreach (Identifier identifier in node.MultiPartIdentifier.Identifiers)
                    {
                        name.Identifiers.Add(identifier);
                    }
                    this.SetSchemaObjectName(name);
                }
                base.Visit(node);
            }
            catch (Exception exception)
            {
                args2.Exception = exception;
                SpareTracingTwo.ReservedTrace4.OnException(args2);
                switch (args2.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        args2.Exception = null;
                        return;
                    case FlowBehavior.ThrowException:
                        throw args2.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace4.OnExit(args2);
            }
        }

        /// <summary>
        /// Builds a name from the call target's parts followed by the function name.
        /// </summary>
        public override void Visit(FunctionCall node)
        {
            SchemaObjectName name;
            MultiPartIdentifier identifier;
            Arguments<FunctionCall> arg = new Arguments<FunctionCall>();
            arg.Arg0 = node;
            MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
            SpareTracingTwo.ReservedTrace5.OnEntry(args2);
            try
            {
                if (!this.StartsWithinAnchor(node))
                {
                    return;
                }
                name = new SchemaObjectName();
                // Other call-target kinds add nothing, so only the function name is recorded;
                // dbo.f(x) gives [dbo, f] and f(x) with no target gives [f].
                if (node.CallTarget is MultiPartIdentifierCallTarget)
                {
                    identifier = (node.CallTarget as MultiPartIdentifierCallTarget).MultiPartIdentifier;
                    if (identifier != null)
                    {
                        foreach (Identifier part in identifier.Identifiers)
                        {
                            name.Identifiers.Add(part);
                        }
                    }
                }
                // Always appended last, so the function name is the final identifier whether or
                // not a target was present.
                name.Identifiers.Add(node.FunctionName);
                this.SetSchemaObjectName(name);
                // Descending after storing lets an accepted child fragment, such as an argument,
                // overwrite this name.
                base.Visit(node);
            }
            catch (Exception exception)
            {
                args2.Exception = exception;
                SpareTracingTwo.ReservedTrace5.OnException(args2);
                switch (args2.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        args2.Exception = null;
                        return;
                    case FlowBehavior.ThrowException:
                        throw args2.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace5.OnExit(args2);
            }
        }

        /// <summary>
        /// Stores the visited node itself rather than a copy, and descends into children only when
        /// the node was accepted.
        /// </summary>
        public override void Visit(SchemaObjectName node)
        {
            Arguments<SchemaObjectName> arg = new Arguments<SchemaObjectName>();
            arg.Arg0 = node;
            MethodExecutionArgs args2 = new MethodExecutionArgs(null, arg);
            SpareTracingTwo.ReservedTrace6.OnEntry(args2);
            try
            {
                if (this.StartsWithinAnchor(node))
                {
                    this.SetSchemaObjectName(node);
                    base.Visit(node);
                }
            }
            catch (Exception exception)
            {
                args2.Exception = exception;
                SpareTracingTwo.ReservedTrace6.OnException(args2);
                switch (args2.FlowBehavior)
                {
                    case FlowBehavior.Continue:
                    case FlowBehavior.Return:
                        args2.Exception = null;
                        return;
                    case FlowBehavior.ThrowException:
                        throw args2.Exception;
                    default:
                        throw;
                }
            }
            finally
            {
                SpareTracingTwo.ReservedTrace6.OnExit(args2);
            }
        }

        /// <summary>
        /// Same once-per-type initialization as the outer class, here calling
        /// SpareTracingTwo.Empty().
        /// </summary>
        [DebuggerAspectGeneratedCode]
        static SchemaNameCollector()
        {
            SpareTracingTwo.Empty();
        }
    }
}
