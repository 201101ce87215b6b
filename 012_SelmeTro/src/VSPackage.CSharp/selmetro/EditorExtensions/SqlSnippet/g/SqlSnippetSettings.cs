/*
 * Holds the SQL snippet preferences as per-user application settings: an on/off flag, an integer
 * completion key and four parallel-looking string lists for shortcuts, case flags, cursor
 * positions and snippet texts. A single shared instance is built when the class is first used, and
 * both static accessors return it. Every property reads and writes through the
 * ApplicationSettingsBase indexer. A read therefore yields the user's saved value when one exists
 * and otherwise the value parsed from the property's DefaultSettingValue attribute. Assignments
 * stay in memory until Save is called on the instance.
 */
namespace SSMSToolsPackFeatures.SqlSnippet {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.14.0." +
        "0")]
    // partial: 011's Settings.C13.cs adds SqlSnippets.
    internal sealed partial class SqlSnippetSettings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Wrapping the instance with Synchronized makes its property reads and writes lock, so
        /// editor threads can share this one object; the static initializer runs once, before the
        /// first accessor call.
        /// </summary>
        private static SqlSnippetSettings defaultInstance = ((SqlSnippetSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new SqlSnippetSettings())));
        
        /// <summary>
        /// Returns the shared instance; Instance below hands back the very same object, so a change
        /// made through either accessor is seen through the other.
        /// </summary>
        public static SqlSnippetSettings GetInstance() {
            return defaultInstance;
        }
        
        // the name 009's copy (left out) gave it, which 009/010/011 call
        public static SqlSnippetSettings Instance() {
            return defaultInstance;
        }
        
        /// <summary>
        /// User-scoped, so each Windows user keeps a separate value; the default text "True" is
        /// converted to a bool the first time the property is read without a saved value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Enabled {
            get {
                // The indexer returns object, and the cast unboxes it; the settings type is bool,
                // so the stored or default value arrives already converted.
                return ((bool)(this["Enabled"]));
            }
            set {
                // Assigning changes only the in-memory value; it reaches the user's config file
                // when Save runs.
                this["Enabled"] = value;
            }
        }
        
        /// <summary>
        /// Default is the integer 0 whenever the user has never saved a value.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int CompletionKey {
            get {
                return ((int)(this["CompletionKey"]));
            }
            set {
                this["CompletionKey"] = value;
            }
        }
        
        /// <summary>
        /// The default is an XML-serialized StringCollection that is deserialized on first read,
        /// giving 38 strings. "EX" appears twice, at positions 27 and 31, so the list does not hold
        /// unique values.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
        "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r" +
        "\n  <string>SSF</string>\r\n  <string>RWN</string>\r\n  <string>INS</string>\r\n" +
        "  <string>UPD</string>\r\n  <string>SSC</string>\r\n  <string>SST</string>\r\n  <" +
        "string>DT</string>\r\n  <string>DE</string>\r\n  <string>S</string>\r\n  <string" +
        ">F</string>\r\n  <string>UP</string>\r\n  <string>IN</string>\r\n  <string>W</st" +
        "ring>\r\n  <string>GB</string>\r\n  <string>OB</string>\r\n  <string>HA</string>" +
        "\r\n  <string>CR</string>\r\n  <string>CRT</string>\r\n  <string>CRTI</string>\r" +
        "\n  <string>CRTU</string>\r\n  <string>CRTV</string>\r\n  <string>CRTT</string>\r" +
        "\n  <string>CRCI</string>\r\n  <string>CRNCI</string>\r\n  <string>CRUNQ</string>" +
        "\r\n  <string>CRCHK</string>\r\n  <string>EX</string>\r\n  <string>NEX</string>" +
        "\r\n  <string>WTF</string>\r\n  <string>TT</string>\r\n  <string>EX</string>\r\n " +
        " <string>JO</string>\r\n  <string>RJ</string>\r\n  <string>LJ</string>\r\n  <st" +
        "ring>FJ</string>\r\n  <string>CJ</string>\r\n  <string>OA</string>\r\n  <string>" +
        "CA</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetShortCut {
            get {
                // Cast from the indexer's object result; the XML default above is turned into a
                // StringCollection before it gets here.
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetShortCut"]));
            }
            set {
                this["SqlSnippetShortCut"] = value;
            }
        }
        
        /// <summary>
        /// Every default entry is the text "True" rather than a bool, so callers must parse each
        /// string themselves.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n  <string>True</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetIgnoreCase {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetIgnoreCase"]));
            }
            set {
                this["SqlSnippetIgnoreCase"] = value;
            }
        }
        
        /// <summary>
        /// Every default entry is the string "0". Stored as text like the others, so a caller needs
        /// to parse it to get a number.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w" +
        "3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r" +
        "\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <stri" +
        "ng>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</st" +
        "ring>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n " +
        " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <strin" +
        "g>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</str" +
        "ing>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n " +
        " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <strin" +
        "g>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</str" +
        "ing>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n " +
        " <string>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <strin" +
        "g>0</string>\r\n  <string>0</string>\r\n  <string>0</string>\r\n  <string>0</str" +
        "ing>\r\n  <string>0</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetCursorPosition {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetCursorPosition"]));
            }
            set {
                this["SqlSnippetCursorPosition"] = value;
            }
        }
        
        /// <summary>
        /// Default list of 38 SQL texts, the same count as the shortcut list. Each "\n" is a real
        /// line break inside the string, and "&amp;lt;&amp;gt;" becomes the two characters &lt;&gt;
        /// once the XML is read. Trailing spaces, such as those after "FROM" in the first entry,
        /// are kept exactly as written.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">\r\n  <string>SELECT  *\nFROM    </string>\r\n  <string>ROW_NUMBER() OVER(PARTITION BY &lt;&gt; ORDER BY &lt;&gt; )</string>\r\n  <string>INSERT INTO &lt;&gt;()\nVALUES (&lt;&gt;)</string>\r\n  <string>UPDATE &lt;&gt;\nSET    &lt;&gt;\nFROM   &lt;&gt;</string>\r\n  <string>SELECT  COUNT(*)\nFROM    </string>\r\n  <string>SELECT  TOP 10 *\nFROM    </string>\r\n  <string>DROP TABLE </string>\r\n  <string>DELETE </string>\r\n  <string>SELECT </string>\r\n  <string>FROM </string>\r\n  <string>UPDATE </string>\r\n  <string>INSERT </string>\r\n  <string>WHERE </string>\r\n  <string>GROUP BY </string>\r\n  <string>ORDER BY </string>\r\n  <string>HAVING</string>\r\n  <string>CREATE</string>\r\n  <string>CREATE TABLE \n(\n    \n)</string>\r\n  <string>CREATE TABLE \n(\n    ID INT IDENTITY(1,1),\n    \n)</string>\r\n  <string>CREATE TABLE \n(\n    ID UNIQUEIDENTIFIER,\n    \n)</string>\r\n  <string>DECLARE @tbl TABLE\n(\n    \n)</string>\r\n  <string>CREATE TABLE #temp\n(\n    \n)</string>\r\n  <string>CREATE CLUSTERED INDEX CI_ ON</string>\r\n  <string>CREATE NONCLUSTERED INDEX CI_ ON</string>\r\n  <string>CREATE UNIQUE INDEX UNQ_ ON </string>\r\n  <string>ALTER TABLE ... ADD CONSTRAINT CHK_ CHECK </string>\r\n  <string>EXISTS </string>\r\n  <string>NOT EXISTS </string>\r\n  <string>WTF???!??!  AAAAAARRRRRRRRRRGGGGGGGGHHHHHHHHHHHHHHHHHHH!!!!!!!!!!!!!!!!!!</string>\r\n  <string>TRUNCATE TABLE </string>\r\n  <string>EXECUTE </string>\r\n  <string>JOIN </string>\r\n  <string>RIGHT JOIN </string>\r\n  <string>LEFT JOIN</string>\r\n  <string>FULL JOIN</string>\r\n  <string>CROSS JOIN </string>\r\n  <string>OUTER APPLY </string>\r\n  <string>CROSS APPLY </string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection SqlSnippetText {
            get {
                // Cast from the indexer's object result; once the user saves, later reads return
                // the saved collection rather than this default list.
                return ((global::System.Collections.Specialized.StringCollection)(this["SqlSnippetText"]));
            }
            set {
                // As with the other setters, the new collection is held in memory until Save
                // writes it to the user's settings.
                this["SqlSnippetText"] = value;
            }
        }
    }
}
