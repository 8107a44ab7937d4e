using System;
using System.Collections.Generic;
using System.Linq;
using TsunKnl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FendeVan.Tests
{
    /// <summary>
    /// Each test starts from a clean engine, and what it makes is disposed after it.
    /// </summary>
    public abstract class EngineTest : IDisposable
    {
        private readonly List<IDisposable> m_Owned = new List<IDisposable>();
        protected readonly GLShell m_Shell = new GLShell();

        protected EngineTest()
        {
            System.Terminate();
        }

        protected T Own<T>(T obj) where T : IDisposable
        {
            m_Owned.Add(obj);
            return obj;
        }

        protected T Make<T>(string name, string type = "Look/Frame") where T : Widget, new()
        {
            T w = Own(new T());
            Assert.True(w.Create(type, name));
            return w;
        }

        protected bool Inject(string evt_name, string target)
        {
            using (Event e = new Event(evt_name, target))
                return System.InjectEvent(e);
        }

        /// <summary>
        /// Sets up the shell and a view, then updates and renders one frame.
        /// </summary>
        protected string Frame()
        {
            System.SetGLRenderWin(Pointer.MakeFromGLShell(m_Shell));
            System.Setup2DView(Pointer.MakeFromView2D(new View2D()));
            System.Update();
            System.Render();
            return string.Join(" ", m_Shell.Frames.Last());
        }

        public void Dispose()
        {
            foreach (IDisposable obj in m_Owned)
                obj.Dispose();
            System.Terminate();
        }
    }
}
