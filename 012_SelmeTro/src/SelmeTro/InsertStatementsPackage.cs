/*
 * Runs a set of grid and insert commands. Most private methods build one handler object around the
 * inherited base.b and start it, mostly through Mark with a value read from EmbeddedDataReader.
 * Every method, the Settings getter and the static constructor included, runs inside the same
 * PostSharp boundary pattern: OnEntry on a MethodCacheHolder49 field, the body in try, OnException
 * in catch, OnExit in finally. The static constructor runs before anything else in the class. It
 * calls MethodCacheHolder49.Initialize and writes one entry into the Context of
 * InsertStatementsSettings.GetInstance(). No state is kept between calls, since each command
 * builds its handler anew.
 */
using System;
using System.Configuration;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio.CommandBars;
using PostSharp.Aspects;
using PostSharp.Aspects.Internals;
using SSMSToolsPackFeatures.InsertStatements;

/// <summary>
/// Every command method except ExportRows returns a bool that does not report the outcome of its
/// work. The value is EmbeddedDataReader.GetInt(1) != 0, read after the handler has finished, or
/// false when the aspect swallows an exception.
/// </summary>
[ComVisible(false)]
public class InsertStatementsPackage : Quadruple {
    private CommandBar primaryCommandBar;
    private CommandBar secondaryCommandBar;

    /// <summary>
    /// Returns InsertStatementsSettings.GetInstance(). Because the static constructor runs before
    /// any instance exists, its write to GetInstance().Context always comes before any call here.
    /// </summary>
    public override ApplicationSettingsBase Settings {
        get {
            // The target instance is passed as null, so the aspect gets no reference to this
            // package. Arguments.Empty is used because the getter takes no parameters.
            MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
            MethodCacheHolder49.f.OnEntry(args);
            try {
                return InsertStatementsSettings.GetInstance();
            }
            catch (Exception ex) {
                // Storing the exception in args lets OnException inspect it and choose a
                // FlowBehavior, and the switch below acts on that choice.
                args.Exception = ex;
                MethodCacheHolder49.f.OnException(args);
                // Continue and Return both swallow the exception. For example, if OnException sets
                // Return, args.Exception is cleared and null is returned to the caller. OnExit in
                // finally still runs and sees no exception.
                switch (args.FlowBehavior) {
                case FlowBehavior.Continue:
                case FlowBehavior.Return:
                    args.Exception = null;
                    return default;
                case FlowBehavior.ThrowException:
                    // ThrowException raises whatever exception OnException left in args, which may
                    // be a replacement for ex.
                    throw args.Exception;
                default:
                    // Any other FlowBehavior, including the default value, rethrows the original
                    // exception with throw; which keeps its stack trace.
                    throw;
                }
            }
            finally {
                // OnExit runs on every path: normal return, swallowed exception or rethrow. It
                // runs after the catch block has cleared or kept args.Exception.
                MethodCacheHolder49.f.OnExit(args);
            }
        }
    }

    /// <summary>
    /// The runtime runs this once before the first use of the class, so
    /// MethodCacheHolder49.Initialize is called ahead of every OnEntry call in this file.
    /// </summary>
    static InsertStatementsPackage() {
        MethodCacheHolder49.Initialize();
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.b.OnEntry(args);
        try {
            // Writes one key/value pair, both taken from StringLookup.fh, into the settings
            // object's Context, which in ApplicationSettingsBase is a SettingsContext hashtable.
            // The indexer replaces any existing value under that key rather than throwing on a
            // duplicate.
            InsertStatementsSettings.GetInstance().Context[StringLookup.fh(57833)] = StringLookup.fh(57843);
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.b.OnException(args);
            switch (args.FlowBehavior) {
            // If the aspect swallows the exception, the settings entry is not written but the type
            // still initializes. A rethrow escapes the static constructor, and the runtime then
            // wraps it in TypeInitializationException and leaves the type unusable.
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                break;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.b.OnExit(args);
        }
    }

    /// <summary>
    /// Shows SelmeTroSettingsDialog2 modally and disposes it once closed. The dialog result is
    /// ignored, so the return value does not depend on whether the user confirmed or cancelled.
    /// </summary>
    private bool ShowSettings() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.j.OnEntry(args);
        try {
            using (SelmeTroSettingsDialog2 dialog = new SelmeTroSettingsDialog2()) {
                dialog.ShowDialog();
            }
            return EmbeddedDataReader.GetInt(1) != 0;
        }
        catch (Exception ex) {
            // Any exception from the dialog, including one raised while disposing it, reaches
            // OnException here. With Continue or Return the method returns false.
            args.Exception = ex;
            MethodCacheHolder49.j.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.j.OnExit(args);
        }
    }

