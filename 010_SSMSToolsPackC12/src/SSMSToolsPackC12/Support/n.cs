/*
 * Supplies bitmap images from the assembly's resources and a few window helpers used by the editor
 * features. Each bitmap getter looks up a resource by a name taken from the string table, using
 * the shared resource culture, and substitutes a blank 16×16 bitmap when the lookup returns
 * nothing. Every WindowHelpers member runs its body between an aspect's OnEntry and OnExit hooks,
 * passing a MethodExecutionArgs that carries the arguments. If the body throws, OnException
 * decides through FlowBehavior whether to swallow the exception, return a supplied value or throw.
 * The static constructor initializes those aspects before any member runs.
 */
using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualStudio.Platform.WindowManagement;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.EdPlus;
using SSMSToolsPackFeatures.TextFormat;

namespace SSMSToolsPackFeatures.Properties
{
  internal sealed partial class Resources
  {

    /// <summary>
    /// The cast runs before the null check, so a missing resource becomes null and gets the
    /// placeholder, while a resource of another type throws InvalidCastException instead of falling
    /// back. Every getter below follows this pattern; only the string-table key differs.
    /// </summary>
    internal static Bitmap GetBitmap01() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7906), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap02() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7923), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap03() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7812), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap04() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7823), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap05() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7818), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap06() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7834), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap07() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7850), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap08() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7864), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap09() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7756), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap10() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7773), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap11() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7791), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap12() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7802), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap13() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7703), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap14() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7712), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap15() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(7735), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap16() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8131), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap17() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8148), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap18() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8163), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap19() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8190), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap20() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8075), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap21() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8099), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap22() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8127), Resources.resourceCulture) ?? new Bitmap(16, 16);

    internal static Bitmap GetBitmap23() => (Bitmap) Resources.GetResourceManager().GetObject(StringTable.GetString(8020), Resources.resourceCulture) ?? new Bitmap(16, 16);
  }
}

/// <summary>
/// Static helpers with no instance state, each wrapped by its own DialogInitAspects attribute
/// (Init, Show, Close, Reset).
/// </summary>
internal sealed class WindowHelpers
{
  /// <summary>
  /// Returns the effective color of the first visible group header found while walking the children
  /// in reverse collection order. A null control gives Color.Empty, and no visible header gives
  /// White. Early returns inside the try still pass through finally, so OnExit runs on every path.
  /// </summary>
  public static System.Drawing.Color GetFirstVisibleColor(Control control)
  {
    System.Drawing.Color result = default(System.Drawing.Color);
    MethodExecutionArgs args = new MethodExecutionArgs((object) null, (Arguments) new Arguments<Control>()
    {
      Arg0 = control
    });
    DialogInitAspects.InitAttribute.OnEntry(args);
    try
    {
      if (control == null)
        return System.Drawing.Color.Empty;
      // The index runs downward, so the header nearest the end of the Controls collection wins
      // when several are visible; hidden headers and other control types are skipped.
      for (int index = control.Controls.Count - ConstantLookup.GetInt(1); index >= ConstantLookup.GetInt(0); index -= ConstantLookup.GetInt(1))
      {
        Control child = control.Controls[index];
        if (child is C12GroupHeaderControl && child.Visible)
          return ((C12GroupHeaderControl) child).GetEffectiveColor();
      }
      return System.Drawing.Color.White;
    }
    catch (Exception ex)
    {
      args.Exception = ex;
      DialogInitAspects.InitAttribute.OnException(args);
      switch (args.FlowBehavior)
      {
        // Continue swallows the exception and returns result, which still holds the default Color;
        // Return replaces it with the aspect's ReturnValue, and the cast throws if that is not a
        // boxed Color.
        case FlowBehavior.Continue:
          args.Exception = (Exception) null;
          break;
        case FlowBehavior.Return:
          args.Exception = (Exception) null;
          result = (System.Drawing.Color) args.ReturnValue;
          break;
        case FlowBehavior.ThrowException:
          // ThrowException throws whatever args.Exception now holds, so the aspect can swap in
          // another exception; any other behavior rethrows the original with its stack trace
          // intact.
          throw args.Exception;
        default:
          throw;
      }
    }
    finally
    {
      DialogInitAspects.InitAttribute.OnExit(args);
    }
    return result;
  }

