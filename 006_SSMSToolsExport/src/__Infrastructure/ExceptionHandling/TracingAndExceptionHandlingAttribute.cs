/*
 * A PostSharp method-boundary aspect that traces the entry and exit of each woven method with a
 * shared call depth, and turns exceptions into logged error dialogs. The type-qualified method
 * name is fixed during weaving and joined with the module at run time. Entry and exit are traced
 * only while TraceLogger is enabled. Exceptions are handled even when tracing is off, unless
 * eleven or more forms are open: they are logged, shown in an ErrorReportForm and swallowed with
 * FlowBehavior.Continue.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PostSharp.Aspects;

namespace SSMSToolsPackB.Diagnostics {
  // ReSharper disable PossibleInappropriateFieldAttributeUsage

  [Serializable]
  public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect {
    #region _indentNumber

    /// <summary>
    /// Call depth shared by every aspect instance. It goes up on entry and down on exit and is
    /// clamped at zero.
    /// </summary>
    private static Int32 _indentNumber;

    #endregion

    /// <summary>
    /// Set while weaving and kept by serialization, unlike the two NonSerialized fields that are
    /// rebuilt at run time.
    /// </summary>
    private String _compileTimeMethodName;

    [NonSerialized]
    private String _methodName;

    [NonSerialized]
    private String _arguments;

    public override void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo) {
      _compileTimeMethodName = method.DeclaringType.Name + @"." + method.Name;
    }

    public override void RuntimeInitialize(MethodBase method) {
      _methodName = method.Module + @", Method: " + _compileTimeMethodName;
    }

    public sealed override void OnEntry(MethodExecutionArgs args) {
      if (!TraceLogger.IsEnabled) {
        return;
      }
      // This is an instance field, so OnExit and OnException report the arguments from this
      // instance's latest entry.
      _arguments = AppHelpers.DescribeObjects(args.Arguments.ToArray());
      if (_indentNumber < 0) {
        _indentNumber = 0;
      }
      // At depth 2 the source text reads "2: Calling [++" followed by the method name.
      TraceLogger.LogInformation(_indentNumber + @": Calling [" + new String('+', _indentNumber) + _methodName, _arguments);
      _indentNumber += 1;
    }

    public sealed override void OnExit(MethodExecutionArgs args) {
      if (!TraceLogger.IsEnabled) {
        return;
      }
      _indentNumber -= 1;
      if (_indentNumber < 0) {
        _indentNumber = 0;
      }
      TraceLogger.LogWarning(_indentNumber + @": Exited [" + new String('+', _indentNumber) + _methodName, _arguments);
    }

    public sealed override void OnException(MethodExecutionArgs args) {
      // Returning without setting FlowBehavior leaves the exception to its default handling.
      if (Application.OpenForms.Count >= 11) {
        return;
      }
      // Database errors and I/O errors other than FileNotFoundException are swallowed and logged.
      // A dialog opens only if no ErrorReportForm is already open.
      if (args.Exception is DbException
          || (args.Exception is IOException && !(args.Exception is FileNotFoundException))) {
        args.FlowBehavior = FlowBehavior.Continue;
        TraceLogger.LogException(_methodName, @"SQL: " + _arguments, args.Exception);
        foreach (Form form in Application.OpenForms) {
          if (form is ErrorReportForm) {
            return;
          }
        }
        using (var reportForm = new ErrorReportForm(args.Exception, true)) { reportForm.ShowDialog(); }
        return;
      }
      if (args.Exception is OutOfMemoryException) {
        GC.Collect();
      }
      // The innermost woven method records its name first, and the next one out adds the second
      // key.
      if (args.Exception.Data.Contains(@"Failing Method Name")) {
        args.Exception.Data.Add(@"Failing Method Name 2", _methodName);
      } else {
        args.Exception.Data.Add(@"Failing Method Name", _methodName);
      }
      args.FlowBehavior = FlowBehavior.Continue;
      TraceLogger.LogException(_methodName, @"SQL: " + _arguments, args.Exception);
      using (var reportForm = new ErrorReportForm(args.Exception)) { reportForm.ShowDialog(); }
    }
  }

  // ReSharper restore PossibleInappropriateFieldAttributeUsage
}
