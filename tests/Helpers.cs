using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Calls the programs' private handlers and answers the modal boxes they open.</summary>
static class Ui
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

	public static object Call(object o, string method, params object[] args)
	{
		try { return o.GetType().GetMethod(method, All).Invoke(o, args); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}

	public static void Click(object o, string handler)
	{
		Call(o, handler, o, EventArgs.Empty);
	}

	public static T Get<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, All).GetValue(o);
	}

	/// <summary>
	/// Runs action; each modal form it opens is handed in turn to the next answer, which must
	/// close it. Returns the titles and texts of the forms seen. Fails if one is left unanswered.
	/// </summary>
	public static List<string> Answer(Action action, params Action<Form>[] answers)
	{
		var seen = new List<string>();
		int next = 0;
		Exception failed = null;
		Timer timer = Guard(true, f =>
		{
			seen.Add(f.Text + ": " + Texts(f));
			if (next < answers.Length) answers[next++](f);
			else f.Close();
		}, e => failed = e);
		Answering = true;
		try { action(); }
		finally { Answering = false; timer.Dispose(); }
		if (failed != null) throw failed;
		Assert.Equal(answers.Length, seen.Count);
		return seen;
	}

	public static bool Answering;
	static readonly HashSet<Form> Handled = new HashSet<Form>();

	/// <summary>
	/// A timer that, while Answering is as given, hands each new modal form to answer; a form
	/// that answer throws on is closed.
	/// </summary>
	public static Timer Guard(bool answering, Action<Form> answer, Action<Exception> failed)
	{
		var timer = new Timer { Interval = 50 };
		timer.Tick += delegate
		{
			if (Answering != answering) return;
			foreach (Form f in Application.OpenForms)
			{
				if (!f.Modal || !f.Visible || Handled.Contains(f)) continue;
				Handled.Add(f);
				try { answer(f); }
				catch (Exception e) { failed(e); f.Close(); }
				return;
			}
		};
		timer.Start();
		return timer;
	}

	static string Texts(Control c)
	{
		// Mono's message box draws its text rather than holding it in a control.
		FieldInfo text = c.GetType().GetField("msgbox_text", All);
		string s = text == null ? "" : text.GetValue(c) + " ";
		foreach (Control k in c.Controls) s += k.Text + " " + Texts(k);
		return s;
	}

	/// <summary>Presses the button of the box whose text is given.</summary>
	public static Action<Form> Press(string text)
	{
		return f =>
		{
			foreach (Control c in All_(f))
				if (c is ButtonBase && c.Text.Replace("&", "") == text) { ((Button)c).PerformClick(); return; }
			throw new Exception("no button " + text + " on " + f.Text);
		};
	}

	/// <summary>Types the text into the box's text box and presses its OK.</summary>
	public static Action<Form> Type(string text)
	{
		return f =>
		{
			foreach (Control c in All_(f))
				if (c is TextBox) c.Text = text;
			Press("OK")(f);
		};
	}

	static IEnumerable<Control> All_(Control c)
	{
		foreach (Control k in c.Controls)
		{
			yield return k;
			foreach (Control g in All_(k)) yield return g;
		}
	}

	public static string TempDir()
	{
		string d = Path.Combine(Path.GetTempPath(), "alvodex-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(d);
		return d;
	}

	/// <summary>The archive's entry names, sorted, in one line.</summary>
	public static string Entries(string zip)
	{
		return string.Join(" ", new NORSALIO.ArchiveFileInfoList(zip).Cast<NORSALIO.ArchiveFileInfo>().Select(a => a.FileName).OrderBy(n => n));
	}

	/// <summary>Writes dir/src/a.txt and dir/src/sub/b.txt; returns dir/src.</summary>
	public static string Source(string dir)
	{
		Write(Path.Combine(dir, "src", "a.txt"), "alpha");
		Write(Path.Combine(dir, "src", "sub", "b.txt"), "beta");
		return Path.Combine(dir, "src");
	}

	public static void Write(string path, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
	}
}

/// <summary>
/// Closes any modal box that a test leaves unanswered, and fails the test for it.
/// </summary>
public class Guarded : IDisposable
{
	readonly List<string> unexpected = new List<string>();
	readonly Timer guard;

	public Guarded()
	{
		guard = Ui.Guard(false, f => { unexpected.Add(f.Text); f.Close(); }, e => { });
	}

	public virtual void Dispose()
	{
		guard.Dispose();
		foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>())) f.Dispose();
		Assert.Empty(unexpected);
	}
}

/// <summary>
/// Gives each test the device's \Windows (without a settings file) and \Temp folders, and the
/// registry in a folder of its own; puts back what was there.
/// </summary>
public class DeviceFolders : Guarded
{
	public const string Cfg = "/Windows/AlvoDex.cfg";
	readonly bool made = !Directory.Exists("/Windows"), madeTemp = !Directory.Exists("/Temp");
	readonly string saved = File.Exists(Cfg) ? File.ReadAllText(Cfg) : null;

	static DeviceFolders()
	{
		Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Ui.TempDir());
	}

	public DeviceFolders()
	{
		Directory.CreateDirectory("/Windows");
		File.Delete(Cfg);
	}

	public override void Dispose()
	{
		base.Dispose();
		if (made) Directory.Delete("/Windows", true);
		else if (saved != null) File.WriteAllText(Cfg, saved);
		else File.Delete(Cfg);
		if (madeTemp && Directory.Exists("/Temp")) Directory.Delete("/Temp", true);
	}
}

/// <summary>
/// A test that needs the device's root: it runs only inside the device stand-in, where the tests
/// are the build output at \Program Files\AlvoDex.
/// </summary>
public class DeviceFactAttribute : FactAttribute
{
	public DeviceFactAttribute()
	{
		if (!File.Exists("/Program Files/AlvoDex/Tests.dll")) Skip = "runs in the device stand-in";
	}
}
