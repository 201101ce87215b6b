namespace SSMSToolsPackFeatures.CrudGenerator {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class CRUDGeneratorSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static CRUDGeneratorSettings defaultInstance = ((CRUDGeneratorSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CRUDGeneratorSettings())));
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                return ((bool)(this["Enabled"]));
            }
            set {
                this["Enabled"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ClosePleaseWait {
            get {
                return ((bool)(this["ClosePleaseWait"]));
            }
            set {
                this["ClosePleaseWait"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string GeneralPrefix {
            get {
                return ((string)(this["GeneralPrefix"]));
            }
            set {
                this["GeneralPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string SelectPrefix {
            get {
                return ((string)(this["SelectPrefix"]));
            }
            set {
                this["SelectPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Select")]
        public string SelectSuffix {
            get {
                return ((string)(this["SelectSuffix"]));
            }
            set {
                this["SelectSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SelectAllDataIfNullInput {
            get {
                return ((bool)(this["SelectAllDataIfNullInput"]));
            }
            set {
                this["SelectAllDataIfNullInput"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"IF OBJECT_ID('[|schema|].[|procName|]') IS NOT NULL
BEGIN 
    DROP PROC [|schema|].[|procName|] 
END 
GO
CREATE PROC [|schema|].[|procName|] 
|inputParams|
AS 
	SET NOCOUNT ON 
	SET XACT_ABORT ON  

	BEGIN TRAN

	SELECT |columnList| 
	FROM   [|schema|].[|tableName|] 
	WHERE  |whereStatement| 

	COMMIT
GO
")]
        public string SelectTemplate {
            get {
                return ((string)(this["SelectTemplate"]));
            }
            set {
                this["SelectTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string InsertPrefix {
            get {
                return ((string)(this["InsertPrefix"]));
            }
            set {
                this["InsertPrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Insert")]
        public string InsertSuffix {
            get {
                return ((string)(this["InsertSuffix"]));
            }
            set {
                this["InsertSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool InsertReturnRow {
            get {
                return ((bool)(this["InsertReturnRow"]));
            }
            set {
                this["InsertReturnRow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"IF OBJECT_ID('[|schema|].[|procName|]') IS NOT NULL
BEGIN 
    DROP PROC [|schema|].[|procName|] 
END 
GO
CREATE PROC [|schema|].[|procName|] 
|inputParams|
AS 
	SET NOCOUNT ON 
	SET XACT_ABORT ON  
	
	BEGIN TRAN
	
	INSERT INTO [|schema|].[|tableName|] (|insertColumnList|)
	SELECT |values|
	
	-- Begin Return Select <- do not remove
	SELECT |selectColumnList|
	FROM   [|schema|].[|tableName|]
	WHERE  |whereStatement|
	-- End Return Select <- do not remove
               
	COMMIT
GO
")]
        public string InsertTemplate {
            get {
                return ((string)(this["InsertTemplate"]));
            }
            set {
                this["InsertTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string UpdatePrefix {
            get {
                return ((string)(this["UpdatePrefix"]));
            }
            set {
                this["UpdatePrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Update")]
        public string UpdateSuffix {
            get {
                return ((string)(this["UpdateSuffix"]));
            }
            set {
                this["UpdateSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateReturnRow {
            get {
                return ((bool)(this["UpdateReturnRow"]));
            }
            set {
                this["UpdateReturnRow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"IF OBJECT_ID('[|schema|].[|procName|]') IS NOT NULL
BEGIN 
    DROP PROC [|schema|].[|procName|] 
END 
GO
CREATE PROC [|schema|].[|procName|] 
|inputParams|
AS 
	SET NOCOUNT ON 
	SET XACT_ABORT ON  
	
	BEGIN TRAN

	UPDATE [|schema|].[|tableName|]
	SET    |updateColumnList|
	WHERE  |whereStatement|
	
	-- Begin Return Select <- do not remove
	SELECT |selectColumnList|
	FROM   [|schema|].[|tableName|]
	WHERE  |whereStatement|	
	-- End Return Select <- do not remove

	COMMIT
GO
")]
        public string UpdateTemplate {
            get {
                return ((string)(this["UpdateTemplate"]));
            }
            set {
                this["UpdateTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("usp_")]
        public string DeletePrefix {
            get {
                return ((string)(this["DeletePrefix"]));
            }
            set {
                this["DeletePrefix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Delete")]
        public string DeleteSuffix {
            get {
                return ((string)(this["DeleteSuffix"]));
            }
            set {
                this["DeleteSuffix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"IF OBJECT_ID('[|schema|].[|procName|]') IS NOT NULL
BEGIN 
    DROP PROC [|schema|].[|procName|] 
END 
GO
CREATE PROC [|schema|].[|procName|] 
|inputParams|
AS 
	SET NOCOUNT ON 
	SET XACT_ABORT ON  
	
	BEGIN TRAN

	DELETE
	FROM   [|schema|].[|tableName|]
	WHERE  |whereStatement|

	COMMIT
GO
")]
        public string DeleteTemplate {
            get {
                return ((string)(this["DeleteTemplate"]));
            }
            set {
                this["DeleteTemplate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int GeneralCommandTimeout {
            get {
                return ((int)(this["GeneralCommandTimeout"]));
            }
            set {
                this["GeneralCommandTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ColumnSortOrdinal {
            get {
                return ((bool)(this["ColumnSortOrdinal"]));
            }
            set {
                this["ColumnSortOrdinal"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocSelect {
            get {
                return ((bool)(this["CreateSprocSelect"]));
            }
            set {
                this["CreateSprocSelect"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocInsert {
            get {
                return ((bool)(this["CreateSprocInsert"]));
            }
            set {
                this["CreateSprocInsert"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocUpdate {
            get {
                return ((bool)(this["CreateSprocUpdate"]));
            }
            set {
                this["CreateSprocUpdate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CreateSprocDelete {
            get {
                return ((bool)(this["CreateSprocDelete"]));
            }
            set {
                this["CreateSprocDelete"] = value;
            }
        }
    }
}
