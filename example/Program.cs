// Uses FendeVan as a program would: hands the engine its host objects, makes a root window and one
// window of each typed widget, fires an event, renders a frame, prints, shows an EllaLioControl and
// terminates. Each step prints what it returned.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EllaLio;
using FendeVan;
using TsunKnl;
using TsunGui = FendeVan.System;

class ConsolePrinter : Printer
{
    /// <summary>
    /// Treats the pointer as a null-terminated ANSI string, writes it to the console and returns 0.
    /// </summary>
    public override unsafe int Execute(Pointer ptr)
    {
        Console.WriteLine("printer: " + Marshal.PtrToStringAnsi(new IntPtr(ptr.Get())));
        return 0;
    }
}

static class Program
{
    /// <summary>
    /// Writes the label and the result's text; a null result leaves only the label and the colon.
    /// </summary>
    static void Step(string what, object result)
    {
        Console.WriteLine(what + ": " + result);
    }

    /// <summary>
    /// Windows Forms expects a single-threaded apartment for the form shown near the end.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        // The first argument, if given, is the font folder; with no arguments the current working
        // directory is used.
        string font_path = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
        Step("SetFontFileComPath " + font_path, TsunGui.SetFontFileComPath(font_path));

        // The shell stays in a local so that the frame produced by the render step can be read
        // back from it later.
        GLShell shell = new GLShell();
        LuaState lua = new LuaState();
        TsunGui.SetGLRenderWin(Pointer.MakeFromGLShell(shell));
        TsunGui.Setup2DView(Pointer.MakeFromView2D(new View2D()));
        Step("RegisterLibToLuaState", TsunGui.RegisterLibToLuaState(Pointer.MakeLuaState(lua)));
        Step("SetupLuaScriptModule", TsunGui.SetupLuaScriptModule(Pointer.MakeLuaState(lua)));

        Widget root = new Widget();
        Step("Create root", root.Create("Default/Frame", "root"));
        root.SetRoot();
        // The order matters: index 0 is cast to CheckboxWidget and index 6 to ScrollbarWidget
        // below.
        Widget[] widgets = { new CheckboxWidget(), new ComboboxWidget(), new DialogboxWidget(), new EditboxWidget(),
            new MultiLineEditboxWidget(), new ListboxWidget(), new ScrollbarWidget(), new GridListWidget() };
        foreach (Widget widget in widgets)
        {
            // The class name serves as both parts of the window identity, so CheckboxWidget is
            // created as type "Default/CheckboxWidget" with the name "CheckboxWidget".
            string name = widget.GetType().Name;
            Step("Create " + name, widget.Create("Default/" + name, name));
            root.AddChild(widget);
        }

        root.SetProperty("Text", "FendeVan");
        root.SetSize(640, 480);
        ((CheckboxWidget)widgets[0]).SetSelected(true);
        ((ScrollbarWidget)widgets[6]).SetDocumentSize(100);
        Step("root text", root.GetText());
        Step("root size", root.GetProperty("Size"));
        Step("checkbox selected", ((CheckboxWidget)widgets[0]).IsSelected());
        Step("scrollbar document size", ((ScrollbarWidget)widgets[6]).GetDocumentSize());

        using (ConsolePrinter printer = new ConsolePrinter())
        using (EventDelegator delegator = new EventDelegator())
        {
            // The handler prints a line and sets its out result to true.
            delegator.Add((FendeVan.EventArgs e, out bool b_result) =>
            {
                Console.WriteLine("heard Clicked");
                b_result = true;
            });
            // Subscribes the checkbox, widgets[0], to its "Clicked" event through the delegator.
            widgets[0].SubscribeEvent("Clicked", delegator);
            // The target "CheckboxWidget" is the name given to widgets[0] in the creation loop.
            using (Event e = new Event("Clicked", "CheckboxWidget"))
                Step("InjectEvent", TsunGui.InjectEvent(e));

            TsunGui.Update();
            TsunGui.Render();
            // Reads the newest frame the shell recorded and joins its entries with spaces.
            Step("frame", string.Join(" ", shell.Frames[shell.Frames.Count - 1]));
            printer.Print("hello");
        }

        using (Form form = new Form())
        {
            EllaLioControl control = new EllaLioControl();
            form.Controls.Add(control);
            form.Show();
            // Showing the form creates the window handles of the form and its child controls.
            Step("EllaLioControl handle created", control.IsHandleCreated);
            form.Close();
        }

        // The children are disposed first, then the root, and Terminate runs last.
        foreach (Widget widget in widgets)
            widget.Dispose();
        root.Dispose();
        TsunGui.Terminate();
        Step("Terminate", "done");
    }
}
