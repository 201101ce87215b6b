/*
 * Registers the plan-analysis commands in the host's menus and handles their clicks.
 * CreateCommands builds one command that runs AnalyzePlan. When a further object is present, it
 * also adds an options command that runs ShowOptions, and places both on a command bar looked up
 * by name. Every member wraps its body in OnEntry, OnException and OnExit calls on a trace
 * binding, and FlowBehavior decides whether a caught exception is swallowed, replaced by a return
 * value or rethrown. AnalyzePlan and CustomSettings both read the object returned by
 * EPACustomSettings.Instance().
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;
using PostSharp.Aspects;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class EpaMenuCommands : Twin
{
	private AnalysisBase analysis;

	private void CreateCommands()
	{
		// These args carry no instance and no arguments. The same object goes to OnEntry,
		// OnException and OnExit, so the hooks can set Exception, FlowBehavior and ReturnValue on
		// it.
		MethodExecutionArgs on = new MethodExecutionArgs(null, Arguments.Empty);
		ServiceTraceBindings.Trace03.OnEntry(on);
		try
		{
			try
			{
				Binding command = base.b.w.k.d((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.fg(14309), StringLookup.fg(14314), StringLookup.fg(14296), ResourceTables.IntAt(0), "", (EnvDTE80.vsCommandStyle)ResourceTables.IntAt(4));

				command.d(base.b.w.h, ResourceTables.IntAt(4), ResourceTables.IntAt(1) != 0).Enabled = ResourceTables.IntAt(0) != 0;
				// AnalyzePlan becomes the click handler, so a click runs the Enabled check and the
				// mapper call.
				command.a(new Binding.ClickHandler(this.AnalyzePlan));
				command.c(base.b.w.j);

				// The options command and the second placement of the analysis command are created
				// only when this member is non-null.
				if (base.b.w.g != null)
				{
					CommandBar commandBar = base.b.w.k.m(base.b.w.g, StringLookup.fg(14394)).CommandBar;

					Binding optionsCommand = base.b.w.k.e((EnvDTE80.vsCommandControlType)ResourceTables.IntAt(4), StringLookup.fg(14354), StringLookup.fg(14336), StringLookup.fg(14348), ResourceTables.IntAt(28), "");
					optionsCommand.c(commandBar);
					optionsCommand.a(new Binding.ClickHandler(this.ShowOptions));

					command.c(commandBar);
				}
			}
			catch (Exception ex)
			{
				on.Exception = ex;
				ServiceTraceBindings.Trace03.OnException(on);
				// Continue and Return both swallow the exception and leave without creating any
				// remaining commands. ThrowException rethrows the exception the hook holds, and
				// any other value rethrows the original.
				switch (on.FlowBehavior)
				{
					case FlowBehavior.Continue:
					case FlowBehavior.Return:
						on.Exception = null;
						return;
					case FlowBehavior.ThrowException:
						throw on.Exception;
					default:
						throw;
				}
			}
		}
		finally
		{
			ServiceTraceBindings.Trace03.OnExit(on);
		}
	}

	public override ApplicationSettingsBase CustomSettings
	{
		get
		{
			ApplicationSettingsBase result = default(ApplicationSettingsBase);
			MethodExecutionArgs on = new MethodExecutionArgs(null, Arguments.Empty);
			ServiceTraceBindings.Trace04.OnEntry(on);
			try
			{
				result = SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance();
			}
			catch (Exception ex)
			{
				on.Exception = ex;
				ServiceTraceBindings.Trace04.OnException(on);
				switch (on.FlowBehavior)
				{
					case FlowBehavior.Continue:
						on.Exception = null;
						break;
					case FlowBehavior.Return:
						on.Exception = null;
						// On Return the hook supplies the settings through ReturnValue, while on
						// Continue the result stays null.
						result = (ApplicationSettingsBase)on.ReturnValue;
						break;
					case FlowBehavior.ThrowException:
						throw on.Exception;
					default:
						throw;
				}
			}
			finally
			{
				ServiceTraceBindings.Trace04.OnExit(on);
			}
			return result;
		}
	}

	private bool ShowOptions()
	{
		bool result = default(bool);
		MethodExecutionArgs on = new MethodExecutionArgs(null, Arguments.Empty);
		ServiceTraceBindings.Trace05.OnEntry(on);
		try
		{
			// The dialog receives AnalyzePlan as a handler and is disposed once the modal
			// ShowDialog returns, whatever the dialog result.
			using (OptionsDialog dialog = new OptionsDialog(new Binding.ClickHandler(this.AnalyzePlan)))
			{
				dialog.ShowDialog();
			}
			result = ResourceTables.IntAt(1) != 0;
		}
		catch (Exception ex)
		{
			on.Exception = ex;
			ServiceTraceBindings.Trace05.OnException(on);
			switch (on.FlowBehavior)
			{
				case FlowBehavior.Continue:
					on.Exception = null;
					break;
				case FlowBehavior.Return:
					on.Exception = null;
					result = (bool)on.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw on.Exception;
				default:
					throw;
			}
		}
		finally
		{
			ServiceTraceBindings.Trace05.OnExit(on);
		}
		return result;
	}

	private bool AnalyzePlan()
	{
		bool result = default(bool);
		MethodExecutionArgs on = new MethodExecutionArgs(null, Arguments.Empty);
		ServiceTraceBindings.Trace07.OnEntry(on);
		try
		{
			// When Enabled is off, a message box is shown and no mapper is requested.
			if (!SSMSToolsPackFeatures.SqlEPA.EPACustomSettings.Instance().Enabled)
			{
				MessageBox.Show(Tie.d, StringLookup.fg(14444), StringLookup.fg(14415), (MessageBoxButtons)ResourceTables.IntAt(0), (MessageBoxIcon)ResourceTables.IntAt(49));
				result = ResourceTables.IntAt(0) != 0;
			}
			else
			{
				ShowPlanNodeMapper mapper = this.c();
				// If c yields null, g is skipped, but the result is the same as when g runs.
				if (mapper != null)
				{
					mapper.g();
				}
				result = ResourceTables.IntAt(1) != 0;
			}
		}
		catch (Exception ex)
		{
			on.Exception = ex;
			ServiceTraceBindings.Trace07.OnException(on);
			switch (on.FlowBehavior)
			{
				case FlowBehavior.Continue:
					on.Exception = null;
					break;
				case FlowBehavior.Return:
					on.Exception = null;
					// The unboxing cast fails unless the hook left a bool in ReturnValue.
					result = (bool)on.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw on.Exception;
				default:
					throw;
			}
		}
		finally
		{
			ServiceTraceBindings.Trace07.OnExit(on);
		}
		return result;
	}
}
