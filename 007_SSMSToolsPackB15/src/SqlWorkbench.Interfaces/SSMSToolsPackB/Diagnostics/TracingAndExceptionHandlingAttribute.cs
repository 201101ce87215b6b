using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using System.Data.Common;
using System.Diagnostics;
 
using PostSharp;
using PostSharp.Aspects;
using PostSharp.Aspects.Serialization;

namespace SSMSToolsPackB.Diagnostics
{
	/// <summary>
	/// An aspect to trace and handle exceptions with a standard way.
	/// </summary>
	[Serializable]
	public class TracingAndExceptionHandlingAttribute : OnMethodBoundaryAspect
	{
		/// <summary>
		/// Tracing method call indent number.
		/// </summary>
		static private int _indentNumber = 0;

		/// <summary>
		/// Method name for tracing.
		/// </summary>
		private string
			_compileTimeMethodName;


		/// <summary>
		/// Method executed at build time. Initializes the
		/// <see cref="_compileTimeMethodName"/> field.
		/// </summary>
		/// <param name="method">Method to which the current aspect is applied.</param>
		public override void CompileTimeInitialize(MethodBase method, AspectInfo info)
		{
			// build the name and store it in build time field, so we can use it later for tracing
			_compileTimeMethodName = method.DeclaringType.Name + StringConstants.fe(21277) + method.Name;
		}


		/// <summary>
		/// Method name
		/// </summary>
		[NonSerialized] private string __MethodName;

		/// <summary>
		/// Arguments
		/// </summary>
		[NonSerialized] private string __AttributesString;



		/// <summary>
		/// Method executed at runtime before invoking target methods. Computes the runtime part of
		/// the method name and stores it in the <see cref="__MethodName"/> field.
		/// </summary>
		/// <param name="method">Method to which the current aspect is applied.</param>
		public override void RuntimeInitialize(MethodBase method)
		{
			this.__MethodName = ((string)((method.Module == null) ? null : method.Module.ToString()) + (string)(StringConstants.fe(21267) + _compileTimeMethodName));
		}


		/// <summary>
		/// Method executed before the body of methods to which this aspect is applied.
		/// </summary>
		/// <param name="args">Event arguments specifying which method
		/// is being executed and which are its arguments.</param>
		public sealed override void OnEntry(MethodExecutionArgs args)
		{
			// quit if we have no trace
			if(!DiagnosticsLog.IsEnabled) return;
			
			// trace method name and arguments
			__AttributesString = AppUtilities.JoinObjectDescriptions(args.Arguments.ToArray());
			
			// correct indentaion
			if(_indentNumber < 0) _indentNumber = 0;

			// write the trace
			DiagnosticsLog.LogInformation(_indentNumber.ToString() + "/" + new string('\'', _indentNumber) + this.__MethodName, this.__AttributesString);

			// increase counter so calls from other methods will be indented with one additional '
			_indentNumber++;
		}
		
		
		/// <summary>
		/// Method executed in the finnaly block of methods to which this aspect is applied.
		/// </summary>
		/// <param name="args">Event arguments specifying which method
		/// is being executed and which are its arguments.</param>
		public sealed override void OnExit(MethodExecutionArgs args)
		{
			// quit if we have no trace
			if(!DiagnosticsLog.IsEnabled) return;

			// correct indentaion
			int newValue = _indentNumber - 1;
			if(newValue < 0) { _indentNumber = 0; }
			else _indentNumber = newValue;

			// write the trace
			DiagnosticsLog.LogWarning(_indentNumber.ToString() + "\\" + new string('\'', _indentNumber) + this.__MethodName, this.__AttributesString);
		}
		
		
		/// <summary>
		/// Method executed when an exception occurs within methods to which this aspect is applied.
		/// </summary>
		/// <param name="args">Event arguments specifying which method
		/// is being executed and which are its arguments.</param>
		public sealed override void OnException(MethodExecutionArgs args)
		{
			// Ignore errors while forms are open
			if(Application.OpenForms.Count > 0) return;

			// Depending on the exception type, we will take different handling pathes.
			DbException dbe = args.Exception as DbException;
			if(dbe != null)
			{
				__ShowException(args);
				args.FlowBehavior = FlowBehavior.Continue;
			}
			else {

				// IO Exceptions
				if((args.Exception as IOException) != null || (args.Exception as FileNotFoundException) != null)
				{
					// Free memory after those exceptions if they are not 'out of memory' exceptions
					if(!(args.Exception is OutOfMemoryException)) GC.Collect();

					// Add to data for more information
					if(!args.Exception.Data.Contains(StringConstants.fe(21292))) args.Exception.Data.Add(StringConstants.fe(21292), this.__MethodName);
					else args.Exception.Data.Add(StringConstants.fe(21287), this.__MethodName);

					// Flow Behavource
					args.FlowBehavior = FlowBehavior.Continue;

					// Show in call stack
					__ShowExceptionInCallStack(args);

				} else __ShowException(args);
			}
		}

		/// <summary>
		/// Raises an exception on call stack
		/// </summary>
		/// <param name="args"></param>
		private void __ShowException(MethodExecutionArgs args)
		{
			// Trace information about exception
			DiagnosticsLog.LogException(__MethodName, "( Exception ), Arguments = " + __AttributesString, args.Exception);

			// Thro notification
			ErrorReportForm nf = new ErrorReportForm(args.Exception);
			try { nf.ShowDialog(); } finally { nf.Dispose(); };
		}

		/// <summary>
		/// Shows an exception message on call stack
		/// </summary>
		/// <param name="args"></param>
		private void __ShowExceptionInCallStack(MethodExecutionArgs args)
		{
			// Find if a dialog is shown already?
			foreach (Form f in Application.OpenForms) if (f is ErrorReportForm) return;

			// Trace information about exception
			DiagnosticsLog.LogException(this.__MethodName, "( Exception ), Arguments = " + __AttributesString, args.Exception);

			// Thro notification
			ErrorReportForm nf = new ErrorReportForm(args.Exception, true);
			try { nf.ShowDialog(); } finally { nf.Dispose(); };
		}
	}
}
