/*
 * Tests engine-wide calls on System: the font folder setter, unloading a scheme, rendering a
 * window tree into the GLShell frame log, and Terminate.
 */
using System.IO;
using TsunKnl;
using Xunit;

namespace FendeVan.Tests
{
    public class SystemTests : EngineTest
    {
        [Fact]
        public void SetFontFileComPath_TakesOnlyAnExistingFolder()
        {
            // Only a folder that exists is accepted.
            Assert.True(System.SetFontFileComPath(Path.GetTempPath()));
            Assert.False(System.SetFontFileComPath(Path.Combine(Path.GetTempPath(), "no-such-folder")));
        }

        [Fact]
        public void UnloadScheme_DestroysTheWindowsOfThatScheme()
        {
            Make<Widget>("a", "Look/Button");
            Make<Widget>("b", "Other/Button");
            Make<Widget>("c", "Plain");
            Assert.True(System.IsExistentWidget("a"));
            // Unloading Look destroys only a: b belongs to another scheme, and c's type has no
            // '/'. A second unload of Look gives false, and so does Plain.
            Assert.True(System.UnloadScheme("Look"));
            Assert.False(System.IsExistentWidget("a"));
            Assert.True(System.IsExistentWidget("b"));
            Assert.True(System.IsExistentWidget("c"));
            Assert.False(System.UnloadScheme("Look"));
            Assert.False(System.UnloadScheme("Plain"));
        }

        [Fact]
        public void Render_DrawsTheVisibleWindowsFromTheRootByGroupLayer()
        {
            Widget root = Make<Widget>("root");
            Widget top = Make<Widget>("top");
            Widget hidden = Make<Widget>("hidden");
            root.AddChild(top);
            root.AddChild(hidden);
            hidden.AddChild(Make<Widget>("under_hidden"));
            hidden.SetVisible(false);
            root.SetRoot();
            // The frame lists the names of drawn windows. hidden and its child under_hidden are
            // left out because hidden is not visible.
            Assert.Equal("root top", Frame());

            top.SetRenderGroup(1);
            // A first argument of 4 and a layer of -1 are refused. Once group 0 is given layer 5,
            // with top in group 1, top is drawn before root.
            Assert.False(System.SetGLLayerForRenderGrpEx(4, 0));
            Assert.False(System.SetGLLayerForRenderGrpEx(0, -1));
            Assert.True(System.SetGLLayerForRenderGrpEx(0, 5));
            Assert.Equal("top root", Frame());

            int frames = m_Shell.Frames.Count;
            // After Close2DView, Render is expected to add no frame.
            System.Close2DView();
            System.Render();
            Assert.Equal(frames, m_Shell.Frames.Count);
        }

        [Fact]
        public void Terminate_RemovesEveryWindowAndCanBeCalledTwice()
        {
            Widget w = Make<Widget>("w");
            w.SetRoot();
            Frame();
            // Terminate invalidates the widget that w still holds. A later Render adds no frame,
            // so only the one from Frame remains, and a second Terminate is allowed.
            System.Terminate();
            Assert.False(w.IsValid());
            Assert.False(System.IsExistentWidget("w"));
            System.Render();
            Assert.Single(m_Shell.Frames);
            System.Terminate();
        }
    }
}
