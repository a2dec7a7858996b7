using System.Reflection;
using System.Windows.Forms;

namespace ToolBox.Tests;

/// <summary>
/// Answers the windows a job opens modally (they block until closed), from a timer on the test's
/// thread. Each is noted in <see cref="Seen"/> (a message box by its text, the stand-in's OK/Cancel
/// box by its lines, any other window by its type name) and, after the hold given for its type, handed
/// to the answer given for it, which closes it or leaves that to the job; a window without an answer
/// is confirmed (a box) or closed. A window still open a minute after its answer is closed and noted as
/// left open, and an exception reaching the window loop is noted instead of opening its modal report,
/// so a job that breaks fails the test instead of blocking it.
/// </summary>
public sealed class Dialogs : IDisposable
{
    private static readonly Type MessageBoxForm = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");

    private static readonly FieldInfo MessageText = MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

    private static readonly TimeSpan Limit = TimeSpan.FromSeconds(60);

    private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 100 };

    private readonly Dictionary<string, (int Hold, Action<Form> Answer)> _answers = new Dictionary<string, (int, Action<Form>)>();

    /// <summary>Each window seen, with the time of its next step and whether it was answered.</summary>
    private readonly Dictionary<Form, (DateTime Due, bool Answered)> _windows = new Dictionary<Form, (DateTime, bool)>();

    public Dialogs()
    {
        _timer.Tick += Tick;
        _timer.Start();
        Application.ThreadException += Fault;
    }

    public List<string> Seen { get; } = new List<string>();

    /// <summary>Answers each window of type T after it has been open for hold milliseconds.</summary>
    public void On<T>(Action<T> answer, int hold = 0) where T : Form => On(typeof(T).Name, form => answer((T)form), hold);

    /// <summary>Answers each window whose type has this name (one the test cannot name, as Mono's file dialog).</summary>
    public void On(string typeName, Action<Form> answer, int hold = 0) => _answers[typeName] = (hold, answer);

    private void Tick(object sender, EventArgs e)
    {
        foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
        {
            _answers.TryGetValue(form.GetType().Name, out var answer);
            if (!_windows.TryGetValue(form, out var window))
            {
                Seen.Add(Note(form));
                window = (DateTime.Now.AddMilliseconds(answer.Hold), false);
            }
            if (DateTime.Now >= window.Due)
            {
                if (window.Answered)
                {
                    Seen.Add("left open: " + Note(form));
                    Post(form, form.Close);
                }
                else if (answer.Answer != null)
                {
                    // Run outside the tick: an answer may wait for the job, and with it for more windows.
                    Post(form, () => answer.Answer(form));
                }
                else
                {
                    Post(form, () => form.DialogResult = form.GetType() == MessageBoxForm || form.GetType() == typeof(Form) ? DialogResult.OK : DialogResult.Cancel);
                }
                window = (DateTime.Now + Limit, true);
            }
            _windows[form] = window;
        }
    }

    private void Post(Form form, Action action)
    {
        try
        {
            form.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    Seen.Add(ex.ToString());
                }
            }));
        }
        catch (InvalidOperationException)
        {
            // The window went meanwhile.
        }
    }

    private static string Note(Form form) =>
        form.GetType() == MessageBoxForm ? (string)MessageText.GetValue(form)
        : form.GetType() == typeof(Form) ? string.Join("\n", Controls(form).OfType<Label>().Select(l => l.Text))
        : form.GetType().Name;

    private static IEnumerable<Control> Controls(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

    private void Fault(object sender, ThreadExceptionEventArgs e) => Seen.Add(e.Exception.ToString());

    public void Dispose()
    {
        Application.ThreadException -= Fault;
        _timer.Dispose();
    }
}
