using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Example;
using O.BizControl.Block;
using O.Common.Public;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts the stand-in back office in a fresh config folder and, when asked, shows the example's window;
    /// dialogs are answered through the answer hook and kept in Dialogs.
    /// </summary>
    public sealed class Host : IDisposable
    {
        public readonly string Config;
        public readonly List<string> Dialogs = new List<string>();
        public Func<string, bool> Answer = text => true;
        public MainForm Form;

        public Host(bool show = true, string config = null)
        {
            Config = config ?? Path.Combine(Path.GetTempPath(), "block-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Config);
            ResetStoredSettings();
            Stubs.BackOffice.Start(Config);
            OMsgBoxUtility.AnswerHook = text => { Dialogs.Add(text); return Answer(text); };
            if (show)
            {
                Form = new MainForm();
                Form.Show();
                Pump(() => Order<ComboFund>("cmbFund").ComboBox.Items.Count > 0);
            }
        }

        /// <summary>Drops the loaded stored settings, so the next read loads them from the config folder.</summary>
        public static void ResetStoredSettings()
        {
            foreach (var (type, field) in new[] { (typeof(InsParam), "intance"), (typeof(SingleInsLastRecordEntity), "_Instance"), (typeof(BlockOpponentRecordEntity), "_Instance") })
                type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        /// <summary>A private control of the order panel, by its field name.</summary>
        public T Order<T>(string name) where T : class
            => typeof(BlockInsOrderPanel).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form.OrderPanel) as T;

        /// <summary>Calls a private method of the order panel.</summary>
        public object Call(string name, params object[] args)
            => typeof(BlockInsOrderPanel).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form.OrderPanel, args);

        /// <summary>Pumps window messages until the condition holds or the time is up; returns the condition.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!until() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            Application.DoEvents();
            return until();
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Form.Close();
                Form.Dispose();
            }
            OMsgBoxUtility.AnswerHook = null;
        }
    }
}
