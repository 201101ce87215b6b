// The one image of 011's that 009's copy of Properties.Resources (which builds) lacks.
namespace SSMSToolsPackFeatures.Properties
{
    internal sealed partial class Resources
    {
        internal static System.Drawing.Bitmap GetBitmapX()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29262), resourceCulture) ?? new System.Drawing.Bitmap(16, 16);
        }
    }
}
