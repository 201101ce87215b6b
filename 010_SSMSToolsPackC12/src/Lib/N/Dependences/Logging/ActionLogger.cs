/*
 * Buffers FolderEntry records in a queue guarded by a lock and passes them to Flush on a repeating
 * timer whose period comes from the DbSaveInterval setting. Record queues an entry and re-arms the
 * timer, while the Elapsed handler and Start call Flush directly.
 */
using System.Collections.Generic;
using System.Timers;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class ActionLogBuffer
{

    public ActionLogBuffer()
    {
        this.syncRoot = new object();
        this.pending = new Queue<FolderEntry>(ConstantLookup.GetInt(63));
        this.saveTimer = new Timer();
        this.saveTimer.Elapsed += this.OnSaveTimerElapsed;
        // The period is DbSaveInterval scaled by ConstantLookup.GetInt(225), and the timer is
        // started only when saving is enabled.
        this.saveTimer.Interval = (double)(SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveInterval * ConstantLookup.GetInt(225));
        this.saveTimer.AutoReset = true;
        if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveEnabled == false)
            return;
        this.saveTimer.Start();
    }



    public void Record(FolderEntry a)
    {
        // With saving off, the timer is stopped and Flush runs at once, and this entry is not
        // queued.
        if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveEnabled == false)
        {
            this.saveTimer.Enabled = false;
            this.Flush();
            return;
        }
        lock (syncRoot)
        {
            this.pending.Enqueue(a);
        }
        // The setting is read again on each call, so a changed interval takes effect at the next
        // record.
        if (saveTimer.Interval != SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveInterval * ConstantLookup.GetInt(225))
        {
            saveTimer.Interval = (double)(SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveInterval * ConstantLookup.GetInt(225));
        }

        this.saveTimer.Enabled = true;
    }


    public void Start()
    {
        this.saveTimer.Enabled = false;
        if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveEnabled)
        {
            this.Flush();
        }
    }


    private void OnSaveTimerElapsed(object a, ElapsedEventArgs b)
    {
        if (SSMSToolsPackFeatures.SqlHistory.ActionLoggerSettings.a().DbSaveEnabled)
        {
            this.Flush();
        }
    }
    private Timer saveTimer;

    private Queue<FolderEntry> pending;

    private object syncRoot;
}
