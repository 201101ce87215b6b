/*
 * Formats T-SQL in the active editor and wires that feature into the menus.
 * AddFeatureMenuItemToMainMenu adds a Tools menu button with a keyboard shortcut that runs
 * DocumentProcessing, and AddFeatureMenuItem adds an editor context-menu button that runs
 * OnInvokeSettings, which opens the settings dialog. DocumentProcessing takes the selection or the
 * whole document, passes it through ProcessText, and then either reports parse errors or replaces
 * the text inside one undo context. The token type fields, and GetNewToken which compares against
 * them, depend on InitializeTSQLTokenTypeValues having run first; until then they hold the enum's
 * default value.
 */
using System;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.CommandBars;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using EnvDTE;
using SSMSToolsPackLocalization;
using SSMSToolsPackProgramSettings;
using SSMSToolsPackFeatures.TextFormat;
using EnvDTE80;

/// <summary>
/// Command for the text format feature
/// </summary>
[ComVisible(false)]
public partial class SqlFormatCommand : Quad
{
    /// <summary>
    /// Maps each TSqlTokenType name to its integer value; it must be assigned before
    /// InitializeTSQLTokenTypeValues runs, because that method only writes into it.
    /// </summary>
    private Dictionary<string, int> tokenCache;

    private TSqlTokenType SELECT;
    private TSqlTokenType INTO;
    private TSqlTokenType FROM;
    private TSqlTokenType GO;
    private TSqlTokenType EXEC;
    private TSqlTokenType CROSS;
    private TSqlTokenType JOIN;
    private TSqlTokenType APPLY;
    private TSqlTokenType INSERT;
    private TSqlTokenType OVER;

    /// <summary>
    /// Holds upper-cased active keywords keyed by their upper-cased first character;
    /// PreInitializePopupForm rebuilds it each time the settings dialog opens.
    /// </summary>
    Dictionary<char, List<string>> ApprovedKeywords;

    static SqlFormatCommand()
    {
        // Runs once, before the type is first used, and stores a resource string under the
        // shortcut-context key of the shared settings' Context.
        TextFormatSettings.GetSettings().Context[LanguageFormattingType.TextFormatShortCutContext] = TranslationResourceEN.resourceStringsTextFormatSettingsOnPopup[4];
    }

    /// <summary>
    /// Fills the token type cache and the token type fields
    /// </summary>
    private void InitializeTSQLTokenTypeValues()
    {
        Array oArray = Enum.GetValues(typeof(TSqlTokenType));
        for (int i = 0; i < oArray.Length; ++i)
        {
            // Each enum value is cast to int and its name looked up, so the cache is keyed by name
            // with the numeric code as value.
            int iCode = (int)oArray.GetValue(i);
            string sName = Enum.GetName(typeof(TSqlTokenType), iCode);
            tokenCache[sName] = iCode;
        }

        // Each lookup throws KeyNotFoundException if the enum has no member of that exact name.
        SELECT = (TSqlTokenType)tokenCache[@"SELECT"];
        INTO = (TSqlTokenType)tokenCache[@"INTO"];
        FROM = (TSqlTokenType)tokenCache[@"FROM"];
        GO = (TSqlTokenType)tokenCache[@"GO"];
        EXEC = (TSqlTokenType)tokenCache[@"EXEC"];
        CROSS = (TSqlTokenType)tokenCache[@"CROSS"];
        JOIN = (TSqlTokenType)tokenCache[@"JOIN"];
        APPLY = (TSqlTokenType)tokenCache[@"APPLY"];
        INSERT = (TSqlTokenType)tokenCache[@"INSERT"];
        OVER = (TSqlTokenType)tokenCache[@"OVER"];
    }


    /// <summary>
    /// Gets application settings
    /// </summary>
    public override ApplicationSettingsBase ApplicationSettings
    {
        get
        {
            return TextFormatSettings.GetSettings();
        }
    }

