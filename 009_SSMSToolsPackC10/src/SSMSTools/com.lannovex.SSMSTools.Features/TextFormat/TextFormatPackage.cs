using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.TextFormat;

[ComVisible(false)]
public partial class KeywordCaseFormatter : Twin
{
    private SortedList<int, int> _stringsLocation = new SortedList<int, int>();
    private UIConnectionInfo ci;
    private bool _IsSqCmdMode = false;
    private Dictionary<char, List<string>> _lstWords;
    private SortedList<int, int> _commentsLocation = new SortedList<int, int>();

    public override ApplicationSettingsBase Settings
    {
        get { return TextFormatSettings.Default(); }
    }

    private bool FormatSql()
    {
        // Nothing to do when the feature is off, both formatting options are off, or no document
        // is open.
        if (!TextFormatSettings.Default().Enabled || (!TextFormatSettings.Default().FormatDatabaseObjects && !TextFormatSettings.Default().FormatKeywords) || Context.Application.ActiveDocument == null)
        {
            return false;
        }

        TextDocument textDocument = Tie.GetTextDocument(Context.Application.ActiveWindow);

        if (textDocument == null)
        {
            return false;
        }

        // An empty selection means the whole document is formatted.
        var text = textDocument.Selection.Text.Length == 0;
        string textInEditor = "";
        EditPoint selectionStart = null, selectionEnd = null;
        int selectionActivePoint = 1;

        if (text)
        {
            selectionStart = textDocument.StartPoint.CreateEditPoint();
            selectionEnd = textDocument.EndPoint.CreateEditPoint();
            textInEditor = selectionStart.GetText(selectionEnd);
        }
        else
        {
            selectionStart = textDocument.Selection.AnchorPoint.CreateEditPoint();
            selectionEnd = textDocument.Selection.ActivePoint.CreateEditPoint();
            textInEditor = textDocument.Selection.Text;
        }

        // The caret offset is saved before the replace, so it can be restored afterwards.
        selectionActivePoint = textDocument.Selection.ActivePoint.AbsoluteCharOffset;

        // Span offsets are indexes into exactly this string. For a selection they are relative to
        // the selection start, not the document.
        SearchCommentsStrings(textInEditor);

        if (TextFormatSettings.Default().FormatKeywords)
        {
            InitAddinSettings();
        }

        if (TextFormatSettings.Default().FormatDatabaseObjects)
        {
            SearchDatabaseObject();
        }

        textInEditor = FormatText(textInEditor);

        // Any open undo context is closed, so the replacement becomes a single undo step of its
        // own.
        if (Context.Application.UndoContext.IsOpen)
        {
            Context.Application.UndoContext.Close();
        }

        Context.Application.UndoContext.Open("Close Sql Name", false);

        selectionStart.ReplaceText(selectionEnd, textInEditor, (int)vsEPReplaceTextOptions.vsEPReplaceTextAutoformat);

        if (text)
        {
            // If the text got shorter than the old caret offset, the caret goes to the end
            // instead.
            if (selectionActivePoint > selectionEnd.AbsoluteCharOffset)
            {
                textDocument.Selection.EndOfDocument(false);
            }
            else
            {
                textDocument.Selection.MoveToAbsoluteOffset(selectionActivePoint, false);
            }
        }

        if (Context.Application.UndoContext.IsOpen)
        {
            Context.Application.UndoContext.Close();
        }

        return true;
    }

