/// <summary>
/// The base of the plan analyser (AnalysisHost): the assembly whose rule and analyzer types it collects.
/// </summary>
internal abstract class AnalysisBase
{
}
