using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PainterBeta;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PainterBeta.Tests
{
	/// <summary>
	/// Runs test bodies on one UI thread and answers the program's dialogs from a timer, the way
	/// a user would: each expected dialog is handled by the next queued answer; a Message or
	/// message box with no answer queued is recorded and closed with OK so no test hangs.
	/// </summary>
	public static class Ui
	{
		static readonly Thread thread;
		static readonly AutoResetEvent ready = new AutoResetEvent(false);
		static Action work;
		static Exception failure;
		static readonly AutoResetEvent done = new AutoResetEvent(false);
		static volatile bool abandon;
		static readonly Queue<Func<Form, bool>> answers = new Queue<Func<Form, bool>>();
		static readonly HashSet<Form> seen = new HashSet<Form>();
		public static readonly List<string> Messages = new List<string>();

		static Ui()
		{
			thread = new Thread(Loop);
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		static void Loop()
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate { Answer(); };
			timer.Start();
			while (true)
			{
				ready.WaitOne();
				try
				{
					work();
					failure = null;
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				done.Set();
			}
		}

		/// <summary>Runs the action on the UI thread and rethrows what it threw.</summary>
		public static void Run(Action action)
		{
			work = action;
			ready.Set();
			bool finished = done.WaitOne(TimeSpan.FromMinutes(2));
			if (!finished)
			{
				// Cancel whatever dialog holds the UI thread, so the next test starts clean.
				abandon = true;
				done.WaitOne(TimeSpan.FromSeconds(30));
				abandon = false;
			}
			answers.Clear();
			Assert.True(finished, "the UI thread did not finish");
			if (failure != null)
			{
				throw new Exception("on the UI thread: " + failure.Message, failure);
			}
		}

		/// <summary>Queues an answer for the next dialog of type T to show.</summary>
		public static void Expect<T>(Action<T> answer) where T : Form
		{
			answers.Enqueue(f =>
			{
				T form = f as T;
				if (form == null)
				{
					return false;
				}
				// Posted, so an answer that opens another dialog does not hold up this timer.
				form.BeginInvoke((MethodInvoker)delegate { answer(form); });
				return true;
			});
		}

		static void Answer()
		{
			foreach (Form f in new List<Form>(OpenForms()))
			{
				if (!f.Visible || !f.Modal)
				{
					continue;
				}
				if (abandon)
				{
					f.DialogResult = DialogResult.Cancel;
					continue;
				}
				if (seen.Contains(f))
				{
					continue;
				}
				seen.Add(f);
				if (answers.Count > 0 && answers.Peek()(f))
				{
					answers.Dequeue();
				}
				else if (f is Message || f.GetType().Name == "MessageBoxForm")
				{
					Messages.Add(Text(f));
					f.DialogResult = DialogResult.OK;
				}
				else
				{
					seen.Remove(f);
				}
				return;
			}
			seen.RemoveWhere(f => !f.Visible);
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms)
			{
				yield return f;
			}
		}

		/// <summary>All the text a form shows.</summary>
		public static string Text(Control c)
		{
			string s = c.Text;
			foreach (Control child in c.Controls)
			{
				s += " " + Text(child);
			}
			return s;
		}

		/// <summary>Pumps the UI for a while, so queued work and timers run.</summary>
		public static void Pump(int milliseconds = 200)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		/// <summary>Reads a field or property of the program's own classes, private ones too.</summary>
		public static T Get<T>(object o, string name)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			Type t = o as Type ?? o.GetType();
			object target = o is Type ? null : o;
			for (; t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(name, all);
				if (fi != null)
				{
					return (T)fi.GetValue(target);
				}
				PropertyInfo pi = t.GetProperty(name, all);
				if (pi != null)
				{
					return (T)pi.GetValue(target, null);
				}
			}
			throw new MissingMemberException(o.GetType().Name, name);
		}

		/// <summary>Calls a method of the program's own classes, private ones too.</summary>
		public static object Call(object o, string name, params object[] args)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (MethodInfo mi in o.GetType().GetMethods(all))
			{
				if (mi.Name == name && mi.GetParameters().Length == args.Length)
				{
					return mi.Invoke(o, args);
				}
			}
			throw new MissingMethodException(o.GetType().Name, name);
		}
	}
}
