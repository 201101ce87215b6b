using PostSharp.Aspects;

namespace SSMSToolsPackB12
{
    /// <summary>
    /// The aspect that logs the public methods of the classes that name it.
    /// </summary>
    public class PublicMethodLogAspect : OnMethodBoundaryAspect
    {
    }
}
