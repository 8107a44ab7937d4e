/*
 * Tests a Printer subclass that logs each string reaching Execute and marks the two exception
 * hooks. The tests check plain printing, how an exception thrown by an event handler is printed
 * between the before and after hooks, and that disowned or disposed printers log nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using TsunKnl;
using Xunit;

namespace FendeVan.Tests
{
    public class PrinterTests : EngineTest
    {
        private class LogPrinter : Printer
        {
            public readonly List<string> m_Lines = new List<string>();

            public override unsafe int Execute(Pointer ptr)
            {
                // ptr.Get() gives the address of an ANSI string, which is read back with
                // PtrToStringAnsi.
                m_Lines.Add(Marshal.PtrToStringAnsi(new IntPtr(ptr.Get())));
                return 0;
            }

            public override void BeforePrintException()
            {
                m_Lines.Add("before");
                base.BeforePrintException();
            }

            public override void AfterPrintException()
            {
                base.AfterPrintException();
                m_Lines.Add("after");
            }
        }

        /// <summary>
        /// The handler always throws, so injecting Clicked on button gives false and the exception
        /// is sent to the printer.
        /// </summary>
        private void SubscribeThrower()
        {
            Widget button = Make<Widget>("button");
            button.SubscribeEvent("Clicked", Own(new EventDelegator((EventArgs args, out bool b_result) =>
            {
                throw new InvalidOperationException("boom");
            })));
        }

        [Fact]
        public void Print_ReachesExecuteInOrder()
        {
            LogPrinter printer = Own(new LogPrinter());
            printer.Print("a");
            printer.Print("b");
            Assert.Equal(new[] { "a", "b" }, printer.m_Lines);
        }

        [Fact]
        public void ThrowingHandler_IsPrintedBetweenTheHooks()
        {
            LogPrinter printer = Own(new LogPrinter());
            SubscribeThrower();
            Assert.False(Inject("Clicked", "button"));
            // Five lines: before, an entry, the message boom, a second entry that differs from the
            // first, and after. Only the fixed positions and the inequality are checked.
            Assert.Equal(5, printer.m_Lines.Count);
            Assert.Equal("before", printer.m_Lines[0]);
            Assert.Equal("boom", printer.m_Lines[2]);
            Assert.Equal("after", printer.m_Lines[4]);
            Assert.NotEqual(printer.m_Lines[1], printer.m_Lines[3]);
        }

        [Fact]
        public void DisownedAndDisposedPrinters_ReachNoManagedCode()
        {
            LogPrinter older = Own(new LogPrinter());
            // Not owned, because it is disposed by hand, and twice, to show that a repeated
            // Dispose is tolerated.
            LogPrinter newer = new LogPrinter();
            newer.__disown__();
            newer.Print("lost");
            Assert.Empty(newer.m_Lines);

            newer.Dispose();
            newer.Dispose();
            // With newer disowned and disposed, the thrown exception is expected to reach older.
            SubscribeThrower();
            Assert.False(Inject("Clicked", "button"));
            Assert.Equal("boom", older.m_Lines[2]);

            older.Dispose();
            // Once older is disposed, the exception still makes Inject fail, but older logs
            // nothing more and stays at five lines.
            Assert.False(Inject("Clicked", "button"));
            Assert.Equal(5, older.m_Lines.Count);
        }
    }
}