	/// <summary>
	///  Adds menu item for the current feature with its event handler
	/// </summary>
	private void AddFeatureMenuItem()
	{
		// With no shell service, no context-menu item is created and the settings dialog can't be
		// reached from the editor menu.
		if (Third.Menus.ShellService == null)
		{
			return;
		}

		// Getting SSMS standard Text Editor context menu
		CommandBar containerByPath = Third.Menus.MenuHandler.GetCommandBarByPath(Third.Menus.ShellService, RegistryRule.PathToEditorContextMenu).CommandBar;

		// Adding custom menu item to the Text Editor context menu
        Match2 commandEventInfo = Third.Menus.MenuHandler.CreateControl(
			vsCommandControlType.vsCommandControlTypeButton,
			TranslationResourceEN.resourceStringsPopupMenuEvent[9],
            TranslationResourceEN.resourceStringsPopupMenuEvent[14],
            TranslationResourceEN.resourceStringsPopupMenuEvent[18],
            (int)vsCommandStyle.vsCommandStyleText,
			string.Empty);

		commandEventInfo.AddBottomOf(containerByPath);
		// A click on this button opens the settings dialog rather than running the formatter.
		commandEventInfo.First(new Match2.ClickHandler(OnInvokeSettings));
	}


    /// <summary>
    /// Adds menu item for the current feature to the main menu with its event handler and feature shortcut
    /// </summary>
    private void AddFeatureMenuItemToMainMenu()
    {
        // Adding custom menu item to the Tools main menu
        Match2 commandEventInfo = Third.Menus.MenuHandler.CreateControlWithShortcut(
			vsCommandControlType.vsCommandControlTypeButton,
			TranslationResourceEN.resourceStringsPopupMenuEvent[14],
            TranslationResourceEN.resourceStringsPopupMenuEvent[30],              
            TranslationResourceEN.resourceStringsPopupMenuEvent[34],                
            0,
			string.Concat(Third.Shortcuts.Prefix, TextFormatSettings.GetSettings().FormatKeywordsShortCut),
			vsCommandStyle.vsCommandStyleText);

        // The shortcut is the shared prefix joined to the configured key, so changing
        // FormatKeywordsShortCut changes what triggers DocumentProcessing.
        commandEventInfo.First(new Match2.ClickHandler(DocumentProcessing));
        // The position is one past the current control count, so the item goes after every
        // existing Tools menu entry.
        commandEventInfo.InsertInto(Third.Menus.ToolsMenu, Third.Menus.ToolsMenu.Controls.Count + 1, true);
    }


    /// <summary>
    /// Processing user's requirement to load settings
    /// </summary>
    /// <returns>True when the settings dialog was handled</returns>
    private bool OnInvokeSettings()
    {
        // PreInitializePopupForm is handed to the form as an Action, so ApprovedKeywords is
        // rebuilt from the current settings when the form invokes it.
        using (GridHandlers form = new GridHandlers(new Action(PreInitializePopupForm)))
        {
            if (form.ShowDialog() == DialogResult.OK)
            {
                bool isEditorEnhanced = WindowHelpers.IsEditorEnhanced();
                // Refreshes with the enhanced flag and its negation, so exactly one of the two
                // arguments is true.
                Third.EditorSettings.Refresh(isEditorEnhanced, !isEditorEnhanced);
            }
        }

        // Returns true whether the dialog was confirmed or cancelled.
        return true;
    }


