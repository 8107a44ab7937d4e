/*
 * Exercises the base Widget wrapper: rules for creating and naming, renaming and recursive
 * destruction, property read-back, parent and child trees under a root, z-order and activation,
 * and flags that answer either from the widget itself or through its parent chain. Widgets come
 * from Make or Own on the EngineTest base. Tree and z-order checks compare the string Frame
 * returns once SetRoot has chosen a root.
 */
using Xunit;

namespace FendeVan.Tests
{
    public class WidgetTests : EngineTest
    {
        [Fact]
        public void Create_NamesOneWindowPerHolder()
        {
            Widget w = Make<Widget>("a", "Look/Button");
            Widget other = Own(new Widget());
            // Create fails on a name that is already taken, an empty type or an empty name, and a
            // failed Create leaves the holder invalid.
            Assert.False(other.Create("Look/Button", "a"));
            Assert.False(other.Create("", "b"));
            Assert.False(other.Create("Look/Button", ""));
            Assert.False(other.IsValid());
            // A holder that already has a window refuses a second Create and keeps its name and
            // window.
            Assert.False(w.Create("Look/Button", "c"));
            Assert.True(w.IsValid());
            Assert.Equal("a", w.GetName());
            Assert.Equal("Look/Button", w.GetWidgetType());
            Assert.Equal("Widget", w.GetTargetType());
            Assert.Equal("Listbox", Make<ListboxWidget>("l").GetTargetType());
        }

        [Fact]
        public void RenameAndDestroy()
        {
            Widget a = Make<Widget>("a");
            Widget b = Make<Widget>("b");
            // Rename fails on a name that is taken or empty; success changes the name the system
            // knows the widget by.
            Assert.False(a.Rename("b"));
            Assert.False(a.Rename(""));
            Assert.True(a.Rename("c"));
            Assert.Equal("c", a.GetName());
            Assert.True(System.IsExistentWidget("c"));

            a.AddChild(b);
            // Destroy counts every widget it removes: here "c" and its child "b", so 2.
            Assert.Equal(2u, a.Destroy());
            Assert.False(a.IsValid());
            Assert.False(b.IsValid());
            // Destroying an invalid widget removes nothing and returns 0.
            Assert.Equal(0u, a.Destroy());
        }

        [Fact]
        public void Properties_TextFontAndPlacementReadBack()
        {
            Widget w = Make<Widget>("w");
            // An unset property reads as an empty string.
            Assert.Equal("", w.GetProperty("Alpha"));
            w.SetProperty("Alpha", "0.5");
            Assert.Equal("0.5", w.GetProperty("Alpha"));

            w.SetProperty("Text", "hello");
            Assert.Equal("hello", w.GetText());
            Assert.Equal(5u, w.GetTextLen());
            float extent = w.GetTextExtent();
            Assert.True(extent > 0);
            w.SetProperty("Text", "hellohello");
            // Doubling the text exactly doubles the extent, with no fixed padding added.
            Assert.Equal(2 * extent, w.GetTextExtent());
            w.SetFont("Sans-10");
            Assert.Equal("Sans-10", w.GetFontName());

            w.SetPosition(1, 2);
            // The third argument false makes this set "RelativePosition" instead of the absolute
            // "Position" set just above.
            w.SetPosition(0.25f, 0.5f, false);
            w.SetSize(30, 40, true);
            w.SetRelativeSize(0.5f, 1);
            w.SetMaxSize(100, 200);
            // Absolute and relative placement are held apart, so each reads back what was last set
            // on its own.
            Assert.Equal("1,2", w.GetProperty("Position"));
            Assert.Equal("0.25,0.5", w.GetProperty("RelativePosition"));
            Assert.Equal("30,40", w.GetProperty("Size"));
            Assert.Equal("0.5,1", w.GetProperty("RelativeSize"));
            Assert.Equal("100,200", w.GetProperty("MaxSize"));
            w.SetRelativePosition(0.75f, 0);
            Assert.Equal("0.75,0", w.GetProperty("RelativePosition"));
        }

