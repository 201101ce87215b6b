/*
 * Wraps decorated methods with PostSharp boundary handling. When TraceLog is in verbose mode, each
 * entry and exit is traced with a nesting depth. Exceptions are logged, stored with the method
 * name, shown in an ErrorReportForm dialog and then swallowed through FlowBehavior.Continue. The
 * "Class:Method" name is built when the aspect is applied, and the module prefix is added at run
 * time. Database and IO failures, except FileNotFoundException, take their own branch, which opens
 * at most one error dialog at a time.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PostSharp.Aspects;
using PostSharp.Extensibility;


namespace SSMSToolsPackB.Diagnostics
{
    /// <summary>
    /// POST sharp AOP with tracing and exception handling
    /// </summary>
    [Serializable]
    public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
    {
        /// <summary>
        /// Called PRIOR to execution
        /// </summary>
        /// <param name="methodBase"></param>
        /// <param name="aspectInfo"></param>
        public override void CompileTimeInitialize(MethodBase methodBase, AspectInfo aspectInfo)
        {
            // Runs when the aspect is applied; this name is kept with the serialized aspect,
            // unlike the NonSerialized runtime fields.
            _compileTimeMethodName = methodBase.DeclaringType.Name + ":" + methodBase.Name;
        }

        /// <summary>
        /// Called DURING execution
        /// </summary>
        /// <param name="methodBase"></param>
        public override void RuntimeInitialize(MethodBase methodBase)
        {
            // Example: module "A.dll" and compile-time name "Foo:Bar" give "A.dll.Foo:Bar".
            this._runtimeMethodName = string.Concat(methodBase.Module, ".", this._compileTimeMethodName);
        }

        /// <summary>
        /// Method executed before actual method body
        /// </summary>
        /// <param name="a"></param>
        public sealed override void OnEntry(MethodExecutionArgs a)
        {
            if (TraceLog.IsVerbose)
            {
                
                // OnExit and OnException reuse these arguments, held in one instance field.
                this._methodArguments = ArgumentFormatter.ConvertObjectToString(a.Arguments.ToArray());

                // The clamp keeps new string(' ', n) from getting a negative count.
                if (_indentNumber < 0)
                {
                    _indentNumber = 0;
                }

                // Example: at depth 2 the location reads "2-  A.dll.Foo:Bar", then the depth moves
                // to 3 for nested calls.
                TraceLog.LogInfo(string.Concat(_indentNumber.ToString(), "-", new string(' ', _indentNumber), _runtimeMethodName), this._methodArguments);
                _indentNumber = (_indentNumber + 1);
            }
        }

        /// <summary>
        /// Method executed after body.
        /// </summary>
        /// <param name="a"></param>
        public sealed override void OnExit(MethodExecutionArgs a)
        {
            if (TraceLog.IsVerbose)
            {
                // Decrementing first makes the exit line show the same depth as its entry line.
                _indentNumber = (_indentNumber - 1);

                if (_indentNumber < 0)
                {
                    _indentNumber = 0;
                }

                // The exit line goes through LogError, which also flushes the trace.
                TraceLog.LogError(string.Concat(_indentNumber.ToString(), "-", new string(' ', _indentNumber), _runtimeMethodName), this._methodArguments);
            }
        }

        /// <summary>
        /// Called on exception
        /// </summary>
        /// <param name="a"></param>
        public sealed override void OnException(MethodExecutionArgs a)
        {
            // if too many windows open, do not show anymore
            if (Application.OpenForms.Count > 20)
            {
                // Returning here logs and shows nothing and leaves FlowBehavior as it was.
                return;
            }

            DbException dbException = a.Exception as DbException;
            bool isDbOrNetworkException = dbException != null;

            if (!isDbOrNetworkException)
            {
                IOException ioException = a.Exception as IOException;
                // IOException subtypes count as network errors, except FileNotFoundException,
                // which falls through to the general path.
                isDbOrNetworkException = ioException != null && !(a.Exception is FileNotFoundException);
            }

            if (isDbOrNetworkException)
            {
                // Do some specific exception handling here for DB and Network exceptions
                a.FlowBehavior = FlowBehavior.Continue;
                // Continue resumes after the method instead of rethrowing the exception.
                TraceLog.LogException(this._runtimeMethodName, "__ERROR__WHILE_RUNNING_METHOD " + this._methodArguments, a.Exception);

                // If an ErrorReportForm is already open, only the log entry is kept, so repeated
                // failures don't stack dialogs.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is ErrorReportForm)
                    {
                        return;
                    }
                }

                using (var errorForm = new ErrorReportForm(a.Exception, true))
                {
                    errorForm.ShowDialog();
                }
                return;
            }

            if (a.Exception is OutOfMemoryException)
            {
                GC.Collect();
            }

            // When nested decorated methods see the same exception, the first sets MODULE and the
            // next sets MODULE2.
            if (!a.Exception.Data.Contains("MODULE"))
            {
                a.Exception.Data.Add("MODULE", this._runtimeMethodName);
            }
            else
            {
                a.Exception.Data.Add("MODULE2", this._runtimeMethodName);
            }

            // This path also swallows the exception, but it shows a dialog even if another is
            // open.
            a.FlowBehavior = FlowBehavior.Continue;

            TraceLog.LogException(this._runtimeMethodName, "__ERROR__WHILE_RUNNING_METHOD " + this._methodArguments, a.Exception);

            using (var errorFormHelper = new ErrorReportForm(a.Exception))
            {
                errorFormHelper.ShowDialog();
            }
        }

        private string _compileTimeMethodName;
        [NonSerialized]
        private string _runtimeMethodName;
        [NonSerialized]
        private string _methodArguments;
        /// <summary>
        /// Static, so one depth counter is shared by every decorated method and thread.
        /// </summary>
        private static int _indentNumber;
    }
}