  /// <summary>
  /// True when text formatting is enabled together with FormatDatabaseObjects; failing that, true
  /// when EdPlus is enabled and either EnableExpandStar is nonzero or EnableFindInOE is set. For
  /// example, formatting enabled with FormatDatabaseObjects off falls through to the EdPlus check
  /// instead of returning false.
  /// </summary>
  public static bool IsEditorEnhanced()
  {
    bool flag = false;
    MethodExecutionArgs args = new MethodExecutionArgs((object) null, Arguments.Empty);
    DialogInitAspects.ShowAttribute.OnEntry(args);
    try
    {
      if (TextFormatSettings.a().Enabled && TextFormatSettings.a().FormatDatabaseObjects)
        flag = true;
      else if (C12EdPlusSettings.a().Enabled)
        flag = C12EdPlusSettings.a().EnableExpandStar != 0 || C12EdPlusSettings.a().EnableFindInOE;
      else
        flag = false;
    }
    catch (Exception ex)
    {
      args.Exception = ex;
      DialogInitAspects.ShowAttribute.OnException(args);
      switch (args.FlowBehavior)
      {
        case FlowBehavior.Continue:
          args.Exception = (Exception) null;
          break;
        // Return overrides flag with args.ReturnValue, which must be a boxed bool; under Continue
        // the method returns false, because flag is assigned only after its whole expression
        // finishes.
        case FlowBehavior.Return:
          args.Exception = (Exception) null;
          flag = (bool) args.ReturnValue;
          break;
        case FlowBehavior.ThrowException:
          throw args.Exception;
        default:
          throw;
      }
    }
    finally
    {
      DialogInitAspects.ShowAttribute.OnExit(args);
    }
    return flag;
  }

  /// <summary>
  /// Passes the frame and title straight to EdPlusFeatures.SetWindowFrameName. With no return
  /// value, Continue and Return both just discard the exception, so the caller sees a normal
  /// return.
  /// </summary>
  public static void SetFrameTitle(WindowFrame windowFrame, string str)
  {
    MethodExecutionArgs args = new MethodExecutionArgs((object) null, (Arguments) new Arguments<WindowFrame, string>()
    {
      Arg0 = windowFrame,
      Arg1 = str
    });
    DialogInitAspects.CloseAttribute.OnEntry(args);
    try
    {
      EdPlusFeatures.SetWindowFrameName(windowFrame, str);
    }
    catch (Exception ex)
    {
      args.Exception = ex;
      DialogInitAspects.CloseAttribute.OnException(args);
      switch (args.FlowBehavior)
      {
        case FlowBehavior.Continue:
        case FlowBehavior.Return:
          args.Exception = (Exception) null;
          break;
        case FlowBehavior.ThrowException:
          throw args.Exception;
        default:
          throw;
      }
    }
    finally
    {
      DialogInitAspects.CloseAttribute.OnExit(args);
    }
  }

  /// <summary>
  /// The body is empty, but each instantiation still runs the Reset aspect's OnEntry and OnExit
  /// hooks.
  /// </summary>
  public WindowHelpers()
  {
    MethodExecutionArgs args = new MethodExecutionArgs((object) null, Arguments.Empty);
    DialogInitAspects.ResetAttribute.OnEntry(args);
    try
    {
    }
    catch (Exception ex)
    {
      args.Exception = ex;
      DialogInitAspects.ResetAttribute.OnException(args);
      switch (args.FlowBehavior)
      {
        case FlowBehavior.Continue:
        case FlowBehavior.Return:
          args.Exception = (Exception) null;
          break;
        case FlowBehavior.ThrowException:
          throw args.Exception;
        default:
          throw;
      }
    }
    finally
    {
      DialogInitAspects.ResetAttribute.OnExit(args);
    }
  }

  /// <summary>
  /// Runs once, before the first static member call or instance creation, so the aspect attributes
  /// used above are ready when their hooks fire.
  /// </summary>
  static WindowHelpers() => DialogInitAspects.Initialize();
}
