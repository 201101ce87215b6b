/*
 * Keeps a list of NodeGroup items together with a label, an identifier and an enabled flag, and
 * converts the whole set to and from an XML string. Parse reads three attributes from the root
 * element and its matching child elements, then builds the object through the constructor and
 * AddItem; ToXml writes the same shape back and hands each item to NodeGroup.ToXml. Every method
 * body is wrapped by a PostSharp aspect taken from TracingAspectHolder. OnEntry runs first,
 * OnException runs if the body throws, and OnExit runs in a finally block. The aspect's
 * FlowBehavior decides whether an exception is swallowed or thrown again, and each method uses its
 * own aspect instance.
 */
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Xml.Linq;

/// <summary>
/// Label and identifier can only be set from the constructor, because their setters are private;
/// the enabled flag and the item list can change later.
/// </summary>
internal sealed class FolderCollection
{
    #region Fields

    /// <summary>
    /// Shared instance built by the static constructor. It stays null if construction throws and
    /// the aspect chooses Continue or Return.
    /// </summary>
    public static readonly FolderCollection Default;

    /// <summary>
    /// Insertion order is kept, and FindItem, FindItemByName and ToXml all depend on it: the first
    /// match wins, and items are written in this order.
    /// </summary>
    private List<NodeGroup> _items;
    private string _label;
    private bool _enabled;
    private string _identifier;

    #endregion

    #region Constructors

    /// <summary>
    /// Builds Default inside the same OnEntry/OnException/OnExit frame as every other member, using
    /// PendingAspect15.
    /// </summary>
    static FolderCollection()
    {
        // Called before this constructor first uses an aspect from the holder.
        TracingAspectHolder.Warmup();
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect15.OnEntry(args);
        try
        {
            // Empty label and identifier; the flag is true for any nonzero value from
            // TableAccessor.IntAt(0), so 0 gives false and 1 or -1 gives true.
            Default = new FolderCollection("", "", TableAccessor.IntAt(0) != 0);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect15.OnException(args);
            // Continue and Return both swallow the exception and leave Default unassigned.
            // ThrowException throws whatever exception the aspect left in args, which may differ
            // from ex. Every other value rethrows the original exception with its stack trace
            // intact.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect15.OnExit(args);
        }
    }

