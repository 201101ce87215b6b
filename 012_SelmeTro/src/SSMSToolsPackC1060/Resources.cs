using System.CodeDom.Compiler;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SSMSToolsPackFeatures.Properties
{
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	internal sealed partial class Resources
	{
		private static ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static ResourceManager GetResourceManager()
		{
			if (resourceMan == null)
			{
				resourceMan = new ResourceManager(StringLookup.fh(9748), typeof(Resources).Assembly);
			}
			return resourceMan;
		}

		internal static Bitmap GetBitmap01()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8703), resourceCulture);
		}

		internal static Bitmap GetBitmap02()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8653), resourceCulture);
		}

		internal static Bitmap GetBitmap03()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8668), resourceCulture);
		}

		internal static Bitmap GetBitmap04()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8615), resourceCulture);
		}

		internal static Bitmap GetBitmap05()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8624), resourceCulture);
		}

		internal static Bitmap GetBitmap06()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8582), resourceCulture);
		}

		internal static Bitmap GetBitmap07()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8599), resourceCulture);
		}

		internal static Bitmap GetBitmap08()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8545), resourceCulture);
		}

		internal static Bitmap GetBitmap09()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8550), resourceCulture);
		}

		internal static Bitmap GetBitmap10()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8566), resourceCulture);
		}

		internal static Bitmap GetBitmap11()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8518), resourceCulture);
		}

		internal static Bitmap GetBitmap12()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8532), resourceCulture);
		}

		internal static Bitmap GetBitmap13()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8480), resourceCulture);
		}

		internal static Bitmap GetBitmap14()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8495), resourceCulture);
		}

		internal static Bitmap GetBitmap15()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8449), resourceCulture);
		}

		internal static Bitmap GetBitmap16()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8470), resourceCulture);
		}

		internal static Bitmap GetBitmap17()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8425), resourceCulture);
		}

		internal static Bitmap GetBitmap18()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8444), resourceCulture);
		}

		internal static Bitmap GetBitmap19()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8393), resourceCulture);
		}

		internal static Bitmap GetBitmap20()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8413), resourceCulture);
		}

		internal static Bitmap GetBitmap21()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8360), resourceCulture);
		}

		internal static Bitmap GetBitmap22()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8381), resourceCulture);
		}

		internal static Bitmap GetBitmap23()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8338), resourceCulture);
		}

		internal static Bitmap GetBitmap24()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8293), resourceCulture);
		}

		internal static Bitmap GetBitmap25()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8317), resourceCulture);
		}

		internal static Bitmap GetBitmap26()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8273), resourceCulture);
		}

		internal static Bitmap GetBitmap27()
		{
			return (Bitmap)GetResourceManager().GetObject(StringLookup.fh(8232), resourceCulture);
		}
	}
}
