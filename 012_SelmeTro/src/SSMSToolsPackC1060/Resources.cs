/*
 * Lazily builds one ResourceManager over this assembly's embedded resources, then exposes
 * twenty-seven accessors that each fetch a named object from it and cast it to Bitmap. Every
 * accessor goes through GetImageResourceManager, so the manager is created on the first image
 * request and reused for all later ones. Each lookup passes resourceCulture, which nothing here
 * assigns, so the manager resolves images for the current UI culture.
 */
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace SSMSToolsPackFeatures.Properties
{
	// The one resource wrapper SSMSToolsPackFeatures.Properties.Resources builds from 009's Resources.Designer.cs; this
	// half reads 012's images from 012's own resources (their own logical name, beside 009's).
	internal static class SelmeTroResources
	{
		/// <summary>
		/// Never assigned in this class, so it stays null; GetObject with a null culture uses
		/// CultureInfo.CurrentUICulture and falls back through parent cultures to the neutral
		/// resources.
		/// </summary>
		private static CultureInfo resourceCulture;

		/// <summary>
		/// Cached manager; null until the first call to GetImageResourceManager, then the same
		/// instance is returned on every call.
		/// </summary>
		private static ResourceManager imageMan;

		internal static ResourceManager GetImageResourceManager()
		{
			if (imageMan == null)
			{
				// The base name is the string from StringLookup.fh(9748), and resources are read
				// from the assembly that defines this class, so moving the class to another
				// assembly changes where images are looked up.
				imageMan = new ResourceManager(StringLookup.fh(9748), typeof(SelmeTroResources).Assembly);
			}
			return imageMan;
		}

		/// <summary>
		/// The key passed to GetObject must match an entry name in the embedded resource set: a
		/// missing name returns null and the cast passes that null on, while an entry of another
		/// type makes the cast throw InvalidCastException.
		/// </summary>
		internal static Bitmap GetBitmap01()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8703), resourceCulture);
		}

		internal static Bitmap GetBitmap02()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8653), resourceCulture);
		}

		internal static Bitmap GetBitmap03()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8668), resourceCulture);
		}

		internal static Bitmap GetBitmap04()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8615), resourceCulture);
		}

		internal static Bitmap GetBitmap05()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8624), resourceCulture);
		}

		internal static Bitmap GetBitmap06()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8582), resourceCulture);
		}

		internal static Bitmap GetBitmap07()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8599), resourceCulture);
		}

		internal static Bitmap GetBitmap08()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8545), resourceCulture);
		}

		internal static Bitmap GetBitmap09()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8550), resourceCulture);
		}

		internal static Bitmap GetBitmap10()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8566), resourceCulture);
		}

		internal static Bitmap GetBitmap11()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8518), resourceCulture);
		}

		internal static Bitmap GetBitmap12()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8532), resourceCulture);
		}

		internal static Bitmap GetBitmap13()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8480), resourceCulture);
		}

		internal static Bitmap GetBitmap14()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8495), resourceCulture);
		}

		internal static Bitmap GetBitmap15()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8449), resourceCulture);
		}

		internal static Bitmap GetBitmap16()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8470), resourceCulture);
		}

		internal static Bitmap GetBitmap17()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8425), resourceCulture);
		}

		internal static Bitmap GetBitmap18()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8444), resourceCulture);
		}

		internal static Bitmap GetBitmap19()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8393), resourceCulture);
		}

		internal static Bitmap GetBitmap20()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8413), resourceCulture);
		}

		internal static Bitmap GetBitmap21()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8360), resourceCulture);
		}

		internal static Bitmap GetBitmap22()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8381), resourceCulture);
		}

		internal static Bitmap GetBitmap23()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8338), resourceCulture);
		}

		internal static Bitmap GetBitmap24()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8293), resourceCulture);
		}

		internal static Bitmap GetBitmap25()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8317), resourceCulture);
		}

		internal static Bitmap GetBitmap26()
		{
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8273), resourceCulture);
		}

		internal static Bitmap GetBitmap27()
		{
			// Same lookup as the other accessors; only the key differs, so adding an image means
			// adding a resource entry and another accessor of this shape.
			return (Bitmap)GetImageResourceManager().GetObject(StringLookup.fh(8232), resourceCulture);
		}
	}
}
