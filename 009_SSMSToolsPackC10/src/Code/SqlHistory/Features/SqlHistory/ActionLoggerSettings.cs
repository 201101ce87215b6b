/*
 * Holds the per-user settings of the SQL history feature as typed properties on top of
 * ApplicationSettingsBase. It covers switches, intervals and folders for saving executed queries
 * to files and to a database, and for saving tab content and tab sessions. It also holds keyboard
 * shortcuts for the history windows, display and day-range values, log-file deletion values and an
 * exclusion marker. One synchronized object is reached through Instance(). Every property reads
 * and writes the base class indexer under its own name and falls back to its attribute default
 * until a user value exists.
 */
namespace SSMSToolsPackFeatures.SqlHistory {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7" +
        ".0.0")]
    internal sealed partial class ActionLoggerSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Built once at type initialization and wrapped by Synchronized, so every caller shares
        /// one object that can be used across threads.
        /// </summary>
        private static ActionLoggerSettings defaultInstance = ((ActionLoggerSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ActionLoggerSettings())));
        
        /// <summary>
        /// Returns that same object on every call, so a change made through one caller is visible
        /// to all of them.
        /// </summary>
        public static ActionLoggerSettings Instance() {
            return defaultInstance;
        }
        
        /// <summary>
        /// File saving is on by default, while DbSaveEnabled defaults to False. A new profile
        /// therefore starts with file saving enabled and database saving disabled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FileSaveEnabled {
            get {
                return ((bool)(this["FileSaveEnabled"]));
            }
            set {
                this["FileSaveEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Integer default 0. The base class converts the attribute string to int, which the
        /// getter's unboxing cast relies on.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int FileSaveInterval {
            get {
                return ((int)(this["FileSaveInterval"]));
            }
            set {
                this["FileSaveInterval"] = value;
            }
        }
        
        /// <summary>
        /// Default is an absolute folder on drive C. The doubled backslashes in the literal are
        /// single backslashes in the value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\SSMSTools\\SQLQueryActionLog")]
        public string FileSaveMainPath {
            get {
                return ((string)(this["FileSaveMainPath"]));
            }
            set {
                this["FileSaveMainPath"] = value;
            }
        }
        
        /// <summary>
        /// If OBJECT_ID finds no ActionLoggerHistory table, the default script creates it, then
        /// inserts one row. Id is an identity key and LoggedRowInsertedOn defaults to GETUTCDATE(),
        /// so neither appears in the INSERT column list. The SELECT list holds five pipe-delimited
        /// tokens, |ExecutedBy| through |QueryText|, in the same order as the five listed columns.
        /// As written, these tokens are not T-SQL values. The literal pieces join into one string,
        /// so the split inside ActionLoggerHistory is not in the value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF OBJECT_ID(\'ActionLoggerHistory\') IS NULL\r\nBEGIN\r\n\tCREATE TABLE ActionLoggerH" +
            "istory \r\n\t(\r\n\t\tId INT IDENTITY(1, 1) PRIMARY KEY,\r\n\t\tLoggedRowInsertedOn DATETIME D" +
            "EFAULT (GETUTCDATE()),\r\n\t\tExecutedBy NVARCHAR(200),\r\n\t\tComputerName NVARCHAR(200)" +
            ",\r\n\t\tDocumentCaption\tNVARCHAR(200),\r\n\t\tExecutedOn DATETIME,\r\n\t\tQueryText NTEXT\r\n" +
            "\t)\r\nEND\r\n\r\nINSERT INTO ActionLoggerHistory (ExecutedBy, ComputerName, DocumentCapti" +
            "on, ExecutedOn, QueryText)\r\nSELECT |ExecutedBy|, |ComputerName|, |DocumentCaption|" +
            ", |ExecutedOn|, |QueryText|")]
        public string DbSaveInsertScript {
            get {
                return ((string)(this["DbSaveInsertScript"]));
            }
            set {
                this["DbSaveInsertScript"] = value;
            }
        }
        
        /// <summary>
        /// Default 10, compared with 0 for FileSaveInterval and 2 for TabContentSaveInterval.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int DbSaveInterval {
            get {
                return ((int)(this["DbSaveInterval"]));
            }
            set {
                this["DbSaveInterval"] = value;
            }
        }
        
        /// <summary>
        /// Off by default, unlike FileSaveEnabled and TabContentSaveEnabled.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DbSaveEnabled {
            get {
                return ((bool)(this["DbSaveEnabled"]));
            }
            set {
                this["DbSaveEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DbSaveConnString {
            get {
                return ((string)(this["DbSaveConnString"]));
            }
            set {
                this["DbSaveConnString"] = value;
            }
        }
        
        /// <summary>
        /// Stored as text in the form of two key chords separated by a comma and a space.
        /// CurrentWindowHistoryShortCut and TabSessionsWindowShortCut use the same form and the
        /// same first chord, Ctrl+K.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+H")]
        public string OpenHistoryShortCut {
            get {
                return ((string)(this["OpenHistoryShortCut"]));
            }
            set {
                this["OpenHistoryShortCut"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+S")]
        public string CurrentWindowHistoryShortCut {
            get {
                return ((string)(this["CurrentWindowHistoryShortCut"]));
            }
            set {
                this["CurrentWindowHistoryShortCut"] = value;
            }
        }
        
        /// <summary>
        /// Integer default 35, converted from the attribute string before the getter unboxes it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("35")]
        public int WindowHistoryRowHeight {
            get {
                return ((int)(this["WindowHistoryRowHeight"]));
            }
            set {
                this["WindowHistoryRowHeight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowOnFirstSQLWindowActivation {
            get {
                return ((bool)(this["ShowOnFirstSQLWindowActivation"]));
            }
            set {
                this["ShowOnFirstSQLWindowActivation"] = value;
            }
        }
        
        /// <summary>
        /// The default is negative (-5) while DaysAfterToday defaults to 0. Code reading this value
        /// cannot assume it is a non-negative count.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-5")]
        public int DaysBeforeToday {
            get {
                return ((int)(this["DaysBeforeToday"]));
            }
            set {
                this["DaysBeforeToday"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int DaysAfterToday {
            get {
                return ((int)(this["DaysAfterToday"]));
            }
            set {
                this["DaysAfterToday"] = value;
            }
        }
        
        /// <summary>
        /// Off by default. DeleteLogFilesValue (12) and DeleteLogFilesTimeUnit (2) still carry
        /// their own defaults while this is False.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DeleteLogFiles {
            get {
                return ((bool)(this["DeleteLogFiles"]));
            }
            set {
                this["DeleteLogFiles"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("12")]
        public int DeleteLogFilesValue {
            get {
                return ((int)(this["DeleteLogFilesValue"]));
            }
            set {
                this["DeleteLogFilesValue"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int DeleteLogFilesTimeUnit {
            get {
                return ((int)(this["DeleteLogFilesTimeUnit"]));
            }
            set {
                this["DeleteLogFilesTimeUnit"] = value;
            }
        }
        
        /// <summary>
        /// Declared as decimal, so the attribute string 5 is converted to a decimal. The getter's
        /// cast must unbox a decimal, not an int.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal MaxLOC {
            get {
                return ((decimal)(this["MaxLOC"]));
            }
            set {
                this["MaxLOC"] = value;
            }
        }
        
        /// <summary>
        /// On by default, with its own interval and folder settings that are separate from the
        /// query-log file settings above.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TabContentSaveEnabled {
            get {
                return ((bool)(this["TabContentSaveEnabled"]));
            }
            set {
                this["TabContentSaveEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public int TabContentSaveInterval {
            get {
                return ((int)(this["TabContentSaveInterval"]));
            }
            set {
                this["TabContentSaveInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\SSMSTools\\SQLFullWindowContentLog")]
        public string TabContentSaveMainPath {
            get {
                return ((string)(this["TabContentSaveMainPath"]));
            }
            set {
                this["TabContentSaveMainPath"] = value;
            }
        }
        
        /// <summary>
        /// Its default folder differs from TabContentSaveMainPath, though both are on drive C.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("c:\\SSMSTools\\SQLTabSessions")]
        public string TabSessionsSaveMainPath {
            get {
                return ((string)(this["TabSessionsSaveMainPath"]));
            }
            set {
                this["TabSessionsSaveMainPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+T")]
        public string TabSessionsWindowShortCut {
            get {
                return ((string)(this["TabSessionsWindowShortCut"]));
            }
            set {
                this["TabSessionsWindowShortCut"] = value;
            }
        }
        
        /// <summary>
        /// Off by default, while CurrentWindowHistoryEnabled below defaults to True.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CurrentWindowHistoryStartUpVisibility {
            get {
                return ((bool)(this["CurrentWindowHistoryStartUpVisibility"]));
            }
            set {
                this["CurrentWindowHistoryStartUpVisibility"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CurrentWindowHistoryEnabled {
            get {
                return ((bool)(this["CurrentWindowHistoryEnabled"]));
            }
            set {
                this["CurrentWindowHistoryEnabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSaveExistingFiles {
            get {
                return ((bool)(this["AutoSaveExistingFiles"]));
            }
            set {
                this["AutoSaveExistingFiles"] = value;
            }
        }
        
        /// <summary>
        /// Off by default, while ExclusionIdentifier still holds a default marker.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableExclusions {
            get {
                return ((bool)(this["EnableExclusions"]));
            }
            set {
                this["EnableExclusions"] = value;
            }
        }
        
        /// <summary>
        /// The default marker is a T-SQL block comment, so it can sit inside a query without
        /// changing the statements the server runs.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("/*STP_ExcludeFromSqlHistory*/")]
        public string ExclusionIdentifier {
            get {
                return ((string)(this["ExclusionIdentifier"]));
            }
            set {
                this["ExclusionIdentifier"] = value;
            }
        }
        
        /// <summary>
        /// Off by default. Like every property here, its key string must equal the property name,
        /// because the base class finds settings by that name.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AskForRestoreTabSession {
            get {
                return ((bool)(this["AskForRestoreTabSession"]));
            }
            set {
                this["AskForRestoreTabSession"] = value;
            }
        }
    }
}
