/*
 * Logs each method's entry and exit, with its arguments and call depth, when logging is verbose.
 * On an exception it logs the error, shows an ErrorReportForm and sets FlowBehavior.Continue so
 * the exception is not rethrown, unless 15 or more forms are open. The logged name is built at
 * compile time from the type and method names and prefixed with the module at runtime.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PostSharp.Aspects;
using SSMSToolsPackB.Diagnostics;

namespace SSMSToolsPackB.Diagnostics
{
	[Serializable]
	public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// The counter is static, so one depth counter is shared by every aspect instance and
		/// thread; it is clamped at zero.
		/// </summary>
		private static int _indentNumber;

		private string _compileTimeMethodName;

		[NonSerialized]
		private string _runtimeMethodName;

		[NonSerialized]
		private string _argumentsText;

		public override void CompileTimeInitialize(MethodBase method, AspectInfo aspectInfo)
		{
			_compileTimeMethodName = method.DeclaringType.Name + StringTable.fe(3282) + method.Name;
		}

		public override void RuntimeInitialize(MethodBase method)
		{
			this._runtimeMethodName = method.Module?.ToString() + StringTable.fe(3284) + _compileTimeMethodName;
		}

		public override sealed void OnEntry(MethodExecutionArgs args)
		{
			if (!Logger.IsVerbose)
			{
				return;
			}
			this._argumentsText = AppHelpers.DescribeObjects(args.Arguments.ToArray());
			if (_indentNumber < 0)
			{
				_indentNumber = 0;
			}
			// Depth is logged before it is incremented, and OnExit decrements before logging, so a
			// call's entry and exit show the same depth: outer entry 0, inner entry 1, inner exit
			// 1, outer exit 0.
			Logger.LogDebug(_indentNumber.ToString() + StringTable.fe(3286) + new string('°', _indentNumber) + this._runtimeMethodName, this._argumentsText);
			_indentNumber++;
		}

		public override sealed void OnExit(MethodExecutionArgs args)
		{
			if (!Logger.IsVerbose)
			{
				return;
			}
			_indentNumber--;
			if (_indentNumber < 0)
			{
				_indentNumber = 0;
			}
			Logger.LogWarning(_indentNumber.ToString() + StringTable.fe(3304) + new string('°', _indentNumber) + this._runtimeMethodName, this._argumentsText);
		}

		public override sealed void OnException(MethodExecutionArgs args)
		{
			// With 15 or more open forms, the exception is neither logged nor handled here.
			if (Application.OpenForms.Count >= 15)
			{
				return;
			}
			if (!(args.Exception is DbException) && (!(args.Exception is IOException) || args.Exception is FileNotFoundException))
			{
				if (args.Exception is OutOfMemoryException)
				{
					GC.Collect();
				}
				if (args.Exception.Data.Contains(StringTable.fe(3299)))
				{
					args.Exception.Data.Add(StringTable.fe(3320), this._runtimeMethodName);
				}
				else
				{
					args.Exception.Data.Add(StringTable.fe(3299), this._runtimeMethodName);
				}
				args.FlowBehavior = FlowBehavior.Continue;
				Logger.LogError(this._runtimeMethodName, StringTable.fe(3306) + this._argumentsText, args.Exception);
				using (ErrorReportForm form = new ErrorReportForm(args.Exception))
				{
					form.ShowDialog();
				}
			}
			else
			{
				args.FlowBehavior = FlowBehavior.Continue;
				Logger.LogError(this._runtimeMethodName, StringTable.fe(3306) + this._argumentsText, args.Exception);
				// Only this branch skips showing the form when an ErrorReportForm is already open.
				foreach (object openForm in Application.OpenForms)
				{
					if (openForm is ErrorReportForm)
					{
						return;
					}
				}
				using (ErrorReportForm form = new ErrorReportForm(args.Exception, true))
				{
					form.ShowDialog();
				}
			}
		}
	}
}
