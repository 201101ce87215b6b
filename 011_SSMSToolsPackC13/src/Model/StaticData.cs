/// <summary>The execution-plan analysis' names of showplan XML attributes and its advice texts.</summary>
internal static class StaticData
{
    public const string RelOpStr = "RelOp";
    public const string EstimatedRowsReadElement = "EstimatedRowsRead";
    public const string RemoteBoolElement = "IsRemote";
    public const string IndexScanElement = "IndexScan";
    public const string ExpressionElement = "ScalarString";
    public const string CastConvertNoTags = "CONVERT";
    public const string ParameterElement = "@";
    public const string TrueBool = "true";
    public const string AdvisorSolutionQueryCosts = "The query needs much memory to compile: simplify it or split it into smaller queries.";
    public const string AdvisorSolutionEstimationRows = "The estimated and actual row counts differ much: update the statistics of the tables read.";
    public const string AdvisorSolutionIndexOperators = "The operator reads a remote source: move the filter to the remote server or copy the data locally.";
    public const string AdvisorSolutionLimitedResults = "A literal limits the rows; use a parameter instead of the value ";
    public const string AdvisorSolutionParallelismCost = "The parallel plan costs more than it saves: check the cost threshold for parallelism.";
    public const string AdvisorSolutionSortWarnings = "The sort is not in the optimized order: add an index that returns the rows in the needed order.";
}
