/*
 * Generates stored-procedure scripts for the views returned by a metadata query and inserts the
 * result into the active editor document. A context-menu button opens a ControlPanel dialog, which
 * shares _pageCache with the generator. RunWorker expects worker.Data to hold a TableInfo and
 * replaces it with the script text from GenerateCRUD. TryInsertScript then reads that text, so it
 * must run after RunWorker. GenerateCRUD checks for cancellation between steps and reports
 * progress from 2 up through the per-view loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.InteropServices;

using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

using SSMSToolsPackFeatures.CrudGenerator;
using PostSharp.Patterns.Diagnostics;

[ComVisible(false)]
public partial class CrudScriptGenerator : Twin
{
    /// <summary>
    /// Shared between the ControlPanel dialog and GenerateCRUD, which uses it to apply replacement
    /// tokens to each view's script.
    /// </summary>
    private PageCache _pageCache;

    #region --- structures ---
    /// <summary>
    /// GenerateCRUD reads TableName, Schema, Owner and ConnectionString. A null Schema and an empty
    /// Owner are treated as "no filter".
    /// </summary>
    private struct TableInfo
    {
        public string Catalog;
        public string TableName;
        public string Owner;
        public string Schema;
        public string ConnectionString;
        public string Prefix;
        public string Suffix;
    }
    #endregion


    #region --- properties ---
    /// <summary>
    /// Returns the same settings object that GenerateCRUD reads through
    /// CRUDGeneratorSettings.Instance().
    /// </summary>
    [Log]
    public override System.Configuration.ApplicationSettingsBase Settings
    {
        get
        {
            return CRUDGeneratorSettings.Instance();
        }
    }
    #endregion


    #region --- public methods ---

    [Log]
    public bool RunWorker(Couple worker)
    {
        worker.ReportProgress(2);

        // stop worker if requested
        if (worker.CancellationPending) { return false; }

        // Replaces the TableInfo input with the generated string. If cancellation is requested
        // inside GenerateCRUD, the result is an empty string and this method still returns true.
        worker.Data = GenerateCRUD(worker);

        worker.ReportProgress(ResourceTables.IntAt(57));

        return true;
    }


    [Log]
    public bool TryInsertScript(Couple worker)
    {
        EnvDTE.Window _window = null;
        _window = GeneratorController.Documents.GetActiveWindow();
        if (_window == null) { return false; }

        TextDocument _document = Tie.GetTextDocument(_window);
        if (_document == null) { return false; }

        // Inserts the text at the document's start point, not at the caret, so existing text is
        // pushed down.
        _document.StartPoint.CreateEditPoint().Insert(worker.Data.ToString());

        return true;
    }
    #endregion


    #region --- private methods ---
    [Log]
    private void AddContextmenuInDocument()
    {
        // Without an active window no button is created, so the dialog cannot be opened from the
        // context menu.
        if (GeneratorController.Host.ActiveWindow != null)
        {
            CommandBar _contextMenu = GeneratorController.Host.DTEHelper.GetContextMenu(GeneratorController.Host.ActiveWindow, StringLookup.fg(40727)).CommandBar;

            Binding _dteHelper = GeneratorController.Host.DTEHelper.CreateNewCommandControl(
               vsCommandControlType.vsCommandControlTypeButton
               , StringLookup.fg(40708)
               , StringLookup.fg(40816)
               , StringLookup.fg(40828)
               , ResourceTables.IntAt(28)
               , "");

            _dteHelper.AddToCommandBar(_contextMenu);
            // Clicking the button runs ShowTablePanelForm.
            _dteHelper.AddHook(new Binding.ClickHandler(ShowTablePanelForm));
        }
    }


    [Log]
    private bool ShowTablePanelForm()
    {
        // The dialog is modal and is disposed when it closes. The method returns true whatever the
        // user did.
        using (ControlPanel _frm = new ControlPanel(_pageCache))
        {
            _frm.ShowDialog();
        }
        return true;
    }


    [Log]
    private string GenerateCRUD(Couple worker)
    {
        TableInfo _info = (TableInfo)worker.Data;

        // Single quotes are doubled so a quote in the name stays inside the SQL string literal.
        // Only a null Schema gets the unfiltered piece, while for Owner an empty string does too.
        string _schemaFilter = _info.Schema == null
            ? StringLookup.fg(40791)
            : string.Concat(StringLookup.fg(40789), _info.Schema.Replace("'", "''"), StringLookup.fg(40789));
        string _ownerFilter = string.IsNullOrEmpty(_info.Owner)
            ? StringLookup.fg(40791)
            : string.Concat(StringLookup.fg(40789), _info.Owner.Replace("'", "''"), StringLookup.fg(40789));

        // ColumnSortOrdinal chooses between two alternative endings for the query text.
        string _query = string.Concat(
            StringLookup.fg(40794), _schemaFilter,
            StringLookup.fg(40847), _ownerFilter,
            StringLookup.fg(40958),
            CRUDGeneratorSettings.Instance().ColumnSortOrdinal ? StringLookup.fg(36806) : StringLookup.fg(36826));

        // Header text naming the table; each view's script is appended to it below.
        string _referencedViews = string.Concat(
            StringLookup.fg(94265), _info.TableName, StringLookup.fg(94271), Environment.NewLine,
            StringLookup.fg(94240), Environment.NewLine, Environment.NewLine);

        // stop worker if requested
        if (worker.CancellationPending) { return string.Empty; }


        // create dataset
        DataSet _ds = new DataSet();
        using (SqlConnection _con = new SqlConnection(_info.ConnectionString))
        {
            using (SqlDataAdapter _ad = new SqlDataAdapter(
                new SqlCommand(_query, _con) { CommandTimeout = CRUDGeneratorSettings.Instance().GeneralCommandTimeout }))
            {
                // Every result set of the query becomes one table in _ds, in the order the query
                // returns them.
                _ad.Fill(_ds);
            }
        }


        // stop worker if requested
        if (worker.CancellationPending) { return string.Empty; }

        // report progress
        worker.ReportProgress(4);


        if (_ds.Tables.Count == 0)
        {
            return string.Concat(StringLookup.fg(94245), _info.TableName, StringLookup.fg(94328));
        }


        // The first result set lists the views, one row each. The second holds the column rows,
        // filtered per view below.
        DataTable _views = _ds.Tables[0];
        DataTable _verticalTable = _ds.Tables[1];



        if (_views.Rows.Count == 0)
        {
            // Without a schema, an empty view list gives the same message as an empty DataSet.
            // Otherwise the message names the owner, schema and table.
            if (_info.Schema == null)
            {
                return string.Concat(StringLookup.fg(94245), _info.TableName, StringLookup.fg(94328));
            }

            return string.Concat(
                StringLookup.fg(94330), _info.Owner,
                StringLookup.fg(94311), _info.Schema,
                StringLookup.fg(94315), _info.TableName,
                StringLookup.fg(94299));
        }



        // Each view gets an equal share of progress. With 4 views the share is 12.5, so the first
        // view reports 4 + 12.5*1*2 = 29 and the second reports 54.
        decimal _oneTablePercent = 50.00M / (decimal)_views.Rows.Count;
        int _count = 1;


        foreach (DataRow _row in _views.Rows)
        {
            // stop worker if requested
            if (worker.CancellationPending) { return string.Empty; }

            worker.ReportProgress(4 + Convert.ToInt16(_oneTablePercent * _count * 2.0M));


            // view related to current view structure
            string _viewName = _row[StringLookup.fg(94286)].ToString();
            string _viewSchema = _row[StringLookup.fg(94394)].ToString();

            string _relatedTableColumns = "";
            // Picks the column rows whose filter matches this view's name and schema. These rows
            // feed all four procedure builders.
            System.Data.DataRow[] _columnNames = _verticalTable.Select(string.Concat(
                StringLookup.fg(94375), _viewName, StringLookup.fg(94357), _viewSchema, StringLookup.fg(40789)));

            var _viewInfo = new Dictionary<string, string>
            {
                { StringLookup.fg(94342), _viewName },
                { StringLookup.fg(94449), _viewSchema }
            };


            // select
            CRUDGeneratorSettings _settings = CRUDGeneratorSettings.Instance();
            // The enabled procedure types are appended in a fixed order: select, insert, update,
            // delete. With none enabled, only the separator below is added for the view.
            if (_settings.CreateSprocSelect)
            {
                _relatedTableColumns += CreateSelectProcedure(_columnNames, _info, worker, _viewInfo);
            }


            // insert
            if (_settings.CreateSprocInsert)
            {
                _relatedTableColumns += CreateInsertProcedure(_columnNames, _info, worker, _viewInfo);
            }


            // update
            if (_settings.CreateSprocUpdate)
            {
                _relatedTableColumns += CreateUpdateProcedure(_columnNames, _info, worker, _viewInfo);
            }


            // delete
            if (_settings.CreateSprocDelete)
            {
                _relatedTableColumns += CreateDeleteProcedure(_columnNames, _info, worker, _viewInfo);
            }


            // apply replacement tokens
            _relatedTableColumns = _pageCache.ApplyReplacements(_relatedTableColumns, _info.ConnectionString, _viewInfo);


            _relatedTableColumns += Environment.NewLine;

            _relatedTableColumns = string.Concat(_relatedTableColumns, StringLookup.fg(94461), Environment.NewLine, StringLookup.fg(94461),
                Environment.NewLine, Environment.NewLine);

            // Appending per view keeps the output in the row order of the first result set.
            _referencedViews += _relatedTableColumns;

            _count++;
        }

        return _referencedViews;
    }


    [Log]
    private string GetLengthSuffix(string typeName, int precision, int scale, int maxLength, int fractionalScale)
    {
        string _suffix = string.Empty;

        // Names in the first group get a suffix built from precision and scale; for example, 10
        // and 2 are placed between three text pieces.
        if (typeName == StringLookup.fg(94484) || typeName == StringLookup.fg(94492))
        {
            _suffix = string.Concat(StringLookup.fg(94468), precision.ToString(), StringLookup.fg(94470), scale.ToString(), StringLookup.fg(94475));
        }
        else if (typeName == StringLookup.fg(94477) || typeName == StringLookup.fg(94583) || typeName == StringLookup.fg(94564))
        {
            // Names in the second group use only fractionalScale.
            _suffix = string.Concat(StringLookup.fg(94468), fractionalScale.ToString(), StringLookup.fg(94475));
        }
        else if (typeName == StringLookup.fg(94571) || typeName == StringLookup.fg(94547) || typeName == StringLookup.fg(94554)
            || typeName == StringLookup.fg(94529) || typeName == StringLookup.fg(94535) || typeName == StringLookup.fg(94641))
        {
            // For names in the third group, a maxLength of -1 gets a fixed suffix instead of a
            // number.
            if (maxLength == -1)
            {
                _suffix = StringLookup.fg(94646);
            }
            else
            {
                _suffix = string.Concat(StringLookup.fg(94468), maxLength.ToString(), StringLookup.fg(94475));
            }
        }

        // Type names in none of the groups get an empty suffix.
        return _suffix;
    }
    #endregion
}