    private void ExportRows(string value) {
        // value reaches the aspect as Arg0 of args.
        MethodExecutionArgs args = new MethodExecutionArgs(null, new Arguments<string> { Arg0 = value });
        MethodCacheHolder49.l.OnEntry(args);
        try {
            // The Export Data wizard (its Back button leads to these options) picks where the rows go: its mode is Mark's.
            using (PageExportForm wizard = new PageExportForm(base.b, false)) {
                // Only an OK result starts the export; Cancel or closing the wizard ends the
                // method without calling Mark. The using block disposes the wizard only after Mark
                // returns, so GetSelectionMode is read while the form still exists.
                if (wizard.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    new RowExporter(base.b).Mark(wizard.GetSelectionMode());
                }
            }
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.l.OnException(args);
            switch (args.FlowBehavior) {
            // This method returns void, so a swallowed exception just breaks out of the switch and
            // the method ends normally.
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                break;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.l.OnExit(args);
        }
    }

    /// <summary>
    /// Passes EmbeddedDataReader.GetInt(8) to Mark on a new GridRowExporter. The return value is
    /// read only after Mark returns, so an exception from Mark skips it and goes straight to the
    /// aspect.
    /// </summary>
    private bool ExportGridRows() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.n.OnEntry(args);
        try {
            new GridRowExporter(base.b).Mark(EmbeddedDataReader.GetInt(8));
            // result starts as false and is overwritten unconditionally. Its value depends only on
            // GetInt(1), not on what Mark did.
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            // An exception from the constructor, from Mark or from EmbeddedDataReader lands here.
            // If the aspect chooses Continue or Return, the caller gets false, the same as when
            // GetInt(1) is zero, so the result cannot tell the two cases apart.
            args.Exception = ex;
            MethodCacheHolder49.n.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.n.OnExit(args);
        }
    }

