/*
 * PostSharp method-boundary aspect that, while tracing is enabled, writes an indented entry line
 * and exit line to TraceLog for each woven method. It also turns exceptions from those methods
 * into a logged error and an error report dialog. The method name is built in two stages: the type
 * and method name at build time, which is serialized with the aspect, and the module prefix added
 * at run time. The indent depth is one static counter shared by every woven method; OnEntry raises
 * it and OnExit lowers it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PostSharp.Aspects;

namespace SSMSToolsPackB.Diagnostics
{
    [Serializable]
    public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
    {
        private static int _indentNumber;
        private string _compileTimeMethodName;
        [NonSerialized] private string _fullMethodName;
        [NonSerialized] private string _argumentsString;

        public override void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
        {
            _compileTimeMethodName = method.DeclaringType.Name + "." + method.Name;
        }

        public override void RuntimeInitialize(MethodBase method)
        {
            _fullMethodName = method.Module + "." + _compileTimeMethodName;
        }

        public sealed override void OnEntry(MethodExecutionArgs args)
        {
            if (!TraceLog.IsEnabled)
                return;

            _argumentsString = Formatter.k(args.Arguments.ToArray());
            // The clamp keeps the depth at zero or above. For example, if tracing is switched on
            // while woven methods are already running, OnExit calls outnumber OnEntry calls.
            if (_indentNumber < 0)
                _indentNumber = 0;
            TraceLog.LogInformation(_indentNumber + ":" + new String(' ', _indentNumber) + _fullMethodName, _argumentsString);
            _indentNumber++;
        }

        public sealed override void OnExit(MethodExecutionArgs args)
        {
            if (!TraceLog.IsEnabled)
                return;

            // Decrementing before logging makes the exit line use the same depth as the matching
            // entry line.
            _indentNumber--;
            if (_indentNumber < 0)
                _indentNumber = 0;

            TraceLog.LogWarning(_indentNumber + ":" + new String(' ', _indentNumber) + _fullMethodName, _argumentsString);
        }

        public sealed override void OnException(MethodExecutionArgs args)
        {
            // Once the number of open forms reaches IntConstants.fi(11), the exception propagates
            // without logging or a dialog, because FlowBehavior is left unchanged.
            if (Application.OpenForms.Count >= IntConstants.fi(11))
                return;

            // Database errors, and I/O errors other than a missing file, are swallowed. Continue
            // makes the woven method return instead of rethrowing, and the error is logged before
            // the dialog check.
            if (args.Exception as System.Data.Common.DbException != null ||
                (args.Exception as System.IO.IOException != null &&
                 args.Exception as FileNotFoundException == null))
            {
                args.FlowBehavior = FlowBehavior.Continue;
                TraceLog.LogError(_fullMethodName, ResourceDecryptor.LookupString(19948) + _argumentsString, args.Exception);

                // Only one such report form is shown at a time; if one is already open, the
                // exception is still swallowed and logged.
                foreach (object form in Application.OpenForms)
                {
                    if (form is ErrorReportForm)
                        return;
                }

                using (var errorReportForm = new ErrorReportForm(args.Exception, true))
                    errorReportForm.ShowDialog();
                return;
            }

            // Every other exception, including a missing file, reaches this point; an
            // out-of-memory exception triggers a full collection before the dialog is created.
            if (args.Exception is OutOfMemoryException)
                GC.Collect();

            // If the exception already carries the first Data key, the method name is stored under
            // the second key instead.
            if (args.Exception.Data.Contains(ResourceDecryptor.LookupString(19943)))
                args.Exception.Data.Add(ResourceDecryptor.LookupString(19742), _fullMethodName);
            else
                args.Exception.Data.Add(ResourceDecryptor.LookupString(19943), _fullMethodName);

            // These exceptions are swallowed too, and the report form is opened with the
            // single-argument constructor.
            args.FlowBehavior = FlowBehavior.Continue;
            TraceLog.LogError(_fullMethodName, ResourceDecryptor.LookupString(19948) + _argumentsString, args.Exception);

            using (var errorReportForm = new ErrorReportForm(args.Exception))
                errorReportForm.ShowDialog();
        }
    }
}
