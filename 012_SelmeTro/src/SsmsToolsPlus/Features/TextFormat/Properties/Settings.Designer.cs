namespace SSMSToolsPackFeatures.TextFormat {
    /// <summary>
    /// A strongly-typed application settings wrapper.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.7.0.0")]
    internal sealed class TextFormatSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static TextFormatSettings defaultInstance = ((TextFormatSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new TextFormatSettings())));
        
        /// <summary>
        /// Returns the cached <see cref="TextFormatSettings"/> instance.
        /// </summary>
        public static TextFormatSettings GetInstance() {
            return global::SSMSToolsPackFeatures.TextFormat.TextFormatSettings.defaultInstance;
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n  <string" +
            ">ABS</string>\r\n  <string>ABSOLUTE</string>\r\n  <string>ACOS</string>\r\n  <string>ACTIO" +
            "N</string>\r\n  <string>ADA</string>\r\n  <string>ADD</string>\r\n  <string>ADMIN</stri" +
            "ng>\r\n  <string>AFTER</string>\r\n  <string>AGGREGATE</string>\r\n  <string>ALIAS</stri" +
            "ng>\r\n  <string>ALL</string>\r\n  <string>ALLOCATE</string>\r\n  <string>ALLOW_PAGE_LOCK" +
            "S</string>\r\n  <string>ALLOW_ROW_LOCKS</string>\r\n  <string>ALLOW_SNAPSHOT_ISOLATION</" +
            "string>\r\n  <string>ALTER</string>\r\n  <string>AND</string>\r\n  <string>ANSI_DEFAULTS<" +
            "/string>\r\n  <string>ANSI_NULL_DFLT_OFF</string>\r\n  <string>ANSI_NULL_DFLT_ON</string>" +
            "\r\n  <string>ANSI_NULLS</string>\r\n  <string>ANSI_PADDING</string>\r\n  <string>ANSI_WAR" +
            "NINGS</string>\r\n  <string>ANY</string>\r\n  <string>APP_NAME</string>\r\n  <string>APPEN" +
            "D</string>\r\n  <string>APPLICATION</string>\r\n  <string>APPLY</string>\r\n  <string>ARE</s" +
            "tring>\r\n  <string>ARITHABORT</string>\r\n  <string>ARITHIGNORE</string>\r\n  <string>ARRA" +
            "Y</string>\r\n  <string>AS</string>\r\n  <string>ASC</string>\r\n  <string>ASCII</string>\r" +
            "\n  <string>ASIN</string>\r\n  <string>ASSEMBLYPROPERTY</string>\r\n  <string>ASSERTION</str" +
            "ing>\r\n  <string>AT</string>\r\n  <string>ATAN</string>\r\n  <string>ATN2</string>\r\n  <str" +
            "ing>ATTACH_REBUILD_LOG</string>\r\n  <string>AUTHORIZATION</string>\r\n  <string>AUTO</stri" +
            "ng>\r\n  <string>AVG</string>\r\n  <string>BACKUP</string>\r\n  <string>BEFORE</string>\r\n  <s" +
            "tring>BEGIN</string>\r\n  <string>BETWEEN</string>\r\n  <string>BIGINT</string>\r\n  <string" +
            ">BINARY</string>\r\n  <string>BINDING</string>\r\n  <string>BIT</string>\r\n  <string>BIT_LE" +
            "NGTH</string>\r\n  <string>BLOB</string>\r\n  <string>BOOLEAN</string>\r\n  <string>BOTH</st" +
            "ring>\r\n  <string>BREADTH</string>\r\n  <string>BREAK</string>\r\n  <string>BROWSE</string>\r" +
            "\n  <string>BULK</string>\r\n  <string>BY</string>\r\n  <string>CALL</string>\r\n  <string>CAS" +
            "CADE</string>\r\n  <string>CASCADED</string>\r\n  <string>CASE</string>\r\n  <string>CAST</s" +
            "tring>\r\n  <string>CATALOG</string>\r\n  <string>CATCH</string>\r\n  <string>CEILING</stri" +
            "ng>\r\n  <string>CERTIFICATE</string>\r\n  <string>CHAR</string>\r\n  <string>CHAR_LENGTH</s" +
            "tring>\r\n  <string>CHARACTER</string>\r\n  <string>CHARACTER_LENGTH</string>\r\n  <string>C" +
            "HARINDEX</string>\r\n  <string>CHECK</string>\r\n  <string>CHECKPOINT</string>\r\n  <string>C" +
            "HECKSUM</string>\r\n  <string>CHECKSUM_AGG</string>\r\n  <string>CLASS</string>\r\n  <string>" +
            "CLOB</string>\r\n  <string>CLOSE</string>\r\n  <string>CLUSTERED</string>\r\n  <string>COALES" +
            "CE</string>\r\n  <string>COL_LENGTH</string>\r\n  <string>COL_NAME</string>\r\n  <string>COLL" +
            "ATE</string>\r\n  <string>COLLATION</string>\r\n  <string>COLLATIONPROPERTY</string>\r\n  <str" +
            "ing>COLUMN</string>\r\n  <string>COLUMNPROPERTY</string>\r\n  <string>COLUMNS_UPDATED</strin" +
            "g>\r\n  <string>COMMIT</string>\r\n  <string>COMPLETION</string>\r\n  <string>COMPUTE</string" +
            ">\r\n  <string>CONCAT</string>\r\n  <string>CONCAT_NULL_YIELDS_NULL</string>\r\n  <string>CONNEC" +
            "T</string>\r\n  <string>CONNECTION</string>\r\n  <string>CONNECTIONS</string>\r\n  <string>C" +
            "ONSTRAINT</string>\r\n  <string>CONSTRAINTS</string>\r\n  <string>CONSTRUCTOR</string>\r\n  <s" +
            "tring>CONTAINS</string>\r\n  <string>CONTAINSTABLE</string>\r\n  <string>CONTENT</string>\r\n " +
            " <string>CONTEXT_INFO</string>\r\n  <string>CONTINUE</string>\r\n  <string>CONTRACT</string>\r" +
            "\n  <string>CONVERSATION</string>\r\n  <string>CONVERT</string>\r\n  <string>CORRESPONDING</st" +
            "ring>\r\n  <string>COS</string>\r\n  <string>COT</string>\r\n  <string>COUNT</string>\r\n  <strin" +
            "g>COUNT_BIG</string>\r\n  <string>CPU_BUSY</string>\r\n  <string>CREATE</string>\r\n  <string>C" +
            "ROSS</string>\r\n  <string>CUBE</string>\r\n  <string>CURRENT</string>\r\n  <string>CURRENT_DA" +
            "TE</string>\r\n  <string>CURRENT_PATH</string>\r\n  <string>CURRENT_ROLE</string>\r\n  <string" +
            ">CURRENT_TIME</string>\r\n  <string>CURRENT_TIMESTAMP</string>\r\n  <string>CURRENT_USER</stri" +
            "ng>\r\n  <string>CURSOR</string>\r\n  <string>CURSOR_CLOSEON_COMMIT</string>\r\n  <string>CURSO" +
            "R_ROWS</string>\r\n  <string>CURSOR_STATUS</string>\r\n  <string>CYCLE</string>\r\n  <string>D" +
            "ATA</string>\r\n  <string>DATABASE</string>\r\n  <string>DATABASEPROPERTY</string>\r\n  <string" +
            ">DATABASEPROPERTYEX</string>\r\n  <string>DATALENGTH</string>\r\n  <string>DATE</string>\r\n  <" +
            "string>DATE_CORRELATION_OPTIMIZATION</string>\r\n  <string>DATEADD</string>\r\n  <string>DATE" +
            "DIFF</string>\r\n  <string>DATEFIRST</string>\r\n  <string>DATEFORMAT</string>\r\n  <string>DA" +
            "TENAME</string>\r\n  <string>DATEPART</string>\r\n  <string>DATETIME</string>\r\n  <string>DA" +
            "TETIME2</string>\r\n  <string>DATETIMEOFFSET</string>\r\n  <string>DAY</string>\r\n  <string>D" +
            "B_CHAINING</string>\r\n  <string>DB_ID</string>\r\n  <string>DB_NAME</string>\r\n  <string>DBC" +
            "C</string>\r\n  <string>DBTS</string>\r\n  <string>DEADLOCK_PRIORITY</string>\r\n  <string>DEA" +
            "LLOCATE</string>\r\n  <string>DEC</string>\r\n  <string>DECIMAL</string>\r\n  <string>DECLARE" +
            "</string>\r\n  <string>DEFAULT</string>\r\n  <string>DEFERRABLE</string>\r\n  <string>DEFERRED" +
            "</string>\r\n  <string>DEGREES</string>\r\n  <string>DELETE</string>\r\n  <string>DENSE_RANK<" +
            "/string>\r\n  <string>DENY</string>\r\n  <string>DEPTH</string>\r\n  <string>DEREF</string>\r" +
            "\n  <string>DESC</string>\r\n  <string>DESCRIBE</string>\r\n  <string>DESCRIPTOR</string>\r\n  " +
            "<string>DESTROY</string>\r\n  <string>DESTRUCTOR</string>\r\n  <string>DETERMINISTIC</string>" +
            "\r\n  <string>DIAGNOSTICS</string>\r\n  <string>DIALOG</string>\r\n  <string>DICTIONARY</strin" +
            "g>\r\n  <string>DIFFERENCE</string>\r\n  <string>DISABLE</string>\r\n  <string>DISCONNECT</stri" +
            "ng>\r\n  <string>DISK</string>\r\n  <string>DISTINCT</string>\r\n  <string>DISTRIBUTED</string>" +
            "\r\n  <string>DOCUMENT</string>\r\n  <string>DOMAIN</string>\r\n  <string>DOUBLE</string>\r\n  <s" +
            "tring>DROP</string>\r\n  <string>DROP_EXISTING</string>\r\n  <string>DUMMY</string>\r\n  <stri" +
            "ng>DUMP</string>\r\n  <string>DYNAMIC</string>\r\n  <string>EACH</string>\r\n  <string>ELSE</s" +
            "tring>\r\n  <string>EMERGENCY</string>\r\n  <string>ENCRYPTION</string>\r\n  <string>END</strin" +
            "g>\r\n  <string>END-EXEC</string>\r\n  <string>EQUALS</string>\r\n  <string>ERRLVL</string>\r\n  " +
            "<string>ERROR</string>\r\n  <string>ERROR_LINE</string>\r\n  <string>ERROR_MESSAGE</string>" +
            "\r\n  <string>ERROR_NUMBER</string>\r\n  <string>ERROR_PROCEDURE</string>\r\n  <string>ERROR_SEV" +
            "ERITY</string>\r\n  <string>ERROR_STATE</string>\r\n  <string>ESCAPE</string>\r\n  <string>EVE" +
            "NT</string>\r\n  <string>EVERY</string>\r\n  <string>EXCEPT</string>\r\n  <string>EXCEPTION</s" +
            "tring>\r\n  <string>EXEC</string>\r\n  <string>EXECUTE</string>\r\n  <string>EXISTS</string>\r\n" +
            "  <string>EXIT</string>\r\n  <string>EXP</string>\r\n  <string>EXPAND</string>\r\n  <string>EX" +
            "PLICIT</string>\r\n  <string>EXTERNAL</string>\r\n  <string>EXTRACT</string>\r\n  <string>FALS" +
            "E</string>\r\n  <string>FAN_IN</string>\r\n  <string>FAST</string>\r\n  <string>FASTFIRSTROW</s" +
            "tring>\r\n  <string>FETCH</string>\r\n  <string>FETCH_STATUS</string>\r\n  <string>FILE</string" +
            ">\r\n  <string>FILE_ID</string>\r\n  <string>FILE_IDEX</string>\r\n  <string>FILE_NAME</string>" +
            "\r\n  <string>FILEGROUP_ID</string>\r\n  <string>FILEGROUP_NAME</string>\r\n  <string>FILEGROUPP" +
            "ROPERTY</string>\r\n  <string>FILEGROWTH</string>\r\n  <string>FILEPROPERTY</string>\r\n  <stri" +
            "ng>FILLFACTOR</string>\r\n  <string>FIPS_FLAGGER</string>\r\n  <string>FIRST</string>\r\n  <str" +
            "ing>FLOAT</string>\r\n  <string>FLOOR</string>\r\n  <string>FMTONLY</string>\r\n  <string>FOR</" +
            "string>\r\n  <string>FORCE</string>\r\n  <string>FORCED</string>\r\n  <string>FORCEPLAN</strin" +
            "g>\r\n  <string>FOREIGN</string>\r\n  <string>FORMATMESSAGE</string>\r\n  <string>FORTRAN</stri" +
            "ng>\r\n  <string>FOUND</string>\r\n  <string>FREE</string>\r\n  <string>FREETEXT</string>\r\n  <" +
            "string>FREETEXTTABLE</string>\r\n  <string>FROM</string>\r\n  <string>FULL</string>\r\n  <strin" +
            "g>FULLTEXT</string>\r\n  <string>FULLTEXTCATALOGPROPERTY</string>\r\n  <string>FULLTEXTSERVIC" +
            "EPROPERTY</string>\r\n  <string>FULLTEXTTABLE</string>\r\n  <string>FUNCTION</string>\r\n  <st" +
            "ring>GENERAL</string>\r\n  <string>GET</string>\r\n  <string>GET_TRANSMISSION_STATUS</string>" +
            "\r\n  <string>GETANSINULL</string>\r\n  <string>GETDATE</string>\r\n  <string>GETUTCDATE</strin" +
            "g>\r\n  <string>GLOBAL</string>\r\n  <string>GO</string>\r\n  <string>GOTO</string>\r\n  <string" +
            ">GRANT</string>\r\n  <string>GROUP</string>\r\n  <string>GROUPING</string>\r\n  <string>HASH</s" +
            "tring>\r\n  <string>HAVING</string>\r\n  <string>HOLDLOCK</string>\r\n  <string>HOST</string>" +
            "\r\n  <string>HOST_ID</string>\r\n  <string>HOST_NAME</string>\r\n  <string>HOUR</string>\r\n  <" +
            "string>IDENT_CURRENT</string>\r\n  <string>IDENT_INCR</string>\r\n  <string>IDENT_SEED</strin" +
            "g>\r\n  <string>IDENTITY</string>\r\n  <string>IDENTITY_INSERT</string>\r\n  <string>IDENTITYCO" +
            "L</string>\r\n  <string>IDLE</string>\r\n  <string>IF</string>\r\n  <string>IGNORE</string>\r" +
            "\n  <string>IGNORE_CONSTRAINTS</string>\r\n  <string>IGNORE_DUP_KEY</string>\r\n  <string>IGNOR" +
            "E_TRIGGERS</string>\r\n  <string>IMAGE</string>\r\n  <string>IMMEDIATE</string>\r\n  <string>I" +
            "MPLICIT_TRANSACTIONS</string>\r\n  <string>IN</string>\r\n  <string>INCLUDE</string>\r\n  <stri" +
            "ng>INDEX</string>\r\n  <string>INDEX_COL</string>\r\n  <string>INDEXKEY_PROPERTY</string>\r\n  " +
            "<string>INDEXPROPERTY</string>\r\n  <string>INDICATOR</string>\r\n  <string>INITIALIZE</string" +
            ">\r\n  <string>INITIALLY</string>\r\n  <string>INNER</string>\r\n  <string>INOUT</string>\r\n  <s" +
            "tring>INPUT</string>\r\n  <string>INSENSITIVE</string>\r\n  <string>INSERT</string>\r\n  <strin" +
            "g>INSTEAD</string>\r\n  <string>INT</string>\r\n  <string>INTEGER</string>\r\n  <string>INTERSEC" +
            "T</string>\r\n  <string>INTERVAL</string>\r\n  <string>INTO</string>\r\n  <string>IO</string>\r" +
            "\n  <string>IO_BUSY</string>\r\n  <string>IS</string>\r\n  <string>IS_MEMBER</string>\r\n  <stri" +
            "ng>IS_SRVROLEMEMBER</string>\r\n  <string>ISDATE</string>\r\n  <string>ISNULL</string>\r\n  <st" +
            "ring>ISNUMERIC</string>\r\n  <string>ISOLATION</string>\r\n  <string>ITERATE</string>\r\n  <str" +
            "ing>JOIN</string>\r\n  <string>KEEP</string>\r\n  <string>KEEPDEFAULTS</string>\r\n  <string>KE" +
            "EPFIXED</string>\r\n  <string>KEEPIDENTITY</string>\r\n  <string>KEY</string>\r\n  <string>KIL" +
            "L</string>\r\n  <string>LANGID</string>\r\n  <string>LANGUAGE</string>\r\n  <string>LARGE</str" +
            "ing>\r\n  <string>LAST</string>\r\n  <string>LATERAL</string>\r\n  <string>LEADING</string>\r\n  " +
            "<string>LEFT</string>\r\n  <string>LEN</string>\r\n  <string>LESS</string>\r\n  <string>LEVEL</" +
            "string>\r\n  <string>LIKE</string>\r\n  <string>LIMIT</string>\r\n  <string>LINENO</string>\r\n " +
            " <string>LOAD</string>\r\n  <string>LOCAL</string>\r\n  <string>LOCALTIME</string>\r\n  <string" +
            ">LOCALTIMESTAMP</string>\r\n  <string>LOCATOR</string>\r\n  <string>LOCK_TIMEOUT</string>\r\n  " +
            "<string>LOG</string>\r\n  <string>LOG10</string>\r\n  <string>LOGIN</string>\r\n  <string>LOGO" +
            "N</string>\r\n  <string>LOOP</string>\r\n  <string>LOWER</string>\r\n  <string>LTRIM</string>" +
            "\r\n  <string>MAP</string>\r\n  <string>MATCH</string>\r\n  <string>MAX</string>\r\n  <string>MA" +
            "X_CONNECTIONS</string>\r\n  <string>MAX_PRECISION</string>\r\n  <string>MAXDOP</string>\r\n  <" +
            "string>MAXRECURSION</string>\r\n  <string>MERGE</string>\r\n  <string>MESSAGE</string>\r\n  <st" +
            "ring>MIN</string>\r\n  <string>MIN_ACTIVE_ROWVERSION</string>\r\n  <string>MINUTE</string>\r\n " +
            " <string>MODIFIES</string>\r\n  <string>MODIFY</string>\r\n  <string>MODULE</string>\r\n  <stri" +
            "ng>MONEY</string>\r\n  <string>MONTH</string>\r\n  <string>MOVE</string>\r\n  <string>NAMES</s" +
            "tring>\r\n  <string>NATIONAL</string>\r\n  <string>NATURAL</string>\r\n  <string>NCHAR</string" +
            ">\r\n  <string>NCLOB</string>\r\n  <string>NESTLEVEL</string>\r\n  <string>NEW</string>\r\n  <stri" +
            "ng>NEWID</string>\r\n  <string>NEWSEQUENTIALID</string>\r\n  <string>NEXT</string>\r\n  <string" +
            ">NO</string>\r\n  <string>NOCHECK</string>\r\n  <string>NOCOUNT</string>\r\n  <string>NOEXEC</s" +
            "tring>\r\n  <string>NOEXPAND</string>\r\n  <string>NOLOCK</string>\r\n  <string>NONCLUSTERED</" +
            "string>\r\n  <string>NONE</string>\r\n  <string>NORMAL</string>\r\n  <string>NOT</string>\r\n  <" +
            "string>NOTIFICATION</string>\r\n  <string>NOWAIT</string>\r\n  <string>NTEXT</string>\r\n  <stri" +
            "ng>NTILE</string>\r\n  <string>NULL</string>\r\n  <string>NULLIF</string>\r\n  <string>NUMERIC" +
            "</string>\r\n  <string>NUMERIC_ROUNDABORT</string>\r\n  <string>NVARCHAR</string>\r\n  <string>" +
            "OBJECT</string>\r\n  <string>OBJECT_ID</string>\r\n  <string>OBJECT_NAME</string>\r\n  <string>O" +
            "BJECTPROPERTY</string>\r\n  <string>OBJECTPROPERTYEX</string>\r\n  <string>OCTET_LENGTH</strin" +
            "g>\r\n  <string>OF</string>\r\n  <string>OFF</string>\r\n  <string>OFFSETS</string>\r\n  <string" +
            ">OLD</string>\r\n  <string>ON</string>\r\n  <string>ONLINE</string>\r\n  <string>ONLY</string>" +
            "\r\n  <string>OPEN</string>\r\n  <string>OPENDATASOURCE</string>\r\n  <string>OPENQUERY</string" +
            ">\r\n  <string>OPENROWSET</string>\r\n  <string>OPENXML</string>\r\n  <string>OPERATION</string>" +
            "\r\n  <string>OPTIMIZE</string>\r\n  <string>OPTION</string>\r\n  <string>OPTIONS</string>\r\n  <" +
            "string>OR</string>\r\n  <string>ORDER</string>\r\n  <string>ORDINALITY</string>\r\n  <string>OR" +
            "IGINAL_LOGIN</string>\r\n  <string>OUT</string>\r\n  <string>OUTER</string>\r\n  <string>OU" +
            "TPUT</string>\r\n  <string>OVER</string>\r\n  <string>OVERLAPS</string>\r\n  <string>PACK_RECEI" +
            "VED</string>\r\n  <string>PACK_SENT</string>\r\n  <string>PACKET_ERRORS</string>\r\n  <string>P" +
            "AD</string>\r\n  <string>PAD_INDEX</string>\r\n  <string>PAGE_VERIFY</string>\r\n  <string>PAGL" +
            "OCK</string>\r\n  <string>PARAMETER</string>\r\n  <string>PARAMETERIZATION</string>\r\n  <str" +
            "ing>PARAMETERS</string>\r\n  <string>PARSENAME</string>\r\n  <string>PARSEONLY</string>\r\n  <" +
            "string>PARTIAL</string>\r\n  <string>PARTITION</string>\r\n  <string>PASCAL</string>\r\n  <stri" +
            "ng>PATH</string>\r\n  <string>PATINDEX</string>\r\n  <string>PERCENT</string>\r\n  <string>PERM" +
            "ISSIONS</string>\r\n  <string>PERSISTED</string>\r\n  <string>PI</string>\r\n  <string>PIVOT</str" +
            "ing>\r\n  <string>PLAN</string>\r\n  <string>POSITION</string>\r\n  <string>POSTFIX</string>\r\n " +
            " <string>POWER</string>\r\n  <string>PRECISION</string>\r\n  <string>PREFIX</string>\r\n  <stri" +
            "ng>PREORDER</string>\r\n  <string>PREPARE</string>\r\n  <string>PRESERVE</string>\r\n  <string" +
            ">PRIMARY</string>\r\n  <string>PRINT</string>\r\n  <string>PRIOR</string>\r\n  <string>PRIVILEGE" +
            "S</string>\r\n  <string>PROC</string>\r\n  <string>PROCEDURE</string>\r\n  <string>PROCID</str" +
            "ing>\r\n  <string>PROFILE</string>\r\n  <string>PROPERTY</string>\r\n  <string>public</string" +
            ">\r\n  <string>QUERY_GOVERNOR_COST_LIMIT</string>\r\n  <string>QUEUE</string>\r\n  <string>QUOT" +
            "ED_IDENTIFIER</string>\r\n  <string>QUOTENAME</string>\r\n  <string>RADIANS</string>\r\n  <str" +
            "ing>RAISERROR</string>\r\n  <string>RAND</string>\r\n  <string>RANGE</string>\r\n  <string>RANK" +
            "</string>\r\n  <string>RAW</string>\r\n  <string>READ</string>\r\n  <string>READ_COMMITTED_SN" +
            "APSHOT</string>\r\n  <string>READCOMMITTED</string>\r\n  <string>READCOMMITTEDLOCK</string>\r" +
            "\n  <string>READPAST</string>\r\n  <string>READS</string>\r\n  <string>READTEXT</string>\r\n  <" +
            "string>READUNCOMMITTED</string>\r\n  <string>REAL</string>\r\n  <string>RECEIVE</string>\r\n  " +
            "<string>RECOMPILE</string>\r\n  <string>RECONFIGURE</string>\r\n  <string>RECURSIVE</string>\r" +
            "\n  <string>REF</string>\r\n  <string>REFERENCES</string>\r\n  <string>REFERENCING</string>\r\n" +
            "  <string>RELATIVE</string>\r\n  <string>REMOTE</string>\r\n  <string>REMOTE_PROC_TRANSACTION" +
            "S</string>\r\n  <string>REMSERVER</string>\r\n  <string>REPEATABLEREAD</string>\r\n  <string>R" +
            "EPLACE</string>\r\n  <string>REPLICATE</string>\r\n  <string>REPLICATION</string>\r\n  <string" +
            ">RESTORE</string>\r\n  <string>RESTRICT</string>\r\n  <string>RESULT</string>\r\n  <string>RETUR" +
            "N</string>\r\n  <string>RETURNS</string>\r\n  <string>REVERSE</string>\r\n  <string>REVOKE</s" +
            "tring>\r\n  <string>RIGHT</string>\r\n  <string>ROBUST</string>\r\n  <string>ROLE</string>\r\n  " +
            "<string>ROLLBACK</string>\r\n  <string>ROLLUP</string>\r\n  <string>ROUND</string>\r\n  <strin" +
            "g>ROUTE</string>\r\n  <string>ROUTINE</string>\r\n  <string>ROW</string>\r\n  <string>ROW_NUMBE" +
            "R</string>\r\n  <string>ROWCOUNT</string>\r\n  <string>ROWCOUNT_BIG</string>\r\n  <string>ROWG" +
            "UIDCOL</string>\r\n  <string>ROWLOCK</string>\r\n  <string>ROWS</string>\r\n  <string>RTRIM</st" +
            "ring>\r\n  <string>RULE</string>\r\n  <string>SAVE</string>\r\n  <string>SAVEPOINT</string>\r\n  " +
            "<string>SCHEMA</string>\r\n  <string>SCHEMA_ID</string>\r\n  <string>SCHEMA_NAME</string>\r\n  " +
            "<string>SCHEME</string>\r\n  <string>SCOPE</string>\r\n  <string>SCOPE_IDENTITY</string>\r\n  " +
            "<string>SCROLL</string>\r\n  <string>SEARCH</string>\r\n  <string>SECOND</string>\r\n  <string>" +
            "SECTION</string>\r\n  <string>SELECT</string>\r\n  <string>SEND</string>\r\n  <string>SEQUENCE<" +
            "/string>\r\n  <string>SERIALIZABLE</string>\r\n  <string>SERVER</string>\r\n  <string>SERVERNA" +
            "ME</string>\r\n  <string>SERVERPROPERTY</string>\r\n  <string>SERVICE</string>\r\n  <string>SE" +
            "RVICENAME</string>\r\n  <string>SESSION</string>\r\n  <string>SESSION_USER</string>\r\n  <strin" +
            "g>SESSIONPROPERTY</string>\r\n  <string>SET</string>\r\n  <string>SETDATEFIRST</string>\r\n  <s" +
            "tring>SETDATEFORMAT</string>\r\n  <string>SETLANGUAGE</string>\r\n  <string>SETS</string>\r\n  <" +
            "string>SETUSER</string>\r\n  <string>SHOWPLAN_ALL</string>\r\n  <string>SHOWPLAN_TEXT</string" +
            ">\r\n  <string>SHOWPLAN_XML</string>\r\n  <string>SHUTDOWN</string>\r\n  <string>SIGN</string>\r" +
            "\n  <string>SIMPLE</string>\r\n  <string>SIN</string>\r\n  <string>SIZE</string>\r\n  <string>S" +
            "MALLDATETIME</string>\r\n  <string>SMALLINT</string>\r\n  <string>SMALLMONEY</string>\r\n  <str" +
            "ing>SNAPSHOT</string>\r\n  <string>SOME</string>\r\n  <string>SORT_IN_TEMPDB</string>\r\n  <st" +
            "ring>SOUNDEX</string>\r\n  <string>SPACE</string>\r\n  <string>SPECIFIC</string>\r\n  <string>" +
            "SPECIFICTYPE</string>\r\n  <string>SPID</string>\r\n  <string>SQL</string>\r\n  <string>SQL_VAR" +
            "IANT</string>\r\n  <string>SQL_VARIANT_PROPERTY</string>\r\n  <string>SQLCA</string>\r\n  <stri" +
            "ng>SQLCODE</string>\r\n  <string>SQLERROR</string>\r\n  <string>SQLEXCEPTION</string>\r\n  <st" +
            "ring>SQLSTATE</string>\r\n  <string>SQLWARNING</string>\r\n  <string>SQRT</string>\r\n  <string" +
            ">SQUARE</string>\r\n  <string>START</string>\r\n  <string>STATE</string>\r\n  <string>STATEMEN" +
            "T</string>\r\n  <string>STATIC</string>\r\n  <string>STATISTICS</string>\r\n  <string>STATISTI" +
            "CS_NORECOMPUTE</string>\r\n  <string>STATS_DATE</string>\r\n  <string>STDEV</string>\r\n  <strin" +
            "g>STDEVP</string>\r\n  <string>STR</string>\r\n  <string>STRUCTURE</string>\r\n  <string>STUFF<" +
            "/string>\r\n  <string>SUBSTRING</string>\r\n  <string>SUM</string>\r\n  <string>SUSER_ID</stri" +
            "ng>\r\n  <string>SUSER_NAME</string>\r\n  <string>SUSER_SID</string>\r\n  <string>SUSER_SNAME</" +
            "string>\r\n  <string>SWITCHOFFSET</string>\r\n  <string>SYNONYM</string>\r\n  <string>SYSDATET" +
            "IME</string>\r\n  <string>SYSDATETIMEOFFSET</string>\r\n  <string>SYSTEM_USER</string>\r\n  <st" +
            "ring>SYSUTCDATETIME</string>\r\n  <string>TABLE</string>\r\n  <string>TABLESAMPLE</string>\r\n" +
            "  <string>TABLOCK</string>\r\n  <string>TABLOCKX</string>\r\n  <string>TAN</string>\r\n  <string" +
            ">TEMPORARY</string>\r\n  <string>TERMINATE</string>\r\n  <string>TEXT</string>\r\n  <string>TEX" +
            "TIMAGE_ON</string>\r\n  <string>TEXTPTR</string>\r\n  <string>TEXTSIZE</string>\r\n  <string>T" +
            "EXTVALID</string>\r\n  <string>THAN</string>\r\n  <string>THEN</string>\r\n  <string>TIME</stri" +
            "ng>\r\n  <string>TIMER</string>\r\n  <string>TIMESTAMP</string>\r\n  <string>TIMETICKS</string>" +
            "\r\n  <string>TIMEZONE_HOUR</string>\r\n  <string>TIMEZONE_MINUTE</string>\r\n  <string>TINYINT</" +
            "string>\r\n  <string>TO</string>\r\n  <string>TODATETIMEOFFSET</string>\r\n  <string>TOP</string" +
            ">\r\n  <string>TORN_PAGE_DETECTION</string>\r\n  <string>TOTAL_ERRORS</string>\r\n  <string>TOT" +
            "AL_READ</string>\r\n  <string>TOTAL_WRITE</string>\r\n  <string>TRAILING</string>\r\n  <string" +
            ">TRAN</string>\r\n  <string>TRANCOUNT</string>\r\n  <string>TRANSACTION</string>\r\n  <string>" +
            "TRANSLATE</string>\r\n  <string>TRANSLATION</string>\r\n  <string>TREAT</string>\r\n  <string>" +
            "TRY</string>\r\n  <string>TRIGGER</string>\r\n  <string>TRIM</string>\r\n  <string>TRUE</strin" +
            "g>\r\n  <string>TRUNCATE</string>\r\n  <string>TRUSTWORTHY</string>\r\n  <string>TSEQUAL</string" +
            ">\r\n  <string>TYPE</string>\r\n  <string>TYPE_ID</string>\r\n  <string>TYPE_NAME</string>\r\n  <" +
            "string>TYPEPROPERTY</string>\r\n  <string>UNDER</string>\r\n  <string>UNICODE</string>\r\n  <s" +
            "tring>UNION</string>\r\n  <string>UNIQUE</string>\r\n  <string>UNIQUEIDENTIFIER</string>\r\n  <" +
            "string>UNKNOWN</string>\r\n  <string>UNNEST</string>\r\n  <string>UNPIVOT</string>\r\n  <string" +
            ">UPDATE</string>\r\n  <string>UPDATETEXT</string>\r\n  <string>UPDLOCK</string>\r\n  <string>U" +
            "PPER</string>\r\n  <string>USAGE</string>\r\n  <string>USE</string>\r\n  <string>USER</string" +
            ">\r\n  <string>USER_ID</string>\r\n  <string>USER_NAME</string>\r\n  <string>USING</string>\r\n  " +
            "<string>VALUE</string>\r\n  <string>VALUES</string>\r\n  <string>VAR</string>\r\n  <string>VAR" +
            "BINARY</string>\r\n  <string>VARCHAR</string>\r\n  <string>VARIABLE</string>\r\n  <string>VARP<" +
            "/string>\r\n  <string>VARYING</string>\r\n  <string>VERSION</string>\r\n  <string>VIEW</string" +
            ">\r\n  <string>VIEWS</string>\r\n  <string>WAITFOR</string>\r\n  <string>WEEK</string>\r\n  <stri" +
            "ng>WHEN</string>\r\n  <string>WHENEVER</string>\r\n  <string>WHERE</string>\r\n  <string>WHILE" +
            "</string>\r\n  <string>WITH</string>\r\n  <string>WITHOUT</string>\r\n  <string>WORK</string>\r" +
            "\n  <string>WRITE</string>\r\n  <string>WRITETEXT</string>\r\n  <string>XACT_ABORT</string>\r\n " +
            " <string>XACT_STATE</string>\r\n  <string>XLOCK</string>\r\n  <string>XML</string>\r\n  <string" +
            ">XMLSCHEMA</string>\r\n  <string>YEAR</string>\r\n  <string>ZONE</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection ActiveKeyWords {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["ActiveKeyWords"]));
            }
            set {
                this["ActiveKeyWords"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.or" +
            "g/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection InactiveKeyWords {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["InactiveKeyWords"]));
            }
            set {
                this["InactiveKeyWords"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SetToUpper {
            get {
                return ((bool)(this["SetToUpper"]));
            }
            set {
                this["SetToUpper"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ctrl+K, Ctrl+G")]
        public string FormatKeywordsShortCut {
            get {
                return ((string)(this["FormatKeywordsShortCut"]));
            }
            set {
                this["FormatKeywordsShortCut"] = value;
            }
        }
        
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
        public bool FormatKeywords {
            get {
                return ((bool)(this["FormatKeywords"]));
            }
            set {
                this["FormatKeywords"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FormatDatabaseObjects {
            get {
                return ((bool)(this["FormatDatabaseObjects"]));
            }
            set {
                this["FormatDatabaseObjects"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AddSemicolonsToStatements {
            get {
                return ((bool)(this["AddSemicolonsToStatements"]));
            }
            set {
                this["AddSemicolonsToStatements"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLongDurationWarning {
            get {
                return ((bool)(this["ShowLongDurationWarning"]));
            }
            set {
                this["ShowLongDurationWarning"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool QuoteDbObjects {
            get {
                return ((bool)(this["QuoteDbObjects"]));
            }
            set {
                this["QuoteDbObjects"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FullyQualifyKeywords {
            get {
                return ((bool)(this["FullyQualifyKeywords"]));
            }
            set {
                this["FullyQualifyKeywords"] = value;
            }
        }
    }
}
