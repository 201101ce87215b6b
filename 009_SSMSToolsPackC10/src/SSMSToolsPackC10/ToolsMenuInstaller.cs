/*
 * Connects the run-script-on-multiple-targets feature to its host. Settings hands the host the
 * shared RunScriptOnMultipleTargetsSettings object, and setupUI adds the feature's button to the
 * command bar of the host's tab. Each body runs between the SaveAspect or DisposeAspect hooks on
 * SpareBindings. On an exception, the aspect's FlowBehavior chooses among returning a default,
 * returning ReturnValue, throwing or rethrowing.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using EnvDTE80;
using PostSharp.Aspects;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

[ComVisible(false)]
public partial class ToolsMenuInstaller : Twin
{
	public override System.Configuration.ApplicationSettingsBase Settings
	{
		get
		{
			MethodExecutionArgs __aspect_f = new MethodExecutionArgs(null, Arguments.Empty);
			SpareBindings.SaveAspect.OnEntry(__aspect_f);
			try
			{
				// Returns the shared instance rather than a new one, so the values the host reads
				// or saves are the ones every other caller uses.
				return RunScriptOnMultipleTargetsSettings.Instance();
			}
			catch (System.Exception __e_)
			{
				__aspect_f.Exception = __e_;
				SpareBindings.SaveAspect.OnException(__aspect_f);
				switch (__aspect_f.FlowBehavior)
				{
				case FlowBehavior.Continue:
					__aspect_f.Exception = null;
					return default(System.Configuration.ApplicationSettingsBase);
				case FlowBehavior.Return:
					__aspect_f.Exception = null;
					return (System.Configuration.ApplicationSettingsBase) __aspect_f.ReturnValue;
				case FlowBehavior.ThrowException:
					throw __aspect_f.Exception;
				default:
					throw;
				}
			}
			finally
			{
				SpareBindings.SaveAspect.OnExit(__aspect_f);
			}
		}
	}

	private void setupUI()
	{
		MethodExecutionArgs __aspect_h = new MethodExecutionArgs(null, Arguments.Empty);
		SpareBindings.DisposeAspect.OnEntry(__aspect_h);
		try
		{
			// Nothing is added when the tab has no ToolsPopup.
			if ( base . Host . Tab . ToolsPopup != null )
			{
				var x = base . Host . Tab . Commands . Add (
					vsCommandControlType . vsCommandControlTypeButton ,
					"FavoritesSendScriptToAnotherQWindow" ,
					"Run script on multiple targets" ,
					"Send selected text to another/several open window(s)",
					0 ,
					"",
					vsCommandStyle . vsCommandStyleText );

				x . SetClickCommandHandler ( new Binding . ClickHandler ( this . OnCommandClick ) );
				// Clicks go to OnCommandClick, and the position Count + 1 places the button after
				// every control already on the bar.
				x . EnsureCommandWillAppearInParentBar ( base . Host . Tab . CommandBar , base . Host . Tab . CommandBar . Controls . Count + 1 , true );
			}
		}
		catch (System.Exception __e_)
		{
			__aspect_h.Exception = __e_;
			SpareBindings.DisposeAspect.OnException(__aspect_h);
			switch (__aspect_h.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				__aspect_h.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw __aspect_h.Exception;
			default:
				throw;
			}
		}
		finally
		{
			SpareBindings.DisposeAspect.OnExit(__aspect_h);
		}
	}
}