    /// <summary>
    /// The three arguments are packed into Arguments so the aspect can see them in OnEntry,
    /// OnException and OnExit.
    /// </summary>
    public FolderCollection(string label, string identifier, bool enabled)
    {
        Arguments<string, string, bool> arguments = new Arguments<string, string, bool>();
        arguments.Arg0 = label;
        arguments.Arg1 = identifier;
        arguments.Arg2 = enabled;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect.OnEntry(args);
        try
        {
            // Each field is set through its setter, so each assignment goes through that setter's
            // own aspect as well.
            SetLabel(label);
            // The list is created here and nowhere else, so every item method assumes it is
            // non-null once construction succeeds.
            _items = new List<NodeGroup>();
            SetEnabled(enabled);
            SetIdentifier(identifier);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect.OnExit(args);
        }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Same wrapping as the other getters: the field's value is returned unless the aspect steps in
    /// on an exception.
    /// </summary>
    public string GetLabel()
    {
        string result = default(string);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect2.OnEntry(args);
        try
        {
            result = _label;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect2.OnException(args);
            // For value-returning members, Continue keeps whatever result held when the exception
            // was thrown (here the default, null), while Return replaces it with the aspect's
            // ReturnValue.
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (string)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect2.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Private, so the label is fixed once the constructor has run.
    /// </summary>
    private void SetLabel(string value)
    {
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect3.OnEntry(args);
        try
        {
            _label = value;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect3.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect3.OnExit(args);
        }
    }

    /// <summary>
    /// Returns the flag that ToXml writes and that Parse later reads back with bool.Parse.
    /// </summary>
    public bool IsEnabled()
    {
        bool result = default(bool);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect4.OnEntry(args);
        try
        {
            result = _enabled;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect4.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    // Unboxes ReturnValue into bool, so the aspect must supply a boolean here.
                    result = (bool)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect4.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Public, unlike the label and identifier setters, so callers can switch a collection on or
    /// off after it is built.
    /// </summary>
    public void SetEnabled(bool value)
    {
        Arguments<bool> arguments = new Arguments<bool>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect5.OnEntry(args);
        try
        {
            _enabled = value;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect5.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect5.OnExit(args);
        }
    }

    /// <summary>
    /// Returns the identifier. Parse rejects a null, empty or whitespace-only identifier, so
    /// collections built by Parse always have a non-blank one.
    /// </summary>
    public string GetIdentifier()
    {
        string result = default(string);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect6.OnEntry(args);
        try
        {
            result = _identifier;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect6.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (string)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect6.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Private, so the identifier is fixed once the constructor has run.
    /// </summary>
    private void SetIdentifier(string value)
    {
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect7.OnEntry(args);
        try
        {
            _identifier = value;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect7.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect7.OnExit(args);
        }
    }

    #endregion

    #region Items

    /// <summary>
    /// Null is ignored without error, which lets Parse pass on whatever NodeGroup.FromXml returns.
    /// Nothing checks for duplicates, so the same group can be added twice and will then be written
    /// twice by ToXml.
    /// </summary>
    public void AddItem(NodeGroup group)
    {
        Arguments<NodeGroup> arguments = new Arguments<NodeGroup>();
        arguments.Arg0 = group;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect8.OnEntry(args);
        try
        {
            if (group != null)
            {
                _items.Add(group);
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect8.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect8.OnExit(args);
        }
    }

    /// <summary>
    /// Scans the groups in insertion order and returns the first one whose Contains reports the
    /// item. It returns null when no group matches or the list is empty.
    /// </summary>
    public NodeGroup FindItem(INavigableItem item)
    {
        NodeGroup result = default(NodeGroup);
        Arguments<INavigableItem> arguments = new Arguments<INavigableItem>();
        arguments.Arg0 = item;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect9.OnEntry(args);
        try
        {
            // Starts at null so a scan that finds nothing returns null.
            result = null;
            foreach (NodeGroup group in _items)
            {
                if (group.Contains(item))
                {
                    result = group;
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect9.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (NodeGroup)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect9.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Returns the first group whose GetKey() equals name under ==, or null when none does. With
    /// two groups A and B both keyed "x", A is returned because it was added first.
    /// </summary>
    public NodeGroup FindItemByName(string name)
    {
        NodeGroup result = default(NodeGroup);
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = name;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect10.OnEntry(args);
        try
        {
            result = _items.Where(group => group.GetKey() == name).FirstOrDefault();
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect10.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (NodeGroup)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect10.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Returns the live internal list, not a copy. Adding or removing through it changes this
    /// collection directly, skips the null check in AddItem, and shows up in the next ToXml.
    /// </summary>
    public IList<NodeGroup> GetItems()
    {
        IList<NodeGroup> result = default(IList<NodeGroup>);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect11.OnEntry(args);
        try
        {
            result = _items;
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect11.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (IList<NodeGroup>)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect11.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// List.Remove drops only the first equal entry and does nothing if the group is absent. A
    /// group added twice therefore needs two calls to remove.
    /// </summary>
    public void RemoveItem(NodeGroup group)
    {
        Arguments<NodeGroup> arguments = new Arguments<NodeGroup>();
        arguments.Arg0 = group;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect12.OnEntry(args);
        try
        {
            if (group != null)
            {
                _items.Remove(group);
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect12.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect12.OnExit(args);
        }
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Builds the opening markup from a format string and the escaped attributes, adds each group's
    /// XML in list order, then adds the closing markup. With no items, the result is just the
    /// opening and closing parts.
    /// </summary>
    public string ToXml()
    {
        string result = default(string);
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        TracingAspectHolder.PendingAspect13.OnEntry(args);
        try
        {
            // SecurityElement.Escape turns characters such as < and & into entities, so a label
            // "A&B" is written as "A&amp;B"; XDocument.Parse restores it when Parse reads the text
            // back. The flag is formatted as "True" or "False", which bool.Parse accepts.
            string xml = string.Format(StringTable.Get(54240), SecurityElement.Escape(GetLabel()), SecurityElement.Escape(GetIdentifier()), IsEnabled());
            foreach (NodeGroup group in _items)
            {
                // Plain string concatenation, so each appended group copies the text built so far.
                xml += group.ToXml();
            }
            result = xml + StringTable.Get(54270);
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect13.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    result = (string)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect13.OnExit(args);
        }
        return result;
    }

    /// <summary>
    /// Returns null, rather than throwing, when the label or identifier attribute is null, empty or
    /// whitespace. Malformed XML, a missing attribute or a non-boolean flag throw instead, and the
    /// outcome then depends on PendingAspect14's FlowBehavior.
    /// </summary>
    public static FolderCollection Parse(string value)
    {
        FolderCollection result = default(FolderCollection);
        Arguments<string> arguments = new Arguments<string>();
        arguments.Arg0 = value;
        MethodExecutionArgs args = new MethodExecutionArgs(null, arguments);
        TracingAspectHolder.PendingAspect14.OnEntry(args);
        try
        {
            // XDocument.Parse throws an XmlException on malformed text and an
            // ArgumentNullException on null input.
            XDocument xdoc = XDocument.Parse(value);
            // Attribute returns null when the attribute is absent, so reading .Value then throws a
            // NullReferenceException instead of reaching the blank check.
            string label = xdoc.Root.Attribute(StringTable.Get(54021)).Value;
            // The label is checked before the identifier is read, so a blank label returns null
            // even if the identifier attribute is missing.
            if (string.IsNullOrWhiteSpace(label))
            {
                result = null;
            }
            else
            {
                string identifier = xdoc.Root.Attribute(StringTable.Get(54022)).Value;
                if (string.IsNullOrWhiteSpace(identifier))
                {
                    result = null;
                }
                else
                {
                    // bool.Parse accepts "true" or "false" in any letter case, with surrounding
                    // whitespace; anything else, such as "1" or "yes", throws a FormatException.
                    bool enabled = bool.Parse(xdoc.Root.Attribute(StringTable.Get(54024)).Value);
                    // The collection is created only after all three attributes are valid, so
                    // items are never added to a collection that will be discarded.
                    FolderCollection collection = new FolderCollection(label, identifier, enabled);
                    // Elements() returns only direct children of the root. Children whose name
                    // does not match are skipped, and nested descendants are never visited.
                    foreach (XElement element in xdoc.Root.Elements())
                    {
                        if (element.Name == StringTable.Get(54029))
                        {
                            // Each matching element is turned into a group by NodeGroup.FromXml;
                            // AddItem then drops the result if it is null.
                            NodeGroup group = NodeGroup.FromXml(element);
                            collection.AddItem(group);
                        }
                    }
                    result = collection;
                }
            }
        }
        catch (Exception ex)
        {
            args.Exception = ex;
            TracingAspectHolder.PendingAspect14.OnException(args);
            switch (args.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    args.Exception = null;
                    break;
                case FlowBehavior.Return:
                    args.Exception = null;
                    // On the Return path the aspect supplies the result, which may be null or a
                    // substitute collection.
                    result = (FolderCollection)args.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw args.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            TracingAspectHolder.PendingAspect14.OnExit(args);
        }
        return result;
    }

    #endregion
}
