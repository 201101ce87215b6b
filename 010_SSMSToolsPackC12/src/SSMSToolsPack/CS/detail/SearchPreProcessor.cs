/*
 * Adds the tab-management commands to the editor's context menus and sorts collected query tabs by
 * configurable keys. AddDocumentTabMenuItems creates five buttons and binds each to a handler.
 * Rename, apply-to-all and apply-to-active go on the document tab menu, while sort and find go on
 * the tab menu. SortTabsByOrder turns the first three sort key names into key selectors through
 * GetSortExpression and returns the ordered list to the sort command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.CommandBars;
using SSMSToolsPackFeatures.EdPlus;

internal sealed partial class C12TabManager
{
	private void AddDocumentTabMenuItems()
	{
		CommandBar tabCommandBar = Host.Menus.Commands.TabContextMenu;
		// The whole registration is skipped when the tab context menu is unavailable, so none of
		// the five commands are added in that case.
		if (tabCommandBar == null) return;

		CommandBar documentCommandBar = Host.Menus.DocumentTabContextMenu;

		// The shortcut string is the host shortcut scope followed by the key binding read from
		// settings, and the commands added without a binding pass an empty string instead.
		Match2 renameCommand = Host.Menus.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
			RenameTabCommandName, RenameTabCommandCaption, RenameTabCommandTooltip, 0,
			Host.Shortcuts.Scope + C12EdPlusSettings.GetInstance().RenameTab, vsCommandStyle.vsCommandStyleText);
		renameCommand.SetClickHandler(new Match2.ClickHandler(ShowRenameTabModal));
		// Position Controls.Count + 1 appends the button after every control already on the menu,
		// so the buttons appear in the order they are added here.
		renameCommand.AddToCommandBar(documentCommandBar, documentCommandBar.Controls.Count + 1, false);

		Match2 allTabsCommand = Host.Menus.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
			AllTabsCommandName, AllTabsCommandCaption, AllTabsCommandTooltip, 0,
			"", vsCommandStyle.vsCommandStyleText);
		allTabsCommand.SetClickHandler(new Match2.ClickHandler(ApplyToAllTabs));
		allTabsCommand.AddToCommandBar(documentCommandBar, documentCommandBar.Controls.Count + 1, false);

		Match2 sortCommand = Host.Menus.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
			SortTabsCommandName, SortTabsCommandCaption, SortTabsCommandTooltip, 0,
			Host.Shortcuts.Scope + C12EdPlusSettings.GetInstance().SortTabsShortCut, vsCommandStyle.vsCommandStylePictAndText);
		sortCommand.SetClickHandler(new Match2.ClickHandler(SortTabs));
		// Sort and find go on the tab menu, unlike the three buttons added to the document tab
		// menu.
		sortCommand.AddToCommandBar(tabCommandBar, tabCommandBar.Controls.Count + 1, false);

		Match2 activeTabCommand = Host.Menus.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
			ActiveTabCommandName, ActiveTabCommandCaption, ActiveTabCommandTooltip, 0,
			"", vsCommandStyle.vsCommandStyleText);
		activeTabCommand.SetClickHandler(new Match2.ClickHandler(ApplyToActiveTab));
		activeTabCommand.AddToCommandBar(documentCommandBar, documentCommandBar.Controls.Count + 1, false);

		Match2 findCommand = Host.Menus.Commands.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
			FindTabCommandName, FindTabCommandCaption, FindTabCommandTooltip, 0,
			Host.Shortcuts.Scope + C12EdPlusSettings.GetInstance().FindTabShortCut, vsCommandStyle.vsCommandStylePictAndText);
		findCommand.SetClickHandler(new Match2.ClickHandler(ShowFindTabModal));
		findCommand.AddToCommandBar(tabCommandBar, tabCommandBar.Controls.Count + 1, false);
	}

	/// <summary>
	/// Expects at least three keys, and indexing a shorter list throws; keys after the third are
	/// ignored.
	/// </summary>
	private List<QueryTabState> SortTabsByOrder(IQueryable<QueryTabState> tabs, IList<string> sortKeys)
	{
		var expression = GetSortExpression(sortKeys[0]);
		var expression2 = GetSortExpression(sortKeys[1]);
		var expression3 = GetSortExpression(sortKeys[2]);

		// Later keys only break ties left by earlier ones, for example tabs on the same server are
		// then ordered by the second key.
		tabs = tabs.OrderBy(expression).ThenBy(expression2).ThenBy(expression3);

		return tabs.ToList();
	}

	private Expression<Func<QueryTabState, string>> GetSortExpression(string sortKey)
	{
		// Unknown key names, including misspelt ones, fall through to ordering by server name.
		if (sortKey == "connectionsname")
		{
			// A tab with no connection sorts under an empty string, which places it before tabs
			// with a connection.
			return client => client.Connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(client.Connection);
		}
		if (sortKey == "connections")
		{
			return client => client.Title;
		}
		return client => client.Connection == null ? "" : client.Connection.ServerName;
	}
}
