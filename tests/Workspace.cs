using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Meters;
using UltraDMM;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UltraDMM.Tests
{
    /// <summary>
    /// Base of the tests: the default workspace file lives in a temporary folder, triggers listen
    /// to the meters as at the program's start, and every test begins with an empty workspace.
    /// </summary>
    public abstract class Workspace : IDisposable
    {
        static Workspace()
        {
            string data = Path.Combine(Path.GetTempPath(), "ultradmm-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            Triggers.TriggerManager.Init();
        }

        protected Workspace()
        {
            Clear();
        }

        public virtual void Dispose()
        {
            Clear();
        }

        static void Clear()
        {
            IO.ClearAll();
            foreach (Triggers.Trigger t in Triggers.TriggerManager.Triggers)
                Triggers.TriggerManager.Delete(t);
        }

        /// <summary>
        /// A meter added and opened as the main window does it.
        /// </summary>
        protected static Meter AddMeter(string model, string port, int baud)
        {
            Meter m = new Meter(model, port, baud, model);
            MeterManager.Add(m);
            m.Open();
            return m;
        }

        /// <summary>
        /// The controls of type T anywhere inside the control, in order.
        /// </summary>
        protected static T[] Find<T>(Control control) where T : Control
        {
            return control.Controls.Cast<Control>().SelectMany(c => (c is T ? new[] { (T)c } : new T[0]).Concat(Find<T>(c))).ToArray();
        }

        /// <summary>
        /// Pumps the window messages until the condition holds, for 10 seconds at the most.
        /// </summary>
        protected static void WaitFor(Func<bool> condition)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException(string.Join(" | ", Utils.Global.Instance.Log));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Sends one frame to the meter and waits until the meter has passed it on.
        /// </summary>
        protected static void Read(Meter m, StandInPort port, string frame)
        {
            int readings = 0;
            DataEvent counter = delegate { Interlocked.Increment(ref readings); };
            m.OnDataEvent += counter;
            port.Send(frame);
            WaitFor(() => readings > 0);
            m.OnDataEvent -= counter;
            DateTime shown = DateTime.Now.AddMilliseconds(200);
            WaitFor(() => DateTime.Now > shown);
        }
    }

    /// <summary>
    /// The serial meter stand-in: a socat pseudo-terminal pair whose Port end a meter opens, while
    /// the test writes frames into the other end.
    /// </summary>
    public sealed class StandInPort : IDisposable
    {
        readonly Process _socat;
        readonly FileStream _input;

        public StandInPort()
        {
            Port = Path.Combine(Path.GetTempPath(), "dmm-" + Guid.NewGuid().ToString("N"));
            _socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={0}.in", Port)) { UseShellExecute = false });
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!File.Exists(Port + ".in") && DateTime.Now < until)
                Thread.Sleep(50);
            _input = new FileStream(Port + ".in", FileMode.Open, FileAccess.Write);
        }

        public string Port { get; private set; }

        public void Send(string frame)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(frame + "\r\n");
            _input.Write(bytes, 0, bytes.Length);
            _input.Flush();
        }

        public void Dispose()
        {
            _input.Dispose();
            _socat.Kill();
        }
    }
}
