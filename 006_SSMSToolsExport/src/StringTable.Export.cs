using System.Collections.Generic;

/// <summary>
/// The keys of 006_SSMSToolsExport (the add-in core): Object Explorer internals and URN parts, the cache's SQL and
/// file format, the error report, the object picker and the query-window helpers.
/// </summary>
internal static partial class StringTable
{
    private static readonly Dictionary<int, string> Export = new Dictionary<int, string>
    {
        // Object Explorer internals (reached by reflection) and node types
        { 10946, "Microsoft.SqlServer.Management.SqlStudio.Explorer." }, { 11900, "ObjectExplorerUtilities" }, { 11874, "GetUIConnectionInfo" },
        { 11847, "ExplorerHierarchyNode" }, { 5378, "Explorer" }, { 12022, "ExplorerHierarchyNode" }, { 12004, "Connection" },
        { 10509, "NodeExpanding" }, { 10615, "NodeSelected" }, { 10601, "IsConnected" }, { 10561, "GetExplorerHierarchy" },
        { 10572, "The Object Explorer context service was not found." }, { 10978, "childItems" }, { 10965, "SSMSToolsPack" },
        { 10496, "SSMS Tools" },
        { 11969, "Server" }, { 10529, "Database" }, { 11929, "Database" }, { 11965, "Table" }, { 10536, "View" },
        { 10525, "StoredProcedure" }, { 11939, "UserDefinedFunction" }, { 11945, "Role" }, { 12014, "User" },
        { 11981, "Table" }, { 11974, "View" }, { 10513, "StoredProcedure" }, { 10516, "UserDefinedFunction" }, { 11907, "Column" },
        { 10646, "server" }, { 10655, "server/databasesfolder" }, { 10740, "server/databasesfolder/systemdatabasesfolder" },
        { 10707, "server/database" }, { 10691, "server/database/view" }, { 10274, "server/database/table" },
        { 10264, "server/database/userdefinedfunctionsfolder" }, { 10359, "server/database/userdefinedfunction" },
        { 10323, "server/database/storedprocedure" }, { 10310, "server/linkedserver/database" },
        { 10413, "server/database/tablesfolder" }, { 10481, "server/database/user" }, { 10454, "server/database/role" },
        { 11062, "server/database/storedproceduresfolder" }, { 11053, "server/database/viewsfolder" },
        { 11008, "server/database/table/column" },
        { 11112, "" }, { 11091, "Schema" }, { 11096, "Column" }, { 11079, "Column" }, { 11187, "Column" }, { 11180, "Table" },
        { 11154, "View" }, { 11161, "StoredProcedure" }, { 11145, "UserDefinedFunction" }, { 11261, "Synonym" },
        // SMO URN of a cached object
        { 11237, "Server[@Name='" }, { 11218, "']/Database[@Name='" }, { 11206, "']" }, { 11211, "/Schema[@Name='" },
        { 10811, "/Table[@Name='" }, { 10762, "/View[@Name='" }, { 10872, "/UserDefinedFunction[@Name='" },
        { 10839, "/StoredProcedure[@Name='" }, { 10830, "/Synonym[@Name='" }, { 10792, "' and @Schema='" }, { 10776, "']/Column[@Name='" },
        { 10913, "Name" }, { 10918, "Table" }, { 10924, "View" }, { 10899, "Database" }, { 10906, "Column" }, { 10883, "Schema" }, { 10894, "Server" },
        // Object cache: file names, progress texts, record format
        { 9244, "\\" }, { 9217, "~" }, { 9219, "_" }, { 9221, ".sql" }, { 9224, "Loading database objects" },
        { 9312, "Loading the objects of " }, { 9302, "-" }, { 9307, "{0}{1}" }, { 9280, "Objects read: " },
        { 9376, "Failed to read the object cache file" }, { 11367, "." }, { 11369, "-" }, { 11370, "Objects loaded: " },
        { 11328, "Failed to load the objects from the server" },
        { 11445, "Id" }, { 11394, "Name" }, { 11452, "Schema" }, { 11433, "Data" }, { 11416, "Signature" }, { 11407, "Payload" }, { 11519, "Count" },
        { 11498, "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}{11}{12}" }, { 12121, "OBJ" },
        { 12087, "Id" }, { 12062, "Name" }, { 12043, "Schema" }, { 12094, "Data" }, { 12049, "Text" },
        { 12148, "{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}{10}" }, { 12125, "[" }, { 12127, "].[" }, { 12099, "]" },
        // The objects of a database, {0} = "[server].[database]." or "": set 1 = schema, object (type letters), its
        // columns (key 2); set 2 = synonyms and what they name.
        { 9383,
            "SELECT o.object_id AS Id, s.name AS Name, o.name AS [Schema], CAST(RTRIM(o.type) AS varbinary(2)) AS Data, " +
            "ISNULL(c.name, '') AS Signature, CAST(0x02 AS varbinary(1)) AS Payload, ISNULL(c.column_id, 0) AS [Count] " +
            "FROM {0}sys.objects o JOIN {0}sys.schemas s ON s.schema_id = o.schema_id " +
            "LEFT JOIN {0}sys.columns c ON c.object_id = o.object_id " +
            "WHERE o.is_ms_shipped = 0 AND o.type IN ('U', 'V', 'P', 'FN', 'IF', 'TF') " +
            "ORDER BY o.object_id, c.column_id; " +
            "SELECT sn.object_id AS Id, s.name AS Name, sn.name AS [Schema], CAST('SN' AS varbinary(2)) AS Data, sn.base_object_name AS Text " +
            "FROM {0}sys.synonyms sn JOIN {0}sys.schemas s ON s.schema_id = sn.schema_id;" },
        // Error report
        { 5243, "Describe what you were doing" }, { 5197, "when the error occurred." }, { 5306, "Add contact details" },
        { 5293, "if you would like a reply." }, { 5145, " " }, { 5127, "yyyy-MM-dd HH:mm:ss UTC" },
        { 5252, "Note that you are allowed to use the tools, and the tools you are using may not be up to date" },
        { 5356, "Executing: " }, { 5343, "Latest: " },
        { 5326, "To view the most recent public release, please press the above button" },
        { 5910, "category" }, { 5918, "property" }, { 5893, "value" }, { 5899, "-----------------" },
        { 5983, "MICRO" }, { 5961, "DATA" }, { 5966, "SQL" }, { 6066, "SYS" }, { 6050, "ENVDTE80" },
        { 6032, " => " }, { 6017, "File Version:\t" }, { 6030, "Version:\t\t" },
        { 6112, "Your bug report was sent successfully. Thank you for helping us!" }, { 6110, "Error report" },
        { 5664, "Please complete everything in the bug report" }, { 5632, "More information is needed" },
        { 5748, "Response was not expected, please contact the support through the product download page" },
        { 5703, "Unexpected error" }, { 5793, "MSG: " },
        { 5777, "BugReportForm" }, { 5789, "BugTimeInUtc" }, { 5768, "yyyy-MM-dd HH:mm:ss.fffffff" }, { 5843, "Host" },
        { 5849, "ProductVerInfo" }, { 5884, "VerInfo" }, { 5829, "Username" }, { 4409, "Status" }, { 4415, "ConInfo" },
        { 4396, "*" }, { 4398, "Host" }, { 4131, "Host" }, { 4153, "" },
        { 4368, "Verdana" }, { 4317, "Microsoft Sans Serif" }, { 4359, "SendButton" }, { 4367, "Send" },
        { 4466, "ReportTabLabel" }, { 4475, "Connection Info." }, { 4457, "NewVersionLabel" },
        { 4445, "Press to open page for the most recent version" }, { 4551, "DetailsGrid" }, { 4155, "Include" },
        { 4133, "Source" }, { 4136, "NameColumn" }, { 4126, "Provided Value" }, { 4100, "ValueColumn" },
        { 4221, "DescriptionBox" }, { 4196, "EmailBox" }, { 4178, "Anonymous" }, { 4323, "DetailsTabLabel" },
        { 4328, "Screen Information" }, { 4297, "ReportTextBox" }, { 4912, "ReportPanel" }, { 4921, "EmailLabel" },
        { 4926, "Your description:" }, { 4908, "DescriptionLabel" }, { 4885, "Host description (will be reported):" },
        { 4865, "BottomPanel" }, { 4870, "CloseButton" }, { 4977, "Close" }, { 4982, "ErrorReportForm" }, { 4966, "Exception caught" },
        // Object picker
        { 13413, "Verdana" }, { 13400, "dgvNames" }, { 13453, "panelC" }, { 13444, "panel1" }, { 13462, "lbl" },
        { 13489, "Choose an object" }, { 13471, "panel5" }, { 13379, "SelectionDialog" }, { 13322, "Path" },
        { 13431, "Object" }, { 13411, "Path" },
        // Query-window helpers; the plan container in the results
        { 13554, "Unable to read the local registered servers." }, { 13558, "Can not be null" }, { 13543, "TextDocument" },
        { 13522, "Can not be null" }, { 13509, "TextDocument" }, { 15308, "ResultGridControl" }
    };
}