    /// <summary>
    /// Differs from ExportGridRows only in the Mark argument, GetInt(7) instead of GetInt(8), and
    /// in using its own MethodCacheHolder49 field for the aspect calls.
    /// </summary>
    private bool ExportGridRowsAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.p.OnEntry(args);
        try {
            new GridRowExporter(base.b).Mark(EmbeddedDataReader.GetInt(7));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.p.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.p.OnExit(args);
        }
    }

    /// <summary>
    /// Same shape as ExportGridRows but with a GridCellInsertHandler. InsertCellValuesAlternate
    /// passes GetInt(7) instead, and InsertSingleCellValue uses the same handler type through
    /// InsertCellValue.
    /// </summary>
    private bool InsertCellValues() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.r.OnEntry(args);
        try {
            new GridCellInsertHandler(base.b).Mark(EmbeddedDataReader.GetInt(8));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.r.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.r.OnExit(args);
        }
    }

    /// <summary>
    /// Mirror of InsertCellValues with GetInt(7) as the Mark argument.
    /// </summary>
    private bool InsertCellValuesAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.t.OnEntry(args);
        try {
            new GridCellInsertHandler(base.b).Mark(EmbeddedDataReader.GetInt(7));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.t.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.t.OnExit(args);
        }
    }

    /// <summary>
    /// Runs SelmeTroInsertStatementsCommand through Mark with GetInt(8). A new command object is
    /// created per call, so nothing carries over between invocations.
    /// </summary>
    private bool RunInsertStatementsCommand() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.v.OnEntry(args);
        try {
            new SelmeTroInsertStatementsCommand(base.b).Mark(EmbeddedDataReader.GetInt(8));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.v.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.v.OnExit(args);
        }
    }

    /// <summary>
    /// As RunInsertStatementsCommand, but with GetInt(7).
    /// </summary>
    private bool RunInsertStatementsCommandAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.x.OnEntry(args);
        try {
            new SelmeTroInsertStatementsCommand(base.b).Mark(EmbeddedDataReader.GetInt(7));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.x.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.x.OnExit(args);
        }
    }

    /// <summary>
    /// GridRowInsertHandler pair: this one passes GetInt(8) to Mark, and InsertGridRowsAlternate
    /// passes GetInt(7).
    /// </summary>
    private bool InsertGridRows() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.z.OnEntry(args);
        try {
            new GridRowInsertHandler(base.b).Mark(EmbeddedDataReader.GetInt(8));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.z.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.z.OnExit(args);
        }
    }

    /// <summary>
    /// Mirror of InsertGridRows with GetInt(7) as the Mark argument.
    /// </summary>
    private bool InsertGridRowsAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.ab.OnEntry(args);
        try {
            new GridRowInsertHandler(base.b).Mark(EmbeddedDataReader.GetInt(7));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.ab.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.ab.OnExit(args);
        }
    }

    /// <summary>
    /// Calls InsertCellValue instead of Mark, passing GetInt(7) and the bool GetInt(1) != 0. The
    /// same expression is evaluated again afterwards for the return value.
    /// </summary>
    private bool InsertSingleCellValue() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.ad.OnEntry(args);
        try {
            new GridCellInsertHandler(base.b).InsertCellValue(EmbeddedDataReader.GetInt(7), EmbeddedDataReader.GetInt(1) != 0);
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.ad.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.ad.OnExit(args);
        }
    }

    /// <summary>
    /// InsertStatementsGenerator pair: GetInt(8) here, and GetInt(7) in
    /// GenerateInsertStatementsAlternate.
    /// </summary>
    private bool GenerateInsertStatements() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.af.OnEntry(args);
        try {
            new InsertStatementsGenerator(base.b).Mark(EmbeddedDataReader.GetInt(8));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.af.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.af.OnExit(args);
        }
    }

    /// <summary>
    /// Mirror of GenerateInsertStatements with GetInt(7) as the Mark argument.
    /// </summary>
    private bool GenerateInsertStatementsAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.ah.OnEntry(args);
        try {
            new InsertStatementsGenerator(base.b).Mark(EmbeddedDataReader.GetInt(7));
            bool result = default(bool);
            result = (EmbeddedDataReader.GetInt(1) != 0);
            return result;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.ah.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.ah.OnExit(args);
        }
    }

    /// <summary>
    /// Calls a on a new GridFocusHelpers built on base.b, while FocusGridAlternate calls b instead.
    /// Unlike the Mark-based commands, no EmbeddedDataReader value is passed in, and only the
    /// return value reads GetInt(1).
    /// </summary>
    private bool FocusGrid() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.aj.OnEntry(args);
        try {
            new GridFocusHelpers(base.b).a();
            return EmbeddedDataReader.GetInt(1) != 0;
        }
        catch (Exception ex) {
            args.Exception = ex;
            MethodCacheHolder49.aj.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.aj.OnExit(args);
        }
    }

    /// <summary>
    /// Same as FocusGrid apart from calling b and using MethodCacheHolder49.al for its aspect
    /// calls.
    /// </summary>
    private bool FocusGridAlternate() {
        MethodExecutionArgs args = new MethodExecutionArgs(null, Arguments.Empty);
        MethodCacheHolder49.al.OnEntry(args);
        try {
            new GridFocusHelpers(base.b).b();
            return EmbeddedDataReader.GetInt(1) != 0;
        }
        catch (Exception ex) {
            // Same exception routing as the other commands: with Continue or Return the caller
            // gets false, and OnExit then runs with args.Exception cleared.
            args.Exception = ex;
            MethodCacheHolder49.al.OnException(args);
            switch (args.FlowBehavior) {
            case FlowBehavior.Continue:
            case FlowBehavior.Return:
                args.Exception = null;
                return default;
            case FlowBehavior.ThrowException:
                throw args.Exception;
            default:
                throw;
            }
        }
        finally {
            MethodCacheHolder49.al.OnExit(args);
        }
    }
}
