/*
 * Holds the CRUD generator's per-user options as typed properties over ApplicationSettingsBase,
 * all reached through one shared synchronized instance returned by GetInstance. Each property
 * reads or writes the base indexer under a key produced by StringTable.fh and casts the stored
 * object back to bool, string or int. The options cover an on/off switch, name prefixes and
 * suffixes, T-SQL templates for select, insert, update and delete procedures, return-row and
 * null-input choices, a command timeout, column ordering, and which procedures to create. Until a
 * value is set, each property yields its DefaultSettingValue string, which the settings framework
 * converts to the property's type.
 */
namespace SSMSToolsPackFeatures.CrudGenerator {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0" +
            ".0")]
    internal sealed class CRUDGeneratorSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Created once when the type initializes and wrapped by
        /// ApplicationSettingsBase.Synchronized, so the indexer calls behind every property are
        /// serialized across threads; nothing here reassigns it.
        /// </summary>
        private static CRUDGeneratorSettings defaultInstance = ((CRUDGeneratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CRUDGeneratorSettings())));

        /// <summary>
        /// Returns the same wrapped instance on every call, so a value set by one caller is the
        /// value the next caller reads.
        /// </summary>
        public static CRUDGeneratorSettings GetInstance() {
            return defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                // The key comes from StringTable.fh at run time rather than from a string literal.
                return ((bool)(this[StringTable.fh(75943)]));
            }
            set {
                // Setters write through the same synchronized indexer; the new value stays in
                // memory until ApplicationSettingsBase.Save persists it, which nothing in this
                // class calls.
                this[StringTable.fh(75951)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClosePleaseWait {
            get {
                return ((bool)(this[StringTable.fh(75959)]));
            }
            set {
                this[StringTable.fh(75975)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string GeneralPrefix {
            get {
                return ((string)(this[StringTable.fh(75991)]));
            }
            set {
                this[StringTable.fh(76005)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string SelectPrefix {
            get {
                return ((string)(this[StringTable.fh(76019)]));
            }
            set {
                this[StringTable.fh(76030)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Select")]
        public string SelectSuffix {
            get {
                return ((string)(this[StringTable.fh(75789)]));
            }
            set {
                this[StringTable.fh(75800)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SelectAllDataIfNullInput {
            get {
                return ((bool)(this[StringTable.fh(75815)]));
            }
            set {
                this[StringTable.fh(75838)] = value;
            }
        }
        
        /// <summary>
        /// The default is a whole script: it drops the procedure if OBJECT_ID finds it, then
        /// recreates it, with GO lines putting drop and create in separate batches because CREATE
        /// PROC has to start its own batch. Words between pipes, such as |schema|, |procName|,
        /// |inputParams|, |columnList| and |whereStatement|, are tokens rather than T-SQL, so the
        /// text only runs once they are replaced. SET XACT_ABORT ON makes a run-time error roll
        /// back the open transaction.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF OBJECT_ID(\'[|schema|].[|procName|]\') IS NOT NULL\r\nBEGIN \r\n    DROP PROC [|schema|].[|procNa" +
            "me|] \r\nEND \r\nGO\r\nCREATE PROC [|schema|].[|procName|] \r\n|inputParams|\r\nAS \r\n\tSET NOCOU" +
            "NT ON \r\n\tSET XACT_ABORT ON  \r\n\r\n\tBEGIN TRAN\r\n\r\n\tSELECT |columnList| \r\n\tFROM   [|sch" +
            "ema|].[|tableName|] \r\n\tWHERE  |whereStatement| \r\n\r\n\tCOMMIT\r\nGO\r\n")]
        public string SelectTemplate {
            get {
                return ((string)(this[StringTable.fh(75865)]));
            }
            set {
                this[StringTable.fh(75878)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string InsertPrefix {
            get {
                return ((string)(this[StringTable.fh(75895)]));
            }
            set {
                this[StringTable.fh(76674)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Insert")]
        public string InsertSuffix {
            get {
                return ((string)(this[StringTable.fh(76689)]));
            }
            set {
                this[StringTable.fh(76700)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InsertReturnRow {
            get {
                return ((bool)(this[StringTable.fh(76715)]));
            }
            set {
                this[StringTable.fh(76731)] = value;
            }
        }
        
        /// <summary>
        /// Adds |insertColumnList|, |values| and |selectColumnList| tokens to the same pattern;
        /// INSERT INTO ... SELECT takes the values as a one-row SELECT rather than a VALUES clause.
        /// The query between the marker comments re-reads the row through |whereStatement| while
        /// still inside the transaction, before COMMIT.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF OBJECT_ID(\'[|schema|].[|procName|]\') IS NOT NULL\r\nBEGIN \r\n    DROP PROC [|schema|].[|procNa" +
            "me|] \r\nEND \r\nGO\r\nCREATE PROC [|schema|].[|procName|] \r\n|inputParams|\r\nAS \r\n\tSET NOCOU" +
            "NT ON \r\n\tSET XACT_ABORT ON  \r\n\t\r\n\tBEGIN TRAN\r\n\t\r\n\tINSERT INTO [|schema|].[|tableName|" +
            "] (|insertColumnList|)\r\n\tSELECT |values|\r\n\t\r\n\t-- Begin Return Select <- do not remove" +
            "\r\n\tSELECT |selectColumnList|\r\n\tFROM   [|schema|].[|tableName|]\r\n\tWHERE  |whereStat" +
            "ement|\r\n\t-- End Return Select <- do not remove\r\n               \r\n\tCOMMIT\r\nGO\r\n")]
        public string InsertTemplate {
            get {
                return ((string)(this[StringTable.fh(76747)]));
            }
            set {
                this[StringTable.fh(76760)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string UpdatePrefix {
            get {
                return ((string)(this[StringTable.fh(76777)]));
            }
            set {
                this[StringTable.fh(76788)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Update")]
        public string UpdateSuffix {
            get {
                return ((string)(this[StringTable.fh(76548)]));
            }
            set {
                this[StringTable.fh(76558)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateReturnRow {
            get {
                return ((bool)(this[StringTable.fh(76573)]));
            }
            set {
                this[StringTable.fh(76589)] = value;
            }
        }
        
        /// <summary>
        /// Follows the insert layout, with |updateColumnList| filling the SET clause;
        /// |whereStatement| appears twice, once to pick the rows to change and once to re-read
        /// them, so whatever replaces it has to read correctly in both the UPDATE and the SELECT.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF OBJECT_ID(\'[|schema|].[|procName|]\') IS NOT NULL\r\nBEGIN \r\n    DROP PROC [|schema|].[|procNa" +
            "me|] \r\nEND \r\nGO\r\nCREATE PROC [|schema|].[|procName|] \r\n|inputParams|\r\nAS \r\n\tSET NOCOU" +
            "NT ON \r\n\tSET XACT_ABORT ON  \r\n\t\r\n\tBEGIN TRAN\r\n\r\n\tUPDATE [|schema|].[|tableName|]\r\n\tSE" +
            "T    |updateColumnList|\r\n\tWHERE  |whereStatement|\r\n\t\r\n\t-- Begin Return Select <- do n" +
            "ot remove\r\n\tSELECT |selectColumnList|\r\n\tFROM   [|schema|].[|tableName|]\r\n\tWHERE  |whereS" +
            "tatement|\t\r\n\t-- End Return Select <- do not remove\r\n\r\n\tCOMMIT\r\nGO\r\n")]
        public string UpdateTemplate {
            get {
                return ((string)(this[StringTable.fh(76605)]));
            }
            set {
                this[StringTable.fh(76618)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string DeletePrefix {
            get {
                return ((string)(this[StringTable.fh(76635)]));
            }
            set {
                this[StringTable.fh(76646)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Delete")]
        public string DeleteSuffix {
            get {
                return ((string)(this[StringTable.fh(76661)]));
            }
            set {
                this[StringTable.fh(76416)] = value;
            }
        }
        
        /// <summary>
        /// The only default template with no returning SELECT and no column-list token; it uses
        /// just |schema|, |procName|, |inputParams|, |tableName| and |whereStatement|.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF OBJECT_ID(\'[|schema|].[|procName|]\') IS NOT NULL\r\nBEGIN \r\n    DROP PROC [|schema|].[|procNa" +
            "me|] \r\nEND \r\nGO\r\nCREATE PROC [|schema|].[|procName|] \r\n|inputParams|\r\nAS \r\n\tSET NOCOU" +
            "NT ON \r\n\tSET XACT_ABORT ON  \r\n\t\r\n\tBEGIN TRAN\r\n\r\n\tDELETE\r\n\tFROM   [|schema|].[|tableNam" +
            "e|]\r\n\tWHERE  |whereStatement|\r\n\r\n\tCOMMIT\r\nGO\r\n")]
        public string DeleteTemplate {
            get {
                return ((string)(this[StringTable.fh(76431)]));
            }
            set {
                this[StringTable.fh(76444)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int GeneralCommandTimeout {
            get {
                return ((int)(this[StringTable.fh(76461)]));
            }
            set {
                this[StringTable.fh(76483)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ColumnSortOrdinal {
            get {
                return ((bool)(this[StringTable.fh(76505)]));
            }
            set {
                this[StringTable.fh(76523)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocSelect {
            get {
                return ((bool)(this[StringTable.fh(76541)]));
            }
            set {
                this[StringTable.fh(76303)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocInsert {
            get {
                return ((bool)(this[StringTable.fh(76321)]));
            }
            set {
                this[StringTable.fh(76339)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocUpdate {
            get {
                return ((bool)(this[StringTable.fh(76357)]));
            }
            set {
                this[StringTable.fh(76375)] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocDelete {
            get {
                return ((bool)(this[StringTable.fh(76393)]));
            }
            set {
                this[StringTable.fh(76411)] = value;
            }
        }
    }
}
