using System;
using System.Collections.Generic;
using System.IO;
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
		var known = new HashSet<Form>();
		foreach (Form f in Application.OpenForms) known.Add(f);
		int next = 0;
		var timer = new Timer { Interval = 50 };
		timer.Tick += delegate
		{
			foreach (Form f in Application.OpenForms)
			{
				if (known.Contains(f) || !f.Visible) continue;
				known.Add(f);
				seen.Add(f.Text + ": " + Texts(f));
				if (next < answers.Length) answers[next++](f);
				else f.Close();
				return;
			}
		};
		timer.Start();
		try { action(); }
		finally { timer.Stop(); timer.Dispose(); }
		Assert.Equal(answers.Length, next);
		return seen;
	}

	static string Texts(Control c)
	{
		string s = "";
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

	public static void Write(string path, string text)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
	}
}
