using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LanroRen
{
    /// <summary>
    /// Runs each public static method of hkAvFindFormTests over a fresh viewer filled as the
    /// example fills it, and prints PASS/FAIL lines and "N passed, N failed". Keys and clicks go
    /// through xdotool, so it needs an X display with a window manager.
    /// </summary>
    public static class Harness
    {
        public static hkAssetViewer Viewer;

        [STAThread]
        public static int Main()
        {
            int passed = 0, failed = 0;
            foreach (MethodInfo test in typeof(hkAvFindFormTests).GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                try
                {
                    Reset();
                    test.Invoke(null, null);
                    Console.WriteLine("PASS " + test.Name);
                    passed++;
                }
                catch (Exception e)
                {
                    Exception inner = (e is TargetInvocationException) ? e.InnerException : e;
                    Console.WriteLine("FAIL " + test.Name + ": " + inner.Message);
                    failed++;
                }
                foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
                    form.Dispose();
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            return (failed == 0) ? 0 : 1;
        }

        private static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form form in forms)
                yield return form;
        }

        private static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        /// <summary>
        /// Puts back the state a new program starts with, then opens a filled viewer.
        /// </summary>
        private static void Reset()
        {
            Type form = typeof(hkAvFindForm);
            SetStatic(form, "m_collapsed", true);
            SetStatic(form, "m_nodeTypes", null);
            SetStatic(form, "m_selectOnFindNext", true);
            SetStatic(form, "m_searchInIndex", 2);
            SetStatic(form, "m_includeProperties", false);
            SetStatic(form, "m_matchCase", false);
            SetStatic(form, "m_matchWholeWord", false);
            SetStatic(form, "m_savedFormLocation", Point.Empty);
            SetStatic(typeof(hkMessagePump), "m_handlers", new Dictionary<string, List<hkMessagePump.hkMessageHandler>>());
            ((System.Collections.IList)typeof(hkDataStore.FindResults).GetField("m_lines", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            hkUndoSystem.History.Clear();
            hkDataStore.Selections.ClearRefs();
            hkDataStore.SelectionTrace.ClearRefs();
            Viewer = new hkAssetViewer();
            Viewer.StartPosition = FormStartPosition.Manual;
            Viewer.Location = new Point(20, 20);
            hkSampleAssets.Fill(Viewer);
            Viewer.Show();
            Pump(500);
        }

        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        private static void XDoTool(string args)
        {
            Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardError = true });
            p.ErrorDataReceived += delegate { };   // xdotool's window manager warnings
            p.BeginErrorReadLine();
            while (!p.HasExited)
                Pump(20);
            Pump(300);
        }

        /// <summary>
        /// Activates form and presses keys in it, as xdotool names them ("ctrl+f", "Escape").
        /// </summary>
        public static void Key(Form form, string keys)
        {
            XDoTool("windowactivate " + form.Handle.ToInt64());
            XDoTool("key --clearmodifiers " + keys);
        }

        /// <summary>
        /// Clicks with the left button at a point of control.
        /// </summary>
        public static void Click(Control control, Point point)
        {
            XDoTool("windowactivate " + control.FindForm().Handle.ToInt64());
            Point screen = control.PointToScreen(point);
            XDoTool("mousemove --sync " + screen.X + " " + screen.Y + " click 1");
        }

        /// <summary>
        /// Ctrl+F in the viewer; returns the dialog it opens.
        /// </summary>
        public static hkAvFindForm Open()
        {
            Key(Viewer, "ctrl+f");
            Check(Viewer.AvFindForm != null, "Ctrl+F opened no dialog");
            return Viewer.AvFindForm;
        }

        public static T Get<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Check(bool condition, string message)
        {
            if (!condition)
                throw new Exception(message);
        }

        public static void Equal(object expected, object actual, string what)
        {
            if (!object.Equals(expected, actual))
                throw new Exception(what + ": expected <" + expected + ">, got <" + actual + ">");
        }
    }
}
