using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PelraVik.Tests;

/// <summary>
/// Drives an AvailableForms shown on screen, clicking its buttons the way a user does. Each wizard
/// starts from no settings file unless told to keep it.
/// </summary>
internal sealed class Wizard : IDisposable
{
    public static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");
    public readonly AvailableForms Form;
    public int SettingsUpdated;

    public Wizard(bool keepSettings = false)
    {
        if (!keepSettings)
            File.Delete(SettingsFile);
        Form = new AvailableForms();
        Form.SettingsUpdated += () => SettingsUpdated++;
        Form.Show();
        Application.DoEvents();
    }

    public string Step => Find<TabControl>("tabControl1").SelectedTab.Name;

    public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).Single();

    public void Click(string name)
    {
        Find<Button>(name).PerformClick();
        Application.DoEvents();
    }

    /// <summary>
    /// Picks the bank, fills every field of its settings for a reader on this machine, and goes on
    /// to the test step.
    /// </summary>
    public void SetUp(string bankButton, int port)
    {
        Click(bankButton);
        Find<TextBox>("IP").Text = "127.0.0.1";
        Find<TextBox>("Port").Text = port.ToString();
        foreach (var box in new[] { "SerialNumber", "TerminalId", "AcceptorId" }.SelectMany(name => Form.Controls.Find(name, true)))
            box.Text = "1";
        Click("nextBtn");
    }

    public static bool WaitFor(Func<bool> condition)
    {
        var end = DateTime.Now.AddSeconds(10);
        while (!condition() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        return condition();
    }

    /// <summary>
    /// Runs the action and returns the text of the message box that it shows, now or from a
    /// callback, closing the box; null when none shows.
    /// </summary>
    public static string MessageOf(Action action)
    {
        string text = null;
        using var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (sender, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name == "MessageBoxForm");
            if (box == null)
                return;
            text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            box.Close();
        };
        timer.Start();
        action();
        WaitFor(() => text != null);
        return text;
    }

    public void Dispose()
    {
        Form.Dispose();
    }
}

/// <summary>
/// The card reader stand-in, run as its own program on a loopback port until disposed.
/// </summary>
internal sealed class CardReader : IDisposable
{
    private readonly Process process;

    public CardReader(int port, string code = "00")
    {
        process = Process.Start(new ProcessStartInfo("mono", $"CardReader.exe {port} {code}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
        });
        // Its first line says it listens.
        process.StandardOutput.ReadLine();
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}
