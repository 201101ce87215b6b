using System.Drawing;
using System.CodeDom.Compiler;

namespace SSMSToolsPackFeatures.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal sealed class Resources
    {
        private static System.Resources.ResourceManager resourceManager;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        internal static System.Resources.ResourceManager GetResourceManager()
        {
            if (resourceManager == null)
            {
                resourceManager = new System.Resources.ResourceManager(StringTable.fh(29627), typeof(Resources).Assembly);
            }

            return resourceManager;
        }

        internal static System.Drawing.Bitmap GetBitmapB()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29668), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapC()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29685), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapD()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29694), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapE()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29449), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapF()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29452), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapG()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29468), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapH()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29484), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapI()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29498), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapJ()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29510), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapK()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29527), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapL()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29545), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapM()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29564), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapN()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29329), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapO()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29346), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapP()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29361), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapQ()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29381), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapR()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29390), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapS()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29413), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapT()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29432), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapU()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29197), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapV()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29221), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapW()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29241), resourceCulture);
        }

        internal static System.Drawing.Bitmap GetBitmapX()
        {
            return (System.Drawing.Bitmap)GetResourceManager().GetObject(StringTable.fh(29262), resourceCulture);
        }
    }
}