    private String FormatText(string source)
    {
        char[] strTmp = (source + " ").ToCharArray();
        int firstChar = strTmp.Length;
        StringBuilder strWord = new StringBuilder(50);
        bool position = false;
        bool formatKeywords = TextFormatSettings.Default().FormatKeywords;
        bool formatDatabaseObjects = TextFormatSettings.Default().FormatDatabaseObjects;

        for (int i = 0; i < firstChar; i++)
        {
            // This jumps i to the last char of the next comment span once i reaches its start.
            // Spans are consumed front to back and removed, so SearchCommentsStrings must have
            // filled them for this same text before each call.
            int idx = GetPositionCommentString(i);

            if (idx < firstChar)
            {
                // idx == i means i is not inside a comment span.
                if (idx == i)
                {
                    if (strTmp[idx] == '[')
                    {
                        // The opening bracket itself is skipped. Comment-span skipping stays off
                        // until the matching ']' clears the flag.
                        idx += 1;
                        position = true;
                    }
                    else if (strTmp[idx] == ']')
                    {
                        position = false;
                    }
                    else if (!position)
                    {
                        // Outside brackets, the comments list is consulted too. Landing at or past
                        // the end of the buffer stops the scan.
                        idx = GetPositionBracket(i);

                        if (idx >= firstChar)
                        {
                            break;
                        }
                    }
                }

                // The for increment then resumes on the first char after the skipped span.
                i = idx;

                char strChar = strTmp[i];

                // '.', '#' and '@' count as word chars, so dotted names, temp tables and variables
                // stay one word.
                if (char.IsLetterOrDigit(strChar) || strChar == '_' || strChar == '.' || strChar == '#' || strChar == '@')
                {
                    strWord.Append(strChar);

                    if (strWord.Length == 2 && strWord.ToString() == "CATE")
                    {
                        strWord.Length = 0;
                    }
                }
                else if (strWord.Length > 0)
                {
                    // Object formatting wins. Keyword casing runs only when it did not handle the
                    // word.
                    var resultCombo = false;

                    if (formatDatabaseObjects)
                    {
                        resultCombo = TryFormatTableColumnOrAlias(strTmp, strWord.ToString(), i);
                    }

                    if (formatKeywords)
                    {
                        if (!resultCombo)
                        {
                            resultCombo = CombineTableColumn(strTmp, strWord.ToString(), i);
                        }
                    }

                    strWord.Length = 0;
                }
            }
            else
            {
                break;
            }
        }

        // Drops the padding space added at the start.
        return new String(strTmp, 0, strTmp.Length - 1);
    }

    private void AddToolbarButtonTSQLFormater()
    {
        if (Context.Menus.MenuBar != null)
        {
            CommandBar commandBarSql = Context.Menus.Commands.GetCommandBar(Context.Menus.MenuBar, ConstantsExtensions.MenuQueryExecute).CommandBar;
            Binding command = Context.Menus.Commands.CreateToolbarCommand(vsCommandControlType.vsCommandControlTypeButton, "TSQLFormaterToolstrip1", Resources.miFormatSql_Text, Resources.TextFormat1, 260, "");
            command.AddToCommandBar(commandBarSql);
            command.AddCommand(new Binding.ClickHandler(StartSettings));
        }
    }

    private void AddTextFormatMenu()
    {
        Binding command = Context.Menus.Commands.CreateMenuCommand(vsCommandControlType.vsCommandControlTypeButton, "SSMSToolsTextFormatPackage1", Resources.btnTextFormat_Text, Resources.btnTextFormat_Text, 0, Context.Keyboard.EditorScope + TextFormatSettings.Default().FormatKeywordsShortCut, vsCommandStyle.vsCommandStyleText);
        command.AddCommand(new Binding.ClickHandler(FormatSql));
        command.AddToPopup(Context.Menus.ToolsMenu, Context.Menus.ToolsMenu.Controls.Count + 1, true);
    }

    private bool StartSettings()
    {
        bool OK;

        using (OptionsDialog2 settingsWindow = new OptionsDialog2())
        {
            settingsWindow.ShowDialog();
            OK = true;
        }

        return OK;
    }

    private void SearchCommentsStrings(String source)
    {
        _commentsLocation.Clear();
        _stringsLocation.Clear();
        Regex reComments = new Regex(@"(((/\*)+?[\w\W]+?(\*/)+)|(--.*))", RegexOptions.IgnoreCase | RegexOptions.Compiled);
        MatchCollection mc = reComments.Matches(source);
        int strIdx = 0;
        int strPos = -1;

        foreach (Match m in mc)
        {
            if (m.Value[0] == '-' && strPos == m.Index)
            {
                _commentsLocation[strIdx] = _commentsLocation[strIdx] + m.Length;
                _stringsLocation[strIdx] = _stringsLocation[strIdx] + m.Length;
                continue;
            }

            // Keys are start offsets. Matches never overlap, so Add never sees a duplicate key.
            _commentsLocation.Add(m.Index, m.Length);
            strPos = m.Index + m.Length;

            if (m.Value[0] != '[')
            {
                _stringsLocation.Add(m.Index, m.Length);
            }

            strIdx = m.Index;
        }
    }

