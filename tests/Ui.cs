using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>What the tests do to the forms a command opens, as a user would: find and click their controls, wait for
/// them, and answer the dialogs that stop the command until they close.</summary>
internal static class Ui
{
    /// <summary>Every control under the parent, each before its own children.</summary>
    internal static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    internal static Control Find(Control parent, string name) => parent.Controls.Find(name, true)[0];

    internal static T Find<T>(Control parent, string name) where T : Control => (T)Find(parent, name);

    internal static void Click(Control parent, string name) => Find<Button>(parent, name).PerformClick();

    /// <summary>Lets the forms work (up to 500 times 10 ms) until done.</summary>
    internal static void WaitFor(Func<bool> done, int tries = 500)
    {
        for (int i = 0; i < tries && !done(); i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    /// <summary>Lets the forms work, without a pause, until done or for that many seconds.</summary>
    internal static void Pump(Func<bool> done, int seconds)
    {
        for (DateTime end = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < end;)
        {
            Application.DoEvents();
        }
    }

    /// <summary>Answers Mono's open/save file dialog as a user does: types the file's name and clicks Save/Open.</summary>
    internal static void AnswerFileDialog(Form dialog, string file)
    {
        dialog.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save" || b.Text == "Open").PerformClick();
    }

    /// <summary>Runs a command while a timer hands every open form of type T to act, which answers or closes it.</summary>
    internal static void WhileOpen<T>(Action run, Action<T> act, int interval = 200) where T : Form
    {
        var timer = new Timer { Interval = interval };
        timer.Tick += (s, e) =>
        {
            foreach (T form in Application.OpenForms.OfType<T>().ToList())
            {
                act(form);
            }
        };
        timer.Start();
        run();
        timer.Stop();
    }
}
