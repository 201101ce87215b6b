namespace SSMSToolsPackFeatures.InsertStatements
{


    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class InsertStatementsSettings : global::System.Configuration.ApplicationSettingsBase
    {

        private static InsertStatementsSettings defaultInstance = ((InsertStatementsSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new InsertStatementsSettings())));

        public InsertStatementsSettings()
        {
        }

        public static InsertStatementsSettings a()
        {
            return defaultInstance;
        }

        public static InsertStatementsSettings Instance => defaultInstance;

        public static InsertStatementsSettings GetInstance() => defaultInstance;

        public static InsertStatementsSettings GetDefault() => defaultInstance;

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddGO
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55573)]));
            }
            set
            {
                this[StringLookup.fg(55579)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WrapInTransaction
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55553)]));
            }
            set
            {
                this[StringLookup.fg(55667)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeIdentityColumns
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55653)]));
            }
            set
            {
                this[StringLookup.fg(55642)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NotifyClientAfterBatchEnd
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55731)]));
            }
            set
            {
                this[StringLookup.fg(55725)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55687)]));
            }
            set
            {
                this[StringLookup.fg(55695)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClosePleaseWait
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55799)]));
            }
            set
            {
                this[StringLookup.fg(55783)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50")]
        public ulong BatchSize
        {
            get
            {
                return ((ulong)(this[StringLookup.fg(55767)]));
            }
            set
            {
                this[StringLookup.fg(55745)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Unicode (UTF-8)")]
        public string Encoding
        {
            get
            {
                return ((string)(this[StringLookup.fg(55755)]));
            }
            set
            {
                this[StringLookup.fg(55858)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("yyyyMMdd HH:mm:ss.fff")]
        public string SelectedDateTimeFormat
        {
            get
            {
                return ((string)(this[StringLookup.fg(55869)]));
            }
            set
            {
                this[StringLookup.fg(55826)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>yyyyMMdd HH:mm:ss.fff</string>
  <string>yyyy-MM-dd HH:mm:ss.fff</string>
  <string>yyyyMMdd'T'HH:mm:ss.fff'Z'</string>
  <string>yyyy-MM-dd'T'HH:mm:ss.fff'Z'</string>
  <string>yyyy'.'MM'.'dd HH:mm:ss.fff</string>
  <string>yyyy'/'MM'/'dd HH:mm:ss.fff</string>
  <string>yyyy MMMM</string>
  <string>MM'/'dd'/'yyyy HH:mm:ss.fff</string>
  <string>MM'.'dd'.'yyyy HH:mm:ss.fff</string>
  <string>MM'/'dd'/'yyyy</string>
  <string>MM'/'dd'/'yyyy HH:mm</string>
  <string>MM'/'dd'/'yyyy hh:mm tt</string>
  <string>MMMM dd</string>
  <string>dd'.'MM'.'yyyy HH:mm:ss.fff</string>
  <string>dddd, dd MMMM yyyy</string>
  <string>dddd, dd MMMM yyyy HH:mm</string>
  <string>dddd, dd MMMM yyyy hh:mm tt</string>
  <string>dddd, dd MMMM yyyy H:mm</string>
  <string>dddd, dd MMMM yyyy h:mm tt</string>
  <string>dddd, dd MMMM yyyy HH:mm:ss</string>
  <string>HH:mm:ss.fff</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection DateTimeFormats
        {
            get
            {
                return ((global::System.Collections.Specialized.StringCollection)(this[StringLookup.fg(55819)]));
            }
            set
            {
                this[StringLookup.fg(55931)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal MaxBinarySize
        {
            get
            {
                return ((decimal)(this[StringLookup.fg(55915)]));
            }
            set
            {
                this[StringLookup.fg(55897)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LimitBinarySize
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55879)]));
            }
            set
            {
                this[StringLookup.fg(55991)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ReplaceNullTextToNullValue
        {
            get
            {
                return ((bool)(this[StringLookup.fg(55975)]));
            }
            set
            {
                this[StringLookup.fg(55936)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TrimGridValues
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56061)]));
            }
            set
            {
                this[StringLookup.fg(56042)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseValuesInsteadOfUnionALL
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56027)]));
            }
            set
            {
                this[StringLookup.fg(56116)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool HaveTempTableForScriptResults
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56081)]));
            }
            set
            {
                this[StringLookup.fg(56079)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddColumnNamesToSelect
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56173)]));
            }
            set
            {
                this[StringLookup.fg(56130)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseCultureInvariantFormat
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56251)]));
            }
            set
            {
                this[StringLookup.fg(56213)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ScriptCellsToCSVOption
        {
            get
            {
                return ((int)(this[StringLookup.fg(56207)]));
            }
            set
            {
                this[StringLookup.fg(56292)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<table border=\"1\">")]
        public string GridPrefix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56285)]));
            }
            set
            {
                this[StringLookup.fg(56262)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</table>")]
        public string GridSuffix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56371)]));
            }
            set
            {
                this[StringLookup.fg(56380)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<tr>")]
        public string HeaderRowPrefix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56361)]));
            }
            set
            {
                this[StringLookup.fg(56345)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</tr>")]
        public string HeaderRowSuffix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56329)]));
            }
            set
            {
                this[StringLookup.fg(56441)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<th>")]
        public string HeaderCellPrefix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56425)]));
            }
            set
            {
                this[StringLookup.fg(56408)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</th>")]
        public string HeaderCellSuffix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56395)]));
            }
            set
            {
                this[StringLookup.fg(56506)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<tr>")]
        public string DataRowPrefix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56493)]));
            }
            set
            {
                this[StringLookup.fg(56475)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</tr>")]
        public string DataRowSuffix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56457)]));
            }
            set
            {
                this[StringLookup.fg(56567)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<td>")]
        public string DataCellPrefix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56549)]));
            }
            set
            {
                this[StringLookup.fg(56530)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("</td>")]
        public string DataCellSuffix
        {
            get
            {
                return ((string)(this[StringLookup.fg(56515)]));
            }
            set
            {
                this[StringLookup.fg(56624)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScriptCellsToCSVWithIn
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56609)]));
            }
            set
            {
                this[StringLookup.fg(56598)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ScriptColumnNamesForRowCSV
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56591)]));
            }
            set
            {
                this[StringLookup.fg(56680)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddTruncate
        {
            get
            {
                return ((bool)(this[StringLookup.fg(56645)]));
            }
            set
            {
                this[StringLookup.fg(56753)] = value;
            }
        }
    }
}