        [Fact]
        public void Tree_AddAndRemoveChildrenUnderTheRoot()
        {
            Widget root = Make<Widget>("root");
            Widget a = Make<Widget>("a");
            Widget b = Make<Widget>("b");
            root.AddChild(a);
            a.AddChild(b);
            root.SetRoot();
            Assert.Equal("root a b", Frame());
            a.RemoveChild(b);
            // Moving "b" from "a" to the root puts it after "a", so the frame order stays the
            // same.
            root.AddChild(b);
            Assert.Equal("root a b", Frame());
            // Removing "a" drops it from the frame; "b" now hangs from the root.
            root.RemoveChild(a);
            Assert.Equal("root b", Frame());
            // Making "b" the root leaves only "b" in the frame.
            b.SetRoot();
            Assert.Equal("b", Frame());
        }

        [Fact]
        public void ZOrder_RiseFallAlwaysOnTopAndActive()
        {
            Widget root = Make<Widget>("root");
            Widget a = Make<Widget>("a");
            Widget b = Make<Widget>("b");
            Widget c = Make<Widget>("c");
            root.AddChild(a);
            root.AddChild(b);
            root.AddChild(c);
            root.SetRoot();

            // Rise moves "a" to the top of its siblings and makes it active.
            Assert.True(a.Rise());
            Assert.True(a.IsActive());
            Assert.False(b.IsActive());
            Assert.Equal("root b c a", Frame());
            // Rise on a widget already on top returns false.
            Assert.False(a.Rise());
            // Fall sends "a" back to the bottom, below "b" and "c".
            a.Fall();
            Assert.Equal("root a b c", Frame());

            // An always-on-top sibling moves above the others at once.
            b.SetAlwaysOnTop(true);
            Assert.True(b.IsAlwaysOnTop());
            Assert.Equal("root a c b", Frame());
            // "c" cannot rise past the always-on-top "b", so Rise fails and the order stays.
            Assert.False(c.Rise());
            Assert.Equal("root a c b", Frame());

            // With z-ordering off, Rise returns false and leaves the order as it was; "a" stays
            // active.
            a.SetZOrderingEnabled(false);
            Assert.False(a.IsZOrderingEnabled());
            Assert.False(a.Rise());
            Assert.True(a.IsActive());
            Assert.Equal("root a c b", Frame());

            // SetModal makes "c" the active widget.
            c.SetModal();
            Assert.True(c.IsActive());
            c.SetRenderGroup(2);
            Assert.Equal(2, c.GetRenderGroup());
        }

        [Fact]
        public void Flags_LocalAndInheritedAnswers()
        {
            Widget parent = Make<Widget>("parent");
            Widget child = Make<Widget>("child");
            parent.AddChild(child);
            Assert.True(child.IsVisible(false));
            Assert.False(child.IsDisabled(false));

            parent.SetVisible(false);
            parent.SetEnabled(false);
            // With the parent hidden and disabled, passing true asks for the widget's own flag and
            // false for the answer through its parents.
            Assert.True(child.IsVisible(true));
            Assert.False(child.IsVisible(false));
            Assert.False(child.IsDisabled(true));
            Assert.True(child.IsDisabled(false));

            // With the second argument true, hiding the parent's update flag leaves the child's
            // own flag set.
            parent.SetUpdated(false, true);
            Assert.True(child.IsUpdated(true));
            Assert.False(child.IsUpdated(false));
            // With false, the child's own flag is cleared as well.
            parent.SetUpdated(false, false);
            Assert.False(child.IsUpdated(true));

            child.SetClippedByParent(false);
            Assert.False(child.IsClippedByParent());
            // After this call the query with false reports true, while the query with true reports
            // false.
            child.SetRiseOnClick(true, true);
            Assert.True(child.IsRiseOnClick(false));
            Assert.False(child.IsRiseOnClick(true));
        }
    }
}