    /// <summary>
    /// Main processing of document
    /// </summary>
    /// <returns>True if formatting was processed</returns>
    private bool DocumentProcessing()
    {
        // Stops when the feature is disabled, when none of the three formatting options is on, or
        // when no document is active.
        if (!TextFormatSettings.GetSettings().Enabled ||
			(!TextFormatSettings.GetSettings().FormatDatabaseObjects && !TextFormatSettings.GetSettings().FormatKeywords && !TextFormatSettings.GetSettings().AddSemicolonsToStatements) ||
			Third.Application.ActiveDocument == null)
        {
            return false;
        }

        TextDocument docWindow = C12Link.First(Third.Application.ActiveWindow);

        // A null here means the active window yields no text document, so there is nothing to
        // format.
        if (docWindow == null)
        {
            return false;
        }

        string textToProcess = "";
        int line = 0;
        int offset = 0;
        IList<ParseError> errors = null;
        EditPoint start = null;
        EditPoint end = null;

        // A non-empty selection limits formatting to the span from anchor to caret; otherwise the
        // whole document is used.
        if (docWindow.Selection.Text.Length != 0)
        {
            // Get text of selection
            start = docWindow.Selection.AnchorPoint.CreateEditPoint();
            end = docWindow.Selection.ActivePoint.CreateEditPoint();
        }
        else
        {
            // Get text of whole document
            start = docWindow.StartPoint.CreateEditPoint();
            end = docWindow.EndPoint.CreateEditPoint();
        }

        // Math.Abs is needed because the anchor can lie below the caret when text was selected
        // upward, which makes the line difference negative.
        if (TextFormatSettings.GetSettings().ShowLongDurationWarning && Math.Abs(end.Line - start.Line) > OtherConstants.MaximumLinesToProcess)
        {
            string[] longDurationWarningMessage = {TranslationResourceEN.resourceStringsPopupFormatMode[38],
												Environment.NewLine,
												TranslationResourceEN.resourceStringsPopupFormatMode[39],
												Environment.NewLine,
												TranslationResourceEN.resourceStringsPopupFormatMode[16]};

            if (MessageBox.Show(String.Concat(longDurationWarningMessage), TranslationResourceEN.resourceStringsPopupFormatMode[17],
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
				// Processing was interrupted by user
                return false;
            }
        }

        textToProcess = start.GetText(end);

        // Collect list of errors
        string errorList = "";

        // Keep cursor position
        line = docWindow.Selection.ActivePoint.Line;
        // The caret line and offset are saved before the replacement so the caret can be put back
        // at the same coordinates afterwards.
        offset = docWindow.Selection.ActivePoint.LineCharOffset;

        textToProcess = ProcessText(textToProcess, out errors);

        if (errors.Count > 0)
        {
            foreach (ParseError error in errors)
            {
                string[] errorLine = {errorList,
                                    "Line ",
                                    error.Line.ToString(),
                                    ", column ",
                                    error.Column.ToString(),
                                    ": ",
                                    error.Message,
                                    Environment.NewLine};

                errorList = String.Concat(errorLine);
            }

            // Errors occurred so let's inform about it
            string[] errorMessage = {TranslationResourceEN.resourceStringsPopupFormatMode[42],
									Environment.NewLine,
									errorList,
									Environment.NewLine,
									TranslationResourceEN.resourceStringsPopupFormatMode[26]};

            if (MessageBox.Show(String.Concat(errorMessage), TranslationResourceEN.resourceStringsPopupFormatMode[17],
                MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
            {
                // Answering Yes moves the caret to the first reported error; either way the text
                // is left unchanged and false is returned.
                docWindow.Selection.MoveToLineAndOffset(errors[0].Line, errors[0].Column, false);
            }

            return false;
        }

        // Remove previous text and insert new one
        if (Third.Application.UndoContext.IsOpen)
        {
            // Any already-open undo context is closed first, so the replacement forms its own undo
            // step.
            Third.Application.UndoContext.Close();
        }

        Third.Application.UndoContext.Open(TranslationResourceEN.resourceStringsPopupFormatMode[41], false);

        // Replaces the whole span with the formatted text, using the editor's autoformat replace
        // option.
        start.ReplaceText(end, textToProcess, (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);

        // Restore cursor position
        docWindow.Selection.MoveToLineAndOffset(line, offset, false);

        if (Third.Application.UndoContext.IsOpen)
        {
            // Closing the context here groups the replacement and the caret move into one undo
            // entry.
            Third.Application.UndoContext.Close();
        }

        return true;
    }


    /// <summary>
    /// Executing nested loops for adding all TSqlStatements to get correct indexes
    /// </summary>
    /// <param name="curStatement">Current TSqlStatement</param>
    /// <param name="p">List with nested elements</param>
    private void AddAllStatements(TSqlStatement curStatement, List<TSqlStatement> p)
    {
        // Null children are skipped, which ends recursion on empty branches.
        if (curStatement == null)
        { 
            return; 
        }

        // The parent is added before its children, so the list is in depth-first pre-order, e.g.
        // an IF statement comes before the statements in its branches.
        p.Add(curStatement);

        PropertyInfo[] tp = curStatement.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

        for (int i = 0; i < tp.Length; i++)
        {
            PropertyInfo pi = tp[i];
            // Only public instance properties typed as TSqlStatement, one of its subclasses, or
            // StatementList are followed; other properties are ignored.
            if (pi.PropertyType == typeof(TSqlStatement) ||
                pi.PropertyType.IsSubclassOf(typeof(TSqlStatement)) ||
                pi.PropertyType == typeof(StatementList))
            {
                object value = pi.GetValue(curStatement, null);

                if (value != null)
                {
                    if (pi.PropertyType == typeof(StatementList))
                    {
                        // For a StatementList, every contained statement is recursed into in list
                        // order.
                        foreach (TSqlStatement item in (value as StatementList).Statements)
                        {
                            AddAllStatements(item, p);
                        }
                    }
                    else
                    {
                        AddAllStatements(value as TSqlStatement, p);
                    }
                }
            }
        }
    }


    /// <summary>
    /// Returns the replacement token when keywords are to be fully qualified
    /// </summary>
    /// <param name="original">Original token</param>
    /// <returns>New token</returns>
    private TSqlParserToken GetNewToken(TSqlParserToken original)
    {
        // With FullyQualifyKeywords off, every token is returned unchanged.
        if (!TextFormatSettings.GetSettings().FullyQualifyKeywords)
        {
            // Nothing to do with token
            return original;
        }

        if (original.TokenType == CROSS)
        {
            // The new token keeps the original offset, line and column, so only its type and text
            // change; CROSS becomes JOIN here.
            return new TSqlParserToken(JOIN, original.Offset, @"JOIN", original.Line, original.Column);
        }

        if (original.TokenType == OVER)
        {
            return new TSqlParserToken(APPLY, original.Offset, @"APPLY", original.Line, original.Column);
        }

        if (original.TokenType == INTO)
        {
            return new TSqlParserToken(INSERT, original.Offset, @"INSERT", original.Line, original.Column);
        }

        return original;
    }


    /// <summary>
    /// Makes initial steps before form launch
    /// </summary>
    internal void PreInitializePopupForm()
    {
        // The capacity is the keyword count, an upper bound because keywords sharing a first
        // letter share one entry.
        ApprovedKeywords = new Dictionary<char, List<string>>(TextFormatSettings.GetSettings().ActiveKeyWords.Count);

        foreach (string keyword in TextFormatSettings.GetSettings().ActiveKeyWords)
        {
            // keyword[0] throws on an empty string, so every active keyword must be non-empty;
            // e.g. "select" and "Set" both land under 'S' as "SELECT" and "SET".
            char keywordChar = Char.ToUpper(keyword[0]);
            if (!ApprovedKeywords.ContainsKey(keywordChar))
            {
                ApprovedKeywords.Add(keywordChar, new List<string>());
            }

            ApprovedKeywords[keywordChar].Add(keyword.ToUpper());
        }

        // Makes sure each letter from 'B' to 'V' inclusive, 21 letters in all, has at least an
        // empty list, so lookups by those letters find an entry.
        for (int i = 'B'; i <= 'V'; ++i)
        {
            char charKeyword = (char)i;
            if (!ApprovedKeywords.ContainsKey(charKeyword))
            {
                ApprovedKeywords.Add(charKeyword, new List<string>());
            }
        }

        if (!ApprovedKeywords.ContainsKey('S'))
        {
            ApprovedKeywords.Add('S', new List<string>());
        }
    }

}
