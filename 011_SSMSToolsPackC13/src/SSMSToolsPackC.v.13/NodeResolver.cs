using SSMSToolsPackFeatures.OeCustomFolders;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

[System.Runtime.InteropServices.ComVisible(false)]
public partial class NodeResolver : CaptureBase
{
    static NodeResolver()
    {
        try
        {
            OeCustomFoldersSettings.Current().Context[StringTable.fh(55174)] = StringTable.fh(55184);
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Работа с настройками оболочки
    /// </summary>
    public override System.Configuration.ApplicationSettingsBase Settings => OeCustomFoldersSettings.Current();

    /// <summary>
    /// Диалог управления папками пользователя
    /// </summary>
    bool ShowSettingsDialog()
    {
        using (C13SettingsDialog dlg = new C13SettingsDialog())
        {
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                LoadFolders();
            }
        }
        return true;
    }

    /// <summary>
    /// Возвращает пользовательский [узел]
    /// </summary>
    internal static FolderCollection FindFolderByName(string a)
    {
        try
        {
            XElement x = XDocument.Parse(OeCustomFoldersSettings.Current().CustomFolders).Root.Elements(StringTable.fh(55129)).Where(r => (r.Attribute(StringTable.fh(54785)) == null ? null : r.Attribute(StringTable.fh(54785)).Value) == a).FirstOrDefault();
            return x == null ? null : FolderCollection.Parse(x.ToString());
        }
        catch (Exception ex)
        {
        }
        return null;
    }

    /// <summary>
    /// Хранение [узлов] в списке коллекции
    /// </summary>
    void LoadFolders()
    {
        try
        {
            folders = new Dictionary<string, FolderCollection>();
            foreach (XElement e in XDocument.Parse(OeCustomFoldersSettings.Current().CustomFolders).Root.Elements(StringTable.fh(55131)))
            {
                FolderCollection s = FolderCollection.Parse(e.ToString());
                if (s != null)
                {
                    folders[s.GetLabel()] = s;
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Возвращает признак совпадения контекста [узла] с контекстом родителя
    /// </summary>
    public static bool IsSameContextAsParent(INavigableItem a)
    {
        bool Overrided = false;
        try
        {
            Overrided = false;
            if (a != null)
            {
                if (a.Context.Parent != null && a.Context.Parent != a.Context)
                {
                    Overrided = a.Context.Context == a.Context.Parent.Context;
                }
            }
        }
        catch (Exception ex)
        {
        }
        return Overrided;
    }

    /// <summary>
    /// Команды узла-папки
    /// </summary>
    void EditFolder(string a)
    {
        try
        {
            if (!OeCustomFoldersSettings.Current().Enabled)
            {
                MessageBox.Show(StringTable.fh(55133), StringTable.fh(54920), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            System.Windows.Forms.TreeNode f = base.b.u.l.SelectedNode;
            if (f == null)
            {
                return;
            }

            using (CustomFoldersForm h = new CustomFoldersForm(base.b, StringTable.fh(54969), f))
            {
                if (h.ShowDialog() == DialogResult.OK)
                {
                    folders[h.FilterText] = h.GetSettings();

                    var mi = f.GetType().GetMethod(StringTable.fh(54998), BindingFlags.Instance | BindingFlags.NonPublic);
                    if (mi != null)
                    {
                        mi.Invoke(f, null);
                    }
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Добавление пользовательской папки для владельца
    /// </summary>
    void AddFolderToOwner(System.Windows.Forms.TreeNode a, string f)
    {
        try
        {
            if (folders.ContainsKey(f))
            {
                FolderCollection e = folders[f];
                i(base.b.u, a, folderNodes.Value.OfType<System.Windows.Forms.TreeNode>().ToList(), e);
            }
        }
        catch (Exception ex)
        {
        }
    }

    Delegate callback;

    /// <summary>
    /// [узлы] показывающие пользовательские папки
    /// </summary>
    KeyValuePair<int, List<HierarchyTreeNode>> folderNodes;

    /// <summary>
    /// Описания узлов папок
    /// </summary>
    Dictionary<string, FolderCollection> folders;
}
