/*
 * Builds a context menu whose items take text from the control the menu was opened on and either
 * copy it to the clipboard or write it into an editor document through the EnvDTE automation
 * model. Each click handler calls GetSelectedText to read the source text. It then copies that
 * text, inserts it at the start, end or caret of the active document, or replaces a whole document
 * through ReplaceDocumentText. Every method except Dispose and the static constructor is wrapped
 * the same way: it builds a MethodExecutionArgs, calls an aspect's OnEntry and runs the body. Any
 * exception goes through OnException and the FlowBehavior that call leaves, and OnExit runs in a
 * finally block.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EnvDTE;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

internal sealed partial class TextInsertContextMenu : ContextMenuStrip
{
	private System.Windows.Forms.ToolStripMenuItem copyToClipboardMenuItem;

	private System.Windows.Forms.ToolStripMenuItem replaceWindowMenuItem;

	private System.Windows.Forms.ToolStripMenuItem insertAtStartMenuItem;

	private System.Windows.Forms.ToolStripMenuItem insertAtEndMenuItem;

	private System.Windows.Forms.ToolStripMenuItem insertAtCursorMenuItem;

	private System.Windows.Forms.ToolStripMenuItem replaceDocumentMenuItem;

	/// <summary>
	/// Holds the components container so Dispose can release it; InitializeComponent sets it, and
	/// Dispose skips it while it is null.
	/// </summary>
	private System.ComponentModel.IContainer components;

	[DebuggerAspectGeneratedCode]
	static TextInsertContextMenu()
	{
		// Calling a static member of TracingAspectSetFive forces its type initializer to run
		// before any handler of this menu reaches its aspects.
		TracingAspectSetFive.Reserved();
	}

	private void CopyToClipboard_Click(object sender, System.EventArgs args)
	{
		// Packs sender and args into one call record, so OnEntry, OnException and OnExit all see
		// the same object; the instance slot is null.
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.RefreshRequestAspect.OnEntry(method_);
		try
		{
			string text = GetSelectedText();
			// Null or empty text is not copied, so the clipboard keeps its previous contents;
			// Clipboard.SetText would reject empty text.
			if (!string.IsNullOrEmpty(text)) Clipboard.SetText(text);
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.RefreshRequestAspect.OnException(method_);
			// Return and Continue swallow the exception and end the handler. Default and
			// RethrowException rethrow the original with its stack trace. ThrowException throws
			// whatever exception OnException left in method_.Exception, which may be a
			// replacement.
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			// Runs on a normal return, a swallowed exception and a rethrow alike, so every OnEntry
			// is matched by an OnExit.
			TracingAspectSetFive.RefreshRequestAspect.OnExit(method_);
		}
	}

	private void ReplaceWindow_Click(object sender, System.EventArgs args)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.ParameterlessAspect.OnEntry(method_);
		try
		{
			string text = GetSelectedText();
			// The target comes from the window manager rather than the active document, so this
			// item can overwrite a document other than the focused one; when no window is
			// returned, nothing changes.
			Window window = DteHost.WindowManager.GetTargetWindow();
			if (window != null)
			{
				ReplaceDocumentText(text, window.Document);
			}
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ParameterlessAspect.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.ParameterlessAspect.OnExit(method_);
		}
	}

	private void InsertAtStart_Click(object sender, System.EventArgs args)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.ElapsedHandlerAspect.OnEntry(method_);
		try
		{
			// Explorer.Second maps the active Document to a TextDocument; a null result makes the
			// click do nothing.
			TextDocument textDocument = Explorer.Second(DteHost.Dte.ActiveDocument);
			if (textDocument != null)
			{
				string text = GetSelectedText();
				// The newline goes after the text, so the old first line moves down instead of
				// being joined to the insert; for example, "SELECT 1" inserted before "GO" leaves
				// "GO" on the next line.
				textDocument.StartPoint.CreateEditPoint().Insert(text + Environment.NewLine);
			}
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ElapsedHandlerAspect.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.ElapsedHandlerAspect.OnExit(method_);
		}
	}

	private void InsertAtEnd_Click(object sender, System.EventArgs args)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.PrivateWorkAspect.OnEntry(method_);
		try
		{
			TextDocument textDocument = Explorer.Second(DteHost.Dte.ActiveDocument);
			if (textDocument != null)
			{
				string text = GetSelectedText();
				// Here the newline comes first, so the text starts on a new line after the old
				// last line rather than being appended to it.
				textDocument.EndPoint.CreateEditPoint().Insert(Environment.NewLine + text);
			}
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.PrivateWorkAspect.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.PrivateWorkAspect.OnExit(method_);
		}
	}

	private void InsertAtCursor_Click(object sender, System.EventArgs args)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.ExtraAspectOne.OnEntry(method_);
		try
		{
			TextDocument textDocument = Explorer.Second(DteHost.Dte.ActiveDocument);
			if (textDocument != null)
			{
				string text = GetSelectedText();
				EditPoint editPoint = textDocument.CreateEditPoint(null);
				// A fresh edit point is moved to the selection's current line and column, so the
				// text lands at the caret; no newline is added on either side.
				editPoint.MoveToLineAndOffset(textDocument.Selection.CurrentLine, textDocument.Selection.CurrentColumn);
				editPoint.Insert(text);
			}
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ExtraAspectOne.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.ExtraAspectOne.OnExit(method_);
		}
	}

	private void ReplaceDocument_Click(object sender, System.EventArgs args)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<object, System.EventArgs>(sender, args));
		TracingAspectSetFive.ExtraAspectTwo.OnEntry(method_);
		try
		{
			string text = GetSelectedText();
			// Unlike ReplaceWindow_Click, this always targets the active document; a null
			// ActiveDocument is absorbed by the null check inside ReplaceDocumentText.
			ReplaceDocumentText(text, DteHost.Dte.ActiveDocument);
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ExtraAspectTwo.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.ExtraAspectTwo.OnExit(method_);
		}
	}

	private void ReplaceDocumentText(string text, Document document)
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, new Arguments<string, Document>(text, document));
		TracingAspectSetFive.ExtraAspectThree.OnEntry(method_);
		try
		{
			if (document != null)
			{
				TextDocument textDocument = Explorer.Second(document);
				if (textDocument != null)
				{
					// ReplaceText from StartPoint to EndPoint spans the whole buffer, so the
					// document ends up holding exactly text; the flags argument is the value read
					// from TableAccessor.
					textDocument.StartPoint.CreateEditPoint().ReplaceText(textDocument.EndPoint, text, TableAccessor.IntAt(30));
				}
			}
			return;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ExtraAspectThree.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				return;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return;
			default:
				return;
			}
		}
		finally
		{
			TracingAspectSetFive.ExtraAspectThree.OnExit(method_);
		}
	}

	private string GetSelectedText()
	{
		// Starts as null, so the Continue path below returns null when the body failed before
		// assigning it.
		string result = null;
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, Arguments.Empty);
		TracingAspectSetFive.ExtraAspectFour.OnEntry(method_);
		try
		{
			// Text boxes yield their whole text, not just the highlighted part.
			if (SourceControl is RichTextBox || SourceControl is TextBox)
			{
				return SourceControl.Text;
			}
			// Any other source control is treated as a DataGridView.
			DataGridView dataGridView = SourceControl as DataGridView;
			if (dataGridView.SelectedCells.Count == 0)
			{
				// With no cell selected, a fixed string from StringTable is returned instead of
				// null.
				return StringTable.GetString(17920);
			}
			DataGridViewCell dataGridViewCell = dataGridView.SelectedCells[TableAccessor.IntAt(0)];
			// Only the row of the chosen cell matters, because the value is read from a fixed
			// column index; selecting any cell in a row yields that row's value in that column.
			result = dataGridView[TableAccessor.IntAt(0), dataGridViewCell.RowIndex].Value.ToString();
			return result;
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ExtraAspectFour.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				// Return hands back whatever OnException placed in ReturnValue, so the aspect
				// decides the result after a failure.
				return (string)method_.ReturnValue;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				return result;
			default:
				return (string)method_.ReturnValue;
			}
		}
		finally
		{
			TracingAspectSetFive.ExtraAspectFour.OnExit(method_);
		}
	}

	/// <summary>
	/// The container is released only on explicit disposal; when disposing is false, managed
	/// components are left alone, and the base menu always gets to release its own resources.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates the container that Dispose releases. This wrapper's switch has no default case, so
	/// an unexpected FlowBehavior swallows the exception and falls through to the end of the
	/// method.
	/// </summary>
	private void InitializeComponent()
	{
		MethodExecutionArgs method_ = new MethodExecutionArgs(null, Arguments.Empty);
		TracingAspectSetFive.ExtraAspectFive.OnEntry(method_);
		try
		{
			components = new System.ComponentModel.Container();
		}
		catch (Exception e)
		{
			method_.Exception = e;
			TracingAspectSetFive.ExtraAspectFive.OnException(method_);
			switch (method_.FlowBehavior)
			{
			case FlowBehavior.Return:
				method_.Exception = null;
				break;
			case FlowBehavior.Default:
			case FlowBehavior.RethrowException:
				throw;
			case FlowBehavior.ThrowException:
				throw method_.Exception;
			case FlowBehavior.Continue:
				method_.Exception = null;
				break;
			}
		}
		finally
		{
			TracingAspectSetFive.ExtraAspectFive.OnExit(method_);
		}
	}
}
