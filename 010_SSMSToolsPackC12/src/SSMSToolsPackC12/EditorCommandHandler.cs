/*
 * Editor command handlers for the T-SQL editor: one closes open countdown forms, and one expands a
 * '*' just before the caret when TAB or RETURN is pressed. The star expansion parses the statement
 * around the caret, walks it with query, FROM-clause and CTE visitors, and passes the star and the
 * collected items to c. On a parse failure it shows an error in a countdown form. The helpers
 * build a preview message and bracket-quote identifiers, and they share the lazily cached
 * delegates of PredicateCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VSConstants = Microsoft.VisualStudio.VSConstants;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using System.Drawing;
using Microsoft.VisualStudio.TextManager.Interop;
using SSMSToolsPackFeatures.EdPlus;
using EnvDTE;

internal sealed partial class EditorCommandHandler
{
	/// <summary>
	/// Always returns false, even after closing forms, and any exception from closing is swallowed.
	/// </summary>
	private bool CloseCountdownForms(VSConstants.VSStd2KCmdID commandId, IVsTextView textView, System.IntPtr variantIn)
	{
		try
		{
			IEnumerable<Form> openForms = Application.OpenForms.Cast<Form>();
			Func<Form, bool> filter;
			if ((filter = EditorCommandHandler.PredicateCache.ResultFormFilter) == null)
			{
				filter = (EditorCommandHandler.PredicateCache.ResultFormFilter = new Func<Form, bool>(EditorCommandHandler.PredicateCache.Instance.IsResultWindow));
			}
			// The matches are copied with ToList first, because closing a form removes it from
			// Application.OpenForms while that collection would otherwise be enumerated.
			using (IEnumerator<Form> enumerator = openForms.Where(filter).ToList().GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					enumerator.Current.Close();
				}
			}
		}
		catch
		{
		}
		return false;
	}

	private bool ExpandStar(VSConstants.VSStd2KCmdID commandId, IVsTextView textView, System.IntPtr variantIn)
	{
		bool handled = false;
		// The command passes through when EnableExpandStar is 0, when it is 1 and the key is not
		// TAB, or when it is 2 and the key is not RETURN; other values allow both keys.
		if (!C12EdPlusSettings.a().Enabled || C12EdPlusSettings.a().EnableExpandStar == 0 || (C12EdPlusSettings.a().EnableExpandStar == 1 && commandId != VSConstants.VSStd2KCmdID.TAB) || (C12EdPlusSettings.a().EnableExpandStar == 2 && commandId != VSConstants.VSStd2KCmdID.RETURN))
		{
			handled = false;
		}
		else
		{
			int line;
			int column;
			textView.GetCaretPos(out line, out column);
			IVsTextLines buffer;
			textView.GetBuffer(out buffer);
			string textBeforeCaret = null;
			bool starFound;
			// When the caret is past the second column, the two characters ending at the caret are
			// read. For example, caret column 5 reads columns 3 to 5, and the second character
			// must be '*'. Nearer the line start, only the single preceding character is read.
			if (column > 1)
			{
				buffer.GetLineText(line, column - 2, line, column, out textBeforeCaret);
				starFound = textBeforeCaret != null && textBeforeCaret != StringTable.fi(75236) && textBeforeCaret[1] == '*';
			}
			else
			{
				buffer.GetLineText(line, column - 1, line, column, out textBeforeCaret);
				starFound = textBeforeCaret == "*";
			}
			if (!starFound)
			{
				handled = false;
			}
			else
			{
				int lineCount;
				buffer.GetLineCount(out lineCount);
				int lastLineLength;
				// The edit points span the whole buffer, from the origin to the end of the last
				// line, so the parser sees all the text and can find the statement containing the
				// caret.
				buffer.GetLengthOfLine(lineCount - 1, out lastLineLength);
				object startPoint;
				buffer.CreateEditPoint(0, 0, out startPoint);
				object endPoint;
				buffer.CreateEditPoint(lineCount - 1, lastLineLength, out endPoint);
				ParseError parseError;
				// The caret line and column from GetCaretPos are zero-based, so both are shifted
				// by one before they are passed in.
				TSqlStatement statement = EdPlusFeatures.k(startPoint as EditPoint, endPoint as EditPoint, line + 1, column + 1, out parseError);
				if (statement == null)
				{
					string message = "";
					// A null statement with no parse error means the caret is not inside any
					// statement, so only a generic message is shown.
					if (parseError == null)
					{
						message = string.Concat("No T-SQL statement was detected.", Environment.NewLine);
					}
					else
					{
						message = string.Concat(new object[]
						{
							"Parsing error at: ",
							Environment.NewLine,
							"Message: ",
							parseError.Message,
							", Line: ",
							parseError.Line,
							", Column: ",
							parseError.Column,
							".",
							Environment.NewLine
						});
					}
					C12CountdownForm countdownForm = new C12CountdownForm(393);
					countdownForm.ShowError(message);
					countdownForm.Show(C12Link.e);
					handled = false;
				}
				else
				{
					QueryTreeVisitor queryVisitor = new QueryTreeVisitor(line, column);
					statement.Accept(queryVisitor);
					// Both a star reference and its enclosing statement must be found at the
					// caret, otherwise the key is left to its default action.
					if (queryVisitor.GetSelectStar() == null || queryVisitor.GetStatement() == null)
					{
						handled = false;
					}
					else
					{
						C12FromClauseVisitor fromVisitor = new C12FromClauseVisitor(line, column);
						FromClause fromClause = queryVisitor.GetFromClause();
						if (fromClause == null)
						{
							handled = false;
						}
						else
						{
							fromClause.Accept(fromVisitor);
							// This visitor is given the FROM items so that it can work with them
							// while it walks the whole statement for CTE columns.
							CteColumnVisitor cteVisitor = new CteColumnVisitor(fromVisitor.GetItems(), line, column);
							queryVisitor.GetStatement().Accept(cteVisitor);
							handled = this.c(textView, buffer, queryVisitor.GetSelectStar(), fromVisitor.GetItems());
						}
					}
				}
			}
		}
		return handled;
	}

	private void ShowExpansionPreview(List<DerivedTableInfo> tables, string defaultServer, string defaultDatabase)
	{
		// An empty list shows nothing. Otherwise each entry is numbered from 1, and an empty
		// server or database name is replaced by the supplied default.
		if (tables.Count != 0)
		{
			string text = string.Concat(new object[]
			{
				"\"Star Expansion Columns\" performs expanding the star references:",
				Environment.NewLine,
				Environment.NewLine
			});
			int num = 1;
			using (List<DerivedTableInfo>.Enumerator enumerator = tables.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					DerivedTableInfo current = enumerator.Current;
					text = text + num.ToString() + ". '";
					if (current.Server != "")
					{
						text = text + current.Server + "'.";
					}
					else
					{
						text = text + defaultServer + "'.";
					}
					if (current.DatabaseName != "")
					{
						text = text + current.DatabaseName + "'.";
					}
					else
					{
						text = text + defaultDatabase + "'.";
					}
					if (current.SchemaName != "")
					{
						text = text + current.SchemaName + "'.";
					}
					else
					{
						text += "'.*'.";
					}
					if (current.ObjectName != "")
					{
						text += current.ObjectName;
					}
					text += Environment.NewLine;
					num++;
				}
			}
			text = string.Concat(new string[]
			{
				text,
				Environment.NewLine,
				"Press the \"OK\" button to confirm.",
				Environment.NewLine,
				"Press the \"Cancel\" button to quit.",
				Environment.NewLine,
				StringTable.fi(75407)
			});
			C12CountdownForm countdownForm = new C12CountdownForm(584);
			countdownForm.ShowMessage(text, Color.Black);
			countdownForm.Show(C12Link.e);
		}
	}

	private string QuoteIdentifier(string name)
	{
		string result;
		if (name != "")
		{
			char first = name.First<char>();
			// A name is returned unchanged only if it starts with a letter, '@' or '#' and every
			// character is a letter, digit, '#', '_', '@' or '$'. Otherwise it is wrapped in
			// brackets, so "Order Date" becomes "[Order Date]" and "_id" becomes "[_id]". An empty
			// name is returned as is.
			bool validStart = (char.IsLetter(first) || first.Equals('@')) || first.Equals('#');
			Func<char, bool> test;
			if ((test = EditorCommandHandler.PredicateCache.IdentifierCharTest) == null)
			{
				test = (EditorCommandHandler.PredicateCache.IdentifierCharTest = new Func<char, bool>(EditorCommandHandler.PredicateCache.Instance.IsIdentifierChar));
			}
			bool validChars = name.All(test);
			if (validStart && validChars)
			{
				result = name;
			}
			else
			{
				result = string.Concat(new string[]
				{
					"[",
					name,
					"]"
				});
			}
		}
		else
		{
			result = name;
		}
		return result;
	}

	[System.Serializable]
	private sealed class PredicateCache
	{
		public static readonly EditorCommandHandler.PredicateCache Instance = new EditorCommandHandler.PredicateCache();

		public static Func<Form, bool> ResultFormFilter;

		public static Func<char, bool> IdentifierCharTest;

		internal bool IsResultWindow(Form form)
		{
			return form is C12CountdownForm;
		}

		internal bool IsIdentifierChar(char c)
		{
			return char.IsLetterOrDigit(c) || c.Equals('#') || c.Equals('_') || c.Equals('@') || c.Equals('$');
		}
	}
}
