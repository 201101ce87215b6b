using EnvDTE;
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.NewQueryTemplate;

[ComVisible(false)]
public class NewQueryTemplateCommand : Twin
{
	
	private PageCache pageCache;
	
	public override ApplicationSettingsBase CurrentSettings
	{
		get
		{
			ApplicationSettingsBase result = null;
			MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
			EventTraceBindings.TargetMethod2Attribute.OnEntry(methodExecutionArgs);
			try
			{
				result = NewQueryTemplateSettings.Current();
			}
			catch (Exception value)
			{
				methodExecutionArgs.Exception = value;
				EventTraceBindings.TargetMethod2Attribute.OnException(methodExecutionArgs);
				switch (methodExecutionArgs.FlowBehavior)
				{
				case FlowBehavior.Continue:
					methodExecutionArgs.Exception = null;
					break;
				case FlowBehavior.Return:
					methodExecutionArgs.Exception = null;
					result = (ApplicationSettingsBase)methodExecutionArgs.ReturnValue;
					break;
				case FlowBehavior.ThrowException:
					throw methodExecutionArgs.Exception;
				default:
					throw;
				}
			}
			finally
			{
				EventTraceBindings.TargetMethod2Attribute.OnExit(methodExecutionArgs);
			}
			return result;
		}
	}
	
	private bool ShowTemplateDialog()
	{
		bool result = false;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, Arguments.Empty);
		EventTraceBindings.TargetMethod3Attribute.OnEntry(methodExecutionArgs);
		try
		{
			using (TemplateDialog templateDialog = new TemplateDialog(pageCache))
			{
				templateDialog.ShowDialog();
			}
			result = ResourceTables.IntAt(1) != 0;
		}
		catch (Exception value)
		{
			methodExecutionArgs.Exception = value;
			EventTraceBindings.TargetMethod3Attribute.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
				methodExecutionArgs.Exception = null;
				break;
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				result = (bool)methodExecutionArgs.ReturnValue;
				break;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EventTraceBindings.TargetMethod3Attribute.OnExit(methodExecutionArgs);
		}
		return result;
	}
	
	private void InsertTemplate(string guid, int id, object customIn, object customOut)
	{
		Arguments<string, int, object, object> arguments = new Arguments<string, int, object, object>();
		arguments.Arg0 = guid;
		arguments.Arg1 = id;
		arguments.Arg2 = customIn;
		arguments.Arg3 = customOut;
		MethodExecutionArgs methodExecutionArgs = new MethodExecutionArgs(null, arguments);
		EventTraceBindings.TargetMethod4Attribute.OnEntry(methodExecutionArgs);
		try
		{
			if (base.Addin.Dte.ActiveDocument == null
				|| base.Addin.Dte.ActiveDocument.Windows == null
				|| !NewQueryTemplateSettings.Current().Enabled
				|| NewQueryTemplateSettings.Current().NewQueryTemplate == "")
			{
				return;
			}
			base.Addin.Dte.ActiveDocument.ActiveWindow.Activate();
			TextDocument textDocument = Tie.GetTextDocument(base.Addin.Dte.ActiveWindow);
			if (textDocument == null)
			{
				return;
			}
			textDocument.Language.ToUpper();
			if (!textDocument.Language.Equals(StringLookup.GetString(59222), (StringComparison)ResourceTables.IntAt(17))
				&& !textDocument.Language.Equals(StringLookup.GetString(59226), (StringComparison)ResourceTables.IntAt(17)))
			{
				return;
			}
			if (!textDocument.StartPoint.EqualTo(textDocument.EndPoint))
			{
				return;
			}
			EditPoint startPoint = textDocument.StartPoint.CreateEditPoint();
			string template = NewQueryTemplateSettings.Current().NewQueryTemplate;
			UIConnectionInfo connectionInfo = base.Addin.ConnectionManager.CurrentConnection;
			template = pageCache.ReplaceText(template, Tie.GetConnectionName(connectionInfo));
			startPoint.Insert(template);
			EditPoint caretPoint = textDocument.EndPoint.CreateEditPoint();
			try
			{
				if (caretPoint.Line >= NewQueryTemplateSettings.Current().CaretLine && caretPoint.LineCharOffset >= NewQueryTemplateSettings.Current().CaretColumn)
				{
					caretPoint.MoveToLineAndOffset(NewQueryTemplateSettings.Current().CaretLine, NewQueryTemplateSettings.Current().CaretColumn);
				}
			}
			catch (Exception ex)
			{
				NewQueryTemplateSettings.Current().CaretLine = ResourceTables.IntAt(0);
				NewQueryTemplateSettings.Current().CaretColumn = ResourceTables.IntAt(0);
				NewQueryTemplateSettings.Current().Save();
				ex.Data.Add(StringLookup.GetString(59200), NewQueryTemplateSettings.Current().NewQueryTemplate);
				ex.Data.Add(StringLookup.GetString(59215), NewQueryTemplateSettings.Current().CaretLine);
				ex.Data.Add(StringLookup.GetString(59321), NewQueryTemplateSettings.Current().CaretColumn);
				throw;
			}
			textDocument.Selection.MoveToPoint((TextPoint)caretPoint, ResourceTables.IntAt(0) != 0);
		}
		catch (Exception value)
		{
			methodExecutionArgs.Exception = value;
			EventTraceBindings.TargetMethod4Attribute.OnException(methodExecutionArgs);
			switch (methodExecutionArgs.FlowBehavior)
			{
			case FlowBehavior.Continue:
			case FlowBehavior.Return:
				methodExecutionArgs.Exception = null;
				return;
			case FlowBehavior.ThrowException:
				throw methodExecutionArgs.Exception;
			default:
				throw;
			}
		}
		finally
		{
			EventTraceBindings.TargetMethod4Attribute.OnExit(methodExecutionArgs);
		}
	}
}

namespace SSMSToolsPackFeatures.NewQueryTemplate
{
	[System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
	internal sealed class NewQueryTemplateSettings : ApplicationSettingsBase
	{
		private static NewQueryTemplateSettings defaultInstance = (NewQueryTemplateSettings)SettingsBase.Synchronized(new NewQueryTemplateSettings());
		
		public static NewQueryTemplateSettings Current()
		{
			return defaultInstance;
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("1")]
		public int CaretColumn
		{
			get
			{
				return (int)this[StringLookup.GetString(59525)];
			}
			set
			{
				this[StringLookup.GetString(59633)] = value;
			}
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("3")]
		public int CaretLine
		{
			get
			{
				return (int)this[StringLookup.GetString(59645)];
			}
			set
			{
				this[StringLookup.GetString(59623)] = value;
			}
		}
		
		[DefaultSettingValue("True")]
		[UserScopedSetting]
		public bool Enabled
		{
			get
			{
				return (bool)this[StringLookup.GetString(59601)];
			}
			set
			{
				this[StringLookup.GetString(59609)] = value;
			}
		}
		
		[UserScopedSetting]
		[DefaultSettingValue("BEGIN TRAN\r\n\r\n\r\n\r\nROLLBACK")]
		public string NewQueryTemplate
		{
			get
			{
				return (string)this[StringLookup.GetString(59585)];
			}
			set
			{
				this[StringLookup.GetString(59696)] = value;
			}
		}
		
		public NewQueryTemplateSettings()
		{
		}
	}
}
