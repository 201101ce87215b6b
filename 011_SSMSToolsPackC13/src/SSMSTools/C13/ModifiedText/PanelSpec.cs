/*
 * Builds a panel description from tilde-separated text and display settings, with each
 * construction reported to StyleBindings.StyleConstructorAspect. The constructor passes its seven
 * arguments to OnEntry, assigns the fields, lets OnException decide whether a failure propagates,
 * and calls OnExit last. The static constructor calls StyleBindings.Reserve before the type is
 * first used.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using PostSharp.Extensibility;

#pragma warning disable 1591, 0169, 1574, 1587

internal sealed class PanelSpec
{
    public string Key;
    public string Tag;
    public bool IsEnabled;
    public DockStyle Dock;
    public Color BackColor;
    public bool IsCollapsed;
    public string RawText;
    public string Title;
    public Color BorderColor;

    public PanelSpec( string text, bool collapsed, bool enabled, int dock, Color backColor, string title, Color borderColor ) : 
   base()
    {
        Arguments<string, bool, bool, int, Color, string, Color> arguments = new Arguments<string, bool, bool, int, Color, string, Color>();
        arguments.Arg0 = text;
        arguments.Arg1 = collapsed;
        arguments.Arg2 = enabled;
        arguments.Arg3 = dock;
        arguments.Arg4 = backColor;
        arguments.Arg5 = title;
        arguments.Arg6 = borderColor;
        MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs((object) null, arguments);
        StyleBindings.StyleConstructorAspect.OnEntry(methodExecutionArgs);
        try
        {
   {
   this.RawText = text;
   
      // A null text throws here, and OnException then sees that exception.
      string[] vs = text.Split('~');
      // Key keeps its case only when collapsed, so "ab~cd" gives Key "ab" when collapsed and "AB"
      // otherwise, while Tag is "CD" either way; with no tilde, Tag is "".
      this.Key = collapsed ? vs[0] : vs[0].ToUpper();
      this.Tag = (vs.Length > 1 ? vs[1] : "").ToUpper();
   
   this.IsEnabled = enabled;
   
   this.IsCollapsed = collapsed;
   
   this.Title = title;
   
   this.BackColor = backColor;
   
   // The cast is unchecked, so an int outside DockStyle's named values is stored as is.
   this.Dock = (DockStyle) dock;
   
   this.BorderColor = borderColor;
    }
        }
            catch ( Exception ex ) {
                methodExecutionArgs.Exception = ex;
                StyleBindings.StyleConstructorAspect.OnException(methodExecutionArgs);
                switch ( methodExecutionArgs.FlowBehavior ) {
                    case FlowBehavior.RethrowException:
                        throw;

                    // Return and Continue both swallow the failure, leaving any unassigned fields
                    // at their defaults.
                    case FlowBehavior.Return:
                        methodExecutionArgs.Exception = null;
                        return;

                    case FlowBehavior.ThrowException:
                        throw methodExecutionArgs.Exception;

                    case FlowBehavior.Continue:
                        methodExecutionArgs.Exception = null;
                        return;

                    default:
                       throw;
                }
            }
        
     finally
        {
            // This runs after success, rethrow and swallowed failures alike.
            StyleBindings.StyleConstructorAspect.OnExit(methodExecutionArgs);
        }
    }
    [DebuggerAspectGeneratedCode]
    static PanelSpec( ) {
        StyleBindings.Reserve();
    }
}
