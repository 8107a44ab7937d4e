/*
 * Tests event subscriptions by injecting engine events: an EventDelegator that chains handlers,
 * subscriptions that are null, aimed at no window, type-global, disowned or disposed, and a script
 * subscription routed to a Lua state. Each test builds its widgets with the base class's Make,
 * which owns them until the test ends. It fires events with Inject, and the assertions read its
 * boolean result.
 */
using System;
using System.Collections.Generic;
using TsunKnl;
using Xunit;

namespace FendeVan.Tests
{
    public class EventTests : EngineTest
    {
        [Fact]
        public unsafe void EventDelegator_RunsEveryHandlerOfAnInjectedEvent()
        {
            Widget button = Make<Widget>("button");
            List<string> heard = new List<string>();
            EventArgs seen = null;
            bool b_native_args = false;
            EventDelegator.OnEvent first = (EventArgs args, out bool b_result) =>
            {
                // While dispatch runs, the arguments carry native data, but the test expects the
                // kept reference to have none once dispatch returns.
                b_native_args = args.__GetImpl() != null;
                seen = args;
                heard.Add("first");
                b_result = false;
            };
            // The first handler answers false and this one true, and the delegator is expected to
            // answer true; see the Invoke checks below for how the result follows the handlers.
            EventDelegator.OnEvent second = (EventArgs args, out bool b_result) => { heard.Add("second"); b_result = true; };
            EventDelegator delegator = Own(new EventDelegator(first));
            delegator.Add(second);
            button.SubscribeEvent("Clicked", delegator);

            Assert.True(Inject("Clicked", "button"));
            Assert.Equal(new[] { "first", "second" }, heard);
            Assert.True(b_native_args);
            Assert.True(seen.__GetImpl() == null);
            // No handler listens for Hovered on button, yet Inject still reports true, and heard
            // stays at two entries.
            Assert.True(Inject("Hovered", "button"));
            Assert.Equal(2, heard.Count);

            // With first giving false and second true, Invoke gives true. Once second is deleted,
            // only first's false remains, so Invoke gives false, and an empty delegator also gives
            // false.
            Assert.True(delegator.Invoke(new EventArgs()));
            // Adding or deleting null is expected to change nothing.
            delegator.Add(null);
            delegator.Del(null);
            delegator.Del(second);
            Assert.False(delegator.Invoke(new EventArgs()));
            delegator.Clear();
            heard.Clear();
            Assert.False(delegator.Invoke(new EventArgs()));
            Assert.Empty(heard);
        }

        [Fact]
        public void Subscriptions_NullMissingDisownedTypeGlobalAndDisposed()
        {
            Widget a = Make<Widget>("a", "Look/Button");
            Widget b = Make<Widget>("b", "Look/Button");
            Widget c = Make<Widget>("c", "Look/Frame");
            // A null functor is rejected with ArgumentNullException instead of being stored.
            Assert.Throws<ArgumentNullException>(() => a.SubscribeEvent("Clicked", (EventFunctor)null));
            // Inject gives false when its target names no window.
            Assert.False(Inject("Clicked", "nowhere"));

            int calls = 0;
            EventDelegator global = Own(new EventDelegator((EventArgs args, out bool b_result) => { calls++; b_result = true; }));
            // With both flags set, the handler runs for any window of a's widget type: b
            // (Look/Button) counts and c (Look/Frame) does not, so calls ends at 1.
            a.SubscribeEvent("Clicked", global, true, true);
            Assert.True(Inject("Clicked", "b"));
            Assert.True(Inject("Clicked", "c"));
            Assert.Equal(1, calls);

            // After __disown__ the handler no longer runs, though the click on b still injects
            // with true.
            global.__disown__();
            Assert.True(Inject("Clicked", "b"));
            Assert.Equal(1, calls);

            // Not passed to Own, because it is disposed here by hand. After that, a click on c
            // must leave calls at 1.
            EventDelegator disposed = new EventDelegator((EventArgs args, out bool b_result) => { calls++; b_result = true; });
            c.SubscribeEvent("Clicked", disposed);
            disposed.Dispose();
            Assert.True(Inject("Clicked", "c"));
            Assert.Equal(1, calls);
        }

        [Fact]
        public unsafe void ScriptSubscription_IsCalledInTheScriptModule()
        {
            LuaState lua = new LuaState();
            // Null pointers are refused, and so is setting up the script module before a
            // LuaWrapper is registered. After registration, the same state is accepted.
            Assert.False(System.RegisterLibToLuaState(new Pointer(null)));
            Assert.False(System.RegisterLibToLuaWrap(new Pointer(null)));
            Assert.False(System.SetupLuaScriptModule(Pointer.MakeLuaState(lua)));
            Assert.True(System.RegisterLibToLuaWrap(Pointer.MakeFromLuaWrapper(new LuaWrapper(lua))));
            Assert.True(System.SetupLuaScriptModule(Pointer.MakeLuaState(lua)));
            Assert.True(System.RegisterLibToLuaState(Pointer.MakeLuaState(new LuaState())));

            Widget button = Make<Widget>("button");
            // The three strings are expected to reach the Lua state as a single recorded call, in
            // the same order.
            button.SubscribeEvent("Clicked", "ui", "menu.lua", "on_click");
            Assert.True(Inject("Clicked", "button"));
            Assert.Equal(new[] { "ui", "menu.lua", "on_click" }, Assert.Single(lua.Calls));
        }
    }
}
