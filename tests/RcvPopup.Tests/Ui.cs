using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("RcvPopup.Tests.ExitLastOrderer", "RcvPopup.Tests")]

namespace RcvPopup.Tests
{
    /// <summary>
    /// Runs the program's forms on one UI thread with a message loop, as the program does, and
    /// answers the message boxes they show. The data folder (SystemDrive) and the programs that the
    /// program starts by name (EXPLORER.EXE, Notepad) point into a temporary folder; those write
    /// their arguments joined by '|', so an argument split in two shows.
    /// </summary>
    static class Ui
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "rcvpopup-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string DataPath;
        public static readonly string StartedLog = Path.Combine(Root, "started.txt");
        /// <summary>The program's settings and messages.</summary>
        public static RcvPopup.Control.InternalDataControl Data
        {
            get { return RcvPopup.Control.InternalDataControlSingleton.GetInstance(); }
        }

        private static System.Windows.Forms.Control s_Host;
        private static Thread s_Thread;

        static Ui()
        {
            // The test host's base folder lacks the trailing separator that the program's own base
            // folder has, and the program appends "Message\\Jp\\..." to it.
            AppDomain domain = AppDomain.CurrentDomain;
            AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetMethod("getSetup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(domain, null);
            setup.ApplicationBase = domain.BaseDirectory.TrimEnd('/') + "/";
            Environment.SetEnvironmentVariable("SystemDrive", Root);
            DataPath = RcvPopup.Control.InternalDataControl.GetApplicationDataPath().Replace('\\', '/');
            Directory.CreateDirectory(Path.Combine(DataPath, "Data"));
            string bin = Path.Combine(Root, "bin");
            Directory.CreateDirectory(bin);
            foreach (string name in new[] { "EXPLORER.EXE", "Notepad" })
            {
                string script = Path.Combine(bin, name);
                File.WriteAllText(script, "#!/bin/sh\nIFS='|'\nprintf '%s\\n' \"" + name + " $*\" >> '" + StartedLog + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
            }
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        private static void EnsureThread()
        {
            if (s_Thread != null && s_Thread.IsAlive)
            {
                return;
            }
            ManualResetEvent ready = new ManualResetEvent(false);
            s_Thread = new Thread(() =>
            {
                s_Host = new System.Windows.Forms.Control();
                s_Host.CreateControl();
                IntPtr handle = s_Host.Handle;
                ready.Set();
                Application.Run();
            });
            s_Thread.IsBackground = true;
            s_Thread.SetApartmentState(ApartmentState.STA);
            s_Thread.Start();
            ready.WaitOne();
        }

        public static T Run<T>(Func<T> func)
        {
            EnsureThread();
            return (T)s_Host.Invoke(func);
        }

        public static void Run(Action action)
        {
            Run<object>(() => { action(); return null; });
        }

        /// <summary>Whether the UI thread's message loop still runs (waits up to 5 s for it to end).</summary>
        public static bool LoopRunning()
        {
            return !s_Thread.Join(5000);
        }

        /// <summary>Waits, with the UI thread running, until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Run(condition))
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("condition not met");
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Runs the action on the UI thread, answering every message box it shows with the given
        /// button, and hands every other open form to onForm; returns the message boxes' texts.
        /// </summary>
        public static List<string> Answer(DialogResult answer, Action action, Action<Form> onForm = null)
        {
            List<string> messages = new List<string>();
            Run(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 100;
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            if (!form.Visible)
                            {
                                continue;
                            }
                            messages.Add((string)Field(form, "msgbox_text"));
                            form.DialogResult = answer;
                        }
                        else if (onForm != null)
                        {
                            onForm(form);
                        }
                    }
                };
                timer.Start();
                try
                {
                    action();
                }
                finally
                {
                    timer.Dispose();
                }
            });
            return messages;
        }

        /// <summary>Reads a private field, as the designer keeps the forms' controls in them.</summary>
        public static object Field(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return field.GetValue(target);
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        /// <summary>Calls a private event handler or method.</summary>
        public static object Call(object target, string name, params object[] args)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>Starts the program's main form listening on a free port.</summary>
        public static frmMain StartMain()
        {
            Run(() => Data.PopupSetting.Port = FreePort());
            return Run(() => new frmMain());
        }

        /// <summary>The tray menu's 全て閉じる.</summary>
        public static void CloseAll(frmMain main)
        {
            Run(() => Call(main, "menAllClose_Click", main, EventArgs.Empty));
        }

        /// <summary>Sends a notice to the port that the last main form listens on, as the sorting server does.</summary>
        public static void Send(string notice)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Data.PopupSetting.Port))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(notice);
                client.GetStream().Write(bytes, 0, bytes.Length);
            }
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Lines written by the EXPLORER.EXE and Notepad stand-ins of the tests.</summary>
        public static string[] Started()
        {
            return File.Exists(StartedLog) ? File.ReadAllLines(StartedLog) : new string[0];
        }
    }

    /// <summary>Runs the "Exit" collection after all others.</summary>
    public class ExitLastOrderer : Xunit.ITestCollectionOrderer
    {
        public IEnumerable<Xunit.Abstractions.ITestCollection> OrderTestCollections(IEnumerable<Xunit.Abstractions.ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName == "Exit" ? 1 : 0);
        }
    }
}
