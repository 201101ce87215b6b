/*
 * Turns data from the focused SSMS result grid into insert-statement text, then puts that text
 * into the active document or onto the clipboard. FormatterBase renders single cell values as
 * T-SQL literals by CLR type. Both command classes follow the same sequence: check the feature
 * setting, store the offset, load the grid controls, pick the focused grid, build the text, and
 * deliver it according to the stored Offset. Every body runs between PostSharp OnEntry and OnExit
 * calls, and OnException's FlowBehavior decides whether a failure is swallowed, replaced or
 * rethrown. Each static constructor initializes its class's aspect bindings before any of its
 * members run.
 */
using System;
using System.Linq;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;

/// <summary>
/// Shared base for the commands, holding the grid list they read and the value-to-literal
/// formatting they use.
/// </summary>
internal class FormatterBase : ExportWorkerBase
{
    /// <summary>
    /// Filled by DocumentAccess from the active document provider, and only valid after that call.
    /// </summary>
    protected System.Collections.Generic.IList<Microsoft.SqlServer.Management.UI.Grid.GridControl> GridControls;

    /// <summary>
    /// Public entry for formatting, which always asks FormatValueInternal for quoted output.
    /// </summary>
    protected string FormatValue(System.Type type, object value, bool trim, string sqlType)
    {
        MethodExecutionArgs arg0;
        Arguments<System.Type, object, bool, string> arg1;
        // Stays null when the call fails, so a Continue outcome from OnException returns null.
        string result = null;
        arg1 = new Arguments<System.Type, object, bool, string>();
        arg1.Arg0 = type;
        arg1.Arg1 = value;
        arg1.Arg2 = trim;
        arg1.Arg3 = sqlType;
        arg0 = new MethodExecutionArgs(null, arg1);
        SmallAspectBindings.Target1Aspect.OnEntry(arg0);
        try
        {
            result = this.FormatValueInternal(type, value, trim, sqlType, true);
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            SmallAspectBindings.Target1Aspect.OnException(arg0);
            // Continue and Return both clear the exception so it does not escape, and Return takes
            // the aspect's ReturnValue as the result.
            switch (arg0.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    arg0.Exception = null;
                    break;
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    result = (string)arg0.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    // Throws whatever the aspect left in Exception, which may be a replacement,
                    // while the default case rethrows the original with its stack trace intact.
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SmallAspectBindings.Target1Aspect.OnExit(arg0);
        }
        return result;
    }

    /// <summary>
    /// Chooses a branch by exact Type equality, so a nullable or derived type falls through to the
    /// plain ToString branch. When quote is false, strings, Guids, dates and TimeSpans come back
    /// bare. A null value makes the ToString and BitConverter calls throw, and the exception then
    /// goes through OnException.
    /// </summary>
    protected string FormatValueInternal(System.Type type, object value, bool trim, string sqlType, bool quote)
    {
        MethodExecutionArgs arg0;
        Arguments<System.Type, object, bool, string, bool> arg1;
        string result = null;
        arg1 = new Arguments<System.Type, object, bool, string, bool>();
        arg1.Arg0 = type;
        arg1.Arg1 = value;
        arg1.Arg2 = trim;
        arg1.Arg3 = sqlType;
        arg1.Arg4 = quote;
        arg0 = new MethodExecutionArgs(null, arg1);
        SmallAspectBindings.Target2Aspect.OnEntry(arg0);
        try
        {
            if (type == typeof(string))
            {
                if (!quote)
                {
                    result = (value).ToString();
                }
                else
                {
                    // Only these three SQL type names get the N prefix, so "varchar" yields 'abc'
                    // and "nvarchar" yields N'abc'.
                    bool unicode = sqlType == "nvarchar" || sqlType == "ntext" || sqlType == "nchar" ? true : false;
                    // Quotes are doubled before wrapping, so O'Brien becomes 'O''Brien'. Trim runs
                    // after escaping and only strips outer whitespace.
                    string str2 = value.ToString().Replace("'", "''");
                    if (trim)
                    {
                        str2 = (unicode ? "N" : "") + "'" + str2.Trim() + "'";
                    }
                    else
                    {
                        str2 = (unicode ? "N" : "") + "'" + str2 + "'";
                    }
                    result = str2;
                }
            }
            else if (type == typeof(System.Guid))
            {
                if (!quote)
                {
                    result = (value).ToString();
                }
                else
                {
                    // Upper-cases the canonical hyphenated form inside single quotes, and ignores
                    // sqlType.
                    result = "'" + value.ToString().ToUpper() + "'";
                }
            }
            else if (type == typeof(byte[]))
            {
                // Always an unquoted hex literal whatever quote says: bytes {0x0A, 0xFF} give
                // 0x0AFF, and an empty array gives just 0x.
                result = "0x" + System.BitConverter.ToString((byte[])value).Replace("-", "").ToString();
            }
            else if (type == typeof(System.DateTime))
            {
                string str3 = "";
                // The fractional-second digits follow sqlType: 7 for datetime2, 6 for
                // datetimeoffset, and 3 for anything else, including null.
                if (sqlType == "datetime2")
                {
                    str3 = "yyyy-MM-dd HH:mm:ss.fffffff";
                }
                else if (sqlType == "datetimeoffset")
                {
                    str3 = "yyyy-MM-dd HH:mm:ss.ffffff";
                }
                else
                {
                    str3 = "yyyy-MM-dd HH:mm:ss.fff";
                }
                // Invariant culture keeps the separators fixed, so 5 Jan 2020 14:30 as datetime
                // gives 2020-01-05 14:30:00.000.
                string str4 = (((System.DateTime)value)).ToString(str3, System.Globalization.CultureInfo.InvariantCulture);
                if (!quote)
                {
                    result = str4;
                }
                else
                {
                    result = "'" + str4 + "'";
                }
            }
            else if (type == typeof(System.DateTimeOffset))
            {
                // Always six fractional digits plus the offset, so the zzz part shows, for
                // example, +02:00.
                string str5 = (((System.DateTimeOffset)value)).ToString("yyyy-MM-dd HH:mm:ss.ffffff zzz", System.Globalization.CultureInfo.InvariantCulture);
                if (!quote)
                {
                    result = str5;
                }
                else
                {
                    result = "'" + str5 + "'";
                }
            }
            else if (type == typeof(System.TimeSpan))
            {
                // Uses the default TimeSpan format, so 1h 2m 3.5s becomes 01:02:03.5000000 and a
                // whole day count appears as a d. prefix.
                string str6 = (((System.TimeSpan)value)).ToString();
                if (!quote)
                {
                    result = str6;
                }
                else
                {
                    result = "'" + str6 + "'";
                }
            }
            else if (type == typeof(float) || type == typeof(double))
            {
                // Invariant culture keeps a dot as the decimal separator, so 1.5 stays 1.5 under
                // any UI culture.
                result = ((System.IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (type == typeof(decimal))
            {
                result = ((decimal)value).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (type == typeof(bool))
            {
                // Booleans become the bit literals 1 and 0.
                result = (bool)value == true ? "1" : "0";
            }
            else if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong))
            {
                result = (value).ToString();
            }
            else
            {
                // Every type not matched above is emitted with its own ToString and no quoting.
                result = (value).ToString();
            }
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            SmallAspectBindings.Target2Aspect.OnException(arg0);
            switch (arg0.FlowBehavior)
            {
                case FlowBehavior.Continue:
                    arg0.Exception = null;
                    break;
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    result = (string)arg0.ReturnValue;
                    break;
                case FlowBehavior.ThrowException:
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            SmallAspectBindings.Target2Aspect.OnExit(arg0);
        }
        return result;
    }

    /// <summary>
    /// Runs before the first use of the class, so the bindings exist before any formatting call
    /// reaches OnEntry.
    /// </summary>
    static FormatterBase()
    {
        SmallAspectBindings.Initialize();
    }
}

internal sealed partial class InsertCellCommand : FormatterBase
{
    /// <summary>
    /// Runs the command for a given offset, which DeliverStatements later uses to choose where the
    /// text goes.
    /// </summary>
    public override void DocumentAccess(int offset)
    {
        MethodExecutionArgs arg0;
        Arguments<int> arg1 = new Arguments<int>();
        arg1.Arg0 = offset;
        arg0 = new MethodExecutionArgs(null, arg1);
        MidAspectBindings.Target1Aspect.OnEntry(arg0);
        try
        {
            // Returning inside try still runs the finally block, so OnExit fires even when the
            // feature is disabled.
            if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.a().Enabled)
            {
              System.Windows.Forms.MessageBox.Show("To enable Insert Statements, go to 'SQL Tools' - 'Settings'", "Copy Assistant", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); return;
            }
            Offset = offset;
            // Called before the grid list is read from the same provider, and that order is kept
            // here.
            ActiveDocumentProvider.z.a();
            GridControls = ActiveDocumentProvider.z.c.f.c;
            // Only the first focused grid is used, and if no grid has focus nothing is built or
            // delivered.
            Microsoft.SqlServer.Management.UI.Grid.GridControl activeGrid = GridControls.Where(control => control.Focused).FirstOrDefault();
    if (activeGrid!=null)
    {
        string text = this.a(activeGrid);
        this.DeliverStatements(text);
    }
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            MidAspectBindings.Target1Aspect.OnException(arg0);
            switch (arg0.FlowBehavior)
            {
                // Both outcomes swallow the exception, and since the method is void they simply
                // return.
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MidAspectBindings.Target1Aspect.OnExit(arg0);
        }
    }

    /// <summary>
    /// Sends the text to the active document or to the clipboard, depending on which of two table
    /// values Offset matches. If neither matches, nothing happens.
    /// </summary>
    private void DeliverStatements(string text)
    {
        MethodExecutionArgs arg0;
        Arguments<string> arg1 = new Arguments<string>();
        arg1.Arg0 = text;
        arg0 = new MethodExecutionArgs(null, arg1);
        MidAspectBindings.Target3Aspect.OnEntry(arg0);
        try
        {
            // On the clipboard branch, SetText rejects null or empty text by throwing, and that
            // exception goes through OnException.
            if(Offset == ResourceTables.IntAt(18)){ base.InsertIntoActiveDocument(text); }
            else if (Offset == ResourceTables.IntAt(19)){ System.Windows.Forms.Clipboard.SetText(text, System.Windows.Forms.TextDataFormat.UnicodeText); System.Windows.Forms.MessageBox.Show("Insert statements copied to clipboard", "Copy Assistant", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); }
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            MidAspectBindings.Target3Aspect.OnException(arg0);
            switch (arg0.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            MidAspectBindings.Target3Aspect.OnExit(arg0);
        }
    }

    /// <summary>
    /// Sets up the bindings this class's methods call before any of them run.
    /// </summary>
    static InsertCellCommand()
    {
        MidAspectBindings.Initialize();
    }
}

internal sealed partial class InsertRowCommand : FormatterBase
{
    /// <summary>
    /// Follows the same sequence as the cell command but goes through AltAspectBindings, so any
    /// aspect behaviour specific to one class does not affect the other.
    /// </summary>
    public override void DocumentAccess(int offset)
    {
        MethodExecutionArgs arg0;
        Arguments<int> arg1 = new Arguments<int>();
        arg1.Arg0 = offset;
        arg0 = new MethodExecutionArgs(null, arg1);
        AltAspectBindings.Target1Aspect.OnEntry(arg0);
        try
        {
            if (!SSMSToolsPackFeatures.InsertStatements.InsertStatementsSettings.a().Enabled)
            {
                string msg = "To enable Insert Statements, go to 'SQL Tools' - 'Settings'";
              System.Windows.Forms.MessageBox.Show(msg, "Copy Assistant", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); return;
            }
            Offset = offset;
            ActiveDocumentProvider.z.a();

            GridControls = ActiveDocumentProvider.z.c.f.c;
            // As in the cell command, the first focused grid wins, and none means no output.
            Microsoft.SqlServer.Management.UI.Grid.GridControl activeGrid = GridControls.Where(control2 => control2.Focused).FirstOrDefault();
            if (activeGrid!=null)
            {
                string text = this.a(activeGrid);
                this.DeliverStatements(text);
            }
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            AltAspectBindings.Target1Aspect.OnException(arg0);
            switch (arg0.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AltAspectBindings.Target1Aspect.OnExit(arg0);
        }
    }

    /// <summary>
    /// Uses the same Offset comparison as the cell command, so the same two table values decide
    /// between document and clipboard.
    /// </summary>
    private void DeliverStatements(string text)
    {
        MethodExecutionArgs arg0;
        Arguments<string> arg1 = new Arguments<string>();
        arg1.Arg0 = text;
        arg0 = new MethodExecutionArgs(null, arg1);
        AltAspectBindings.Target3Aspect.OnEntry(arg0);
        try
        {
            if(Offset == ResourceTables.IntAt(18)){ base.InsertIntoActiveDocument(text); }
            else if (Offset == ResourceTables.IntAt(19)){ System.Windows.Forms.Clipboard.SetText(text, System.Windows.Forms.TextDataFormat.UnicodeText); System.Windows.Forms.MessageBox.Show("Insert statements copied to clipboard", "Copy Assistant", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation); }
        }
        catch (System.Exception exception)
        {
            arg0.Exception = exception;
            AltAspectBindings.Target3Aspect.OnException(arg0);
            switch (arg0.FlowBehavior)
            {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    arg0.Exception = null;
                    return;
                case FlowBehavior.ThrowException:
                    throw arg0.Exception;
                default:
                    throw;
            }
        }
        finally
        {
            AltAspectBindings.Target3Aspect.OnExit(arg0);
        }
    }

    /// <summary>
    /// Prepares AltAspectBindings before this class's members can call into them.
    /// </summary>
    static InsertRowCommand()
    {
        AltAspectBindings.Initialize();
    }
}