    private bool CombineTableColumn(char[] strTmp, string strWord, int index)
    {
        char startFormat;
        bool setToUpper = TextFormatSettings.Default().SetToUpper;

        // Keywords are stored uppercased, so the lookup ignores case while the text keeps its own
        // chars until rewritten.
        strWord = strWord.ToUpper();
        startFormat = strWord[0];

        // The first char may be a digit, '#', '@' or '.', which have no bucket.
        if (_lstWords.ContainsKey(startFormat))
        {
            if (_lstWords[startFormat].Contains(strWord))
            {
                // index is the delimiter after the word. For example, "from x" flushes at i = 4
                // and rewrites chars 0..3.
                for (int i = index - strWord.Length; i < index; i++)
                {
                    if (setToUpper)
                    {
                        strTmp[i] = char.ToUpper(strTmp[i]);
                    }
                    else
                    {
                        strTmp[i] = char.ToLower(strTmp[i]);
                    }
                }

                return true;
            }
        }

        return false;
    }

    private void SearchDatabaseObject()
    {
    }

    private int GetPositionCommentString(int position)
    {
        if (_stringsLocation.Count > 0)
        {
            int key = _stringsLocation.Keys[0];

            if (position >= key)
            {
                int endPosition = key + _stringsLocation[key] - 1;
                position = endPosition;
                _stringsLocation.RemoveAt(0);
            }
        }

        return position;
    }

    private int GetPositionBracket(int idx)
    {
        if (_commentsLocation.Count > 0)
        {
            int key = _commentsLocation.Keys[0];

            if (idx >= key)
            {
                int endPosition = key + _commentsLocation[key] - 1;
                idx = endPosition;
                _commentsLocation.RemoveAt(0);
            }
        }

        return idx;
    }

    private void InitAddinSettings()
    {
        // Keywords are bucketed by uppercased first letter, so CombineTableColumn only scans words
        // sharing the first char. An empty keyword would throw at word[0].
        _lstWords = new Dictionary<char, List<string>>(TextFormatSettings.Default().ActiveKeyWords.Count);

        foreach (string word in TextFormatSettings.Default().ActiveKeyWords)
        {
            char firstChar = char.ToUpper(word[0]);

            if (!_lstWords.ContainsKey(firstChar))
            {
                _lstWords.Add(firstChar, new List<string>());
            }
            _lstWords[firstChar].Add(word.ToUpper());
        }

        // Empty buckets for 'A'..'Z' and '_' are always present.
        for (int i = 65; i <= 90; i++)
        {
            char c = (char)i;
            if (!_lstWords.ContainsKey(c))
            {
                _lstWords.Add(c, new List<string>());
            }
        }

        if (!_lstWords.ContainsKey('_'))
        {
            _lstWords.Add('_', new List<string>());
        }
    }

    private bool ConnectionChanged(Couple args)
    {
        Context.Connections.SetConnection(ci, args);
        _IsSqCmdMode = false;
        return true;
    }

    public override void GetFirst()
    {
    }

    private void SelectSqlBoundaries(bool isSqlSelected, TextSelection activeSelection, bool formated, ref bool successFormated)
    {
    }

    private void TryFormatWords(string eventArgsClickedItemText, TextSelection activePointObject, bool messageBefore)
    {
        if (Context.Application.ActiveWindow.Document == null)
        {
            return;
        }

        TextDocument textDocument = Tie.GetTextDocument(Context.Application.ActiveWindow);
        // Only SQL editor windows are touched.
        if ((textDocument != null) && (textDocument.Language.ToUpper() == "SQL"))
        {
            if (eventArgsClickedItemText == "&SetSpace" || eventArgsClickedItemText == "&RemoveSpace" || eventArgsClickedItemText == "S&et Last Word to Upper" || eventArgsClickedItemText == "Set Last W&ord to Lower")
            {
                EditPoint realPosition = activePointObject.ActivePoint.CreateEditPoint();
                EditPoint wordStart = realPosition.CreateEditPoint();
                // The word just left of the caret is the one recased.
                wordStart.WordLeft(1);
                string currentWord = wordStart.GetText(realPosition).Trim().ToUpper();
                if (TextFormatSettings.Default().ActiveKeyWords.Contains(currentWord))
                {
                    wordStart.Delete(currentWord.Length);
                    if (TextFormatSettings.Default().SetToUpper)
                    {
                        wordStart.Insert(currentWord);
                    }
                    else
                    {
                        wordStart.Insert(currentWord.ToLower());
                    }
                }
            }
        }
    }
}
