/*
 * A PostSharp method-boundary aspect that logs the entry and exit of each woven method through
 * TraceLogger, and shows exceptions in an error dialog instead of letting them propagate. The
 * method name is built partly at build time and finished at load time.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PostSharp.Aspects;

namespace SSMSToolsPackB.Diagnostics
{
	[Serializable]
	public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Static, so all woven methods on all threads share one depth count. Entry raises it, exit
		/// lowers it, and it is clamped at zero.
		/// </summary>
		private static int _indentNumber;
		private string _compileTimeMethodName;
		[NonSerialized]
		private string _methodName;
		[NonSerialized]
		private string _arguments;

		public override void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
		{
			// This runs at build time, and the result is serialized with the aspect; the
			// NonSerialized fields are rebuilt at run time.
			_compileTimeMethodName = method.DeclaringType.Name + "." + method.Name;
		}

		public override void RuntimeInitialize(MethodBase method)
		{
			_methodName = method.Module + "." + _compileTimeMethodName;
		}

		public sealed override void OnEntry(MethodExecutionArgs args)
		{
			if (!TraceLogger.IsEnabled)
				return;
			_arguments = DevToolkit.DescribeObjects(args.Arguments.ToArray());
			if (_indentNumber < 0)
				_indentNumber = 0;
			// At depth 2 the traced name starts with "2 cc", which gives a visible indent.
			TraceLogger.LogInfo(_indentNumber.ToString() + " " + new string('c', _indentNumber) + _methodName, _arguments);
			++_indentNumber;
		}

		public sealed override void OnExit(MethodExecutionArgs args)
		{
			if (!TraceLogger.IsEnabled)
				return;
			--_indentNumber;
			if (_indentNumber < 0)
				_indentNumber = 0;
			TraceLogger.LogWarning(_indentNumber.ToString() + " " + new string('c', _indentNumber) + _methodName, _arguments);
		}

		public sealed override void OnException(MethodExecutionArgs args)
		{
			if (Application.OpenForms.Count >= 1)
				return;
			SqlException sqlException = args.Exception as SqlException;
			if (sqlException != null)
			{
				// Continue swallows the exception, and the method returns its default value. SQL
				// errors, and IO errors other than a missing file, take this path and then go on
				// to the dialog check below.
				args.FlowBehavior = FlowBehavior.Continue;
			}
			else
			{
				IOException ex = args.Exception as IOException;
				FileNotFoundException fileNotFoundException = args.Exception as FileNotFoundException;
				if (ex != null && fileNotFoundException == null)
				{
					args.FlowBehavior = FlowBehavior.Continue;
				}
				else
				{
					if (args.Exception is OutOfMemoryException)
						GC.Collect();
					// The first aspect to handle the exception stores its method name under one
					// key, and an outer aspect stores its name under the other.
					if (args.Exception.Data.Contains("qk"))
						args.Exception.Data.Add("ql", _methodName);
					else
						args.Exception.Data.Add("qk", _methodName);
					args.FlowBehavior = FlowBehavior.Continue;
					using (ErrorReportForm errorForm = new ErrorReportForm(args.Exception))
						errorForm.ShowDialog();
					TraceLogger.LogException(_methodName, "qn" + _arguments, args.Exception);
					return;
				}
			}
			foreach (object form in Application.OpenForms)
			{
				if (form is ErrorReportForm)
					return;
			}
			using (ErrorReportForm qq = new ErrorReportForm(args.Exception, true))
				qq.ShowDialog();
			TraceLogger.LogException(_methodName, "qn" + _arguments, args.Exception);
		}
	}
}
