// Stands in for Microsoft.AnalysisServices.Graphing.Node (Microsoft.AnalysisServices.Graphing.dll): a node of a
// graph (the plan's operators are such nodes): its id and name.
namespace Microsoft.AnalysisServices.Graphing
{
    public class Node
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
