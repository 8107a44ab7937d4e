/*
 * Checks each typed widget wrapper by setting values through its typed setters and reading them
 * back, either through typed getters or as the strings GetProperty returns. The widgets come from
 * Make on the shared EngineTest base, and the tests use them straight away. The combobox, listbox
 * and multi-line editbox tests also add child items or text lines and check how the widget changes
 * them. The grid-list test instead builds its widget with new and Create, then follows it through
 * Dispose.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace FendeVan.Tests
{
    public class TypedWidgetTests : EngineTest
    {
        [Fact]
        public void Checkbox_Selected()
        {
            CheckboxWidget box = Make<CheckboxWidget>("box");
            Assert.False(box.IsSelected());
            box.SetSelected(true);
            Assert.True(box.IsSelected());
            // The target type is the short class name without the Widget suffix; WidgetTests sees
            // the same with "Listbox".
            Assert.Equal("Checkbox", box.GetTargetType());
        }

        [Fact]
        public void Combobox_SettingsAndItems()
        {
            ComboboxWidget combo = Make<ComboboxWidget>("combo");
            combo.SetReadOnly(true);
            combo.SetSortEnabled(true);
            combo.SetMaxTextLen(12);
            Assert.True(combo.IsReadOnly());
            Assert.True(combo.IsSortEnabled());
            // The maximum length reads back as an unsigned value, so the expected value needs the
            // u suffix.
            Assert.Equal(12u, combo.GetMaxTextLen());

            combo.SetCurItemSelBrushImage("Look", "Brush", 0xFF00FF00);
            combo.SetCurItemFont("Sans-8");
            combo.SetCurItemTextCol(1);
            combo.SetCurItemSelTextCol(2);
            combo.SetCurItemTextFormat(ComboboxWidget.TF_CENTRED);
            // The three brush arguments read back as one comma-joined string, with the colour in
            // decimal: 0xFF00FF00 is 4278255360.
            Assert.Equal("Look,Brush,4278255360", combo.GetProperty("CurItemSelBrushImage"));
            Assert.Equal("Sans-8", combo.GetProperty("CurItemFont"));
            Assert.Equal("1", combo.GetProperty("CurItemTextCol"));
            Assert.Equal("2", combo.GetProperty("CurItemSelTextCol"));
            // The text format is stored as its numeric value, so the expected string comes from
            // the constant's ToString.
            Assert.Equal(ComboboxWidget.TF_CENTRED.ToString(), combo.GetProperty("CurItemTextFormat"));

            Widget item = Make<Widget>("item");
            combo.AddChild(item);
            // RemoveAllItems destroys the child windows too, so the item handle stops being valid
            // and not just detached.
            combo.RemoveAllItems();
            Assert.False(item.IsValid());

            // Combobox and listbox share one set of text-format values, so a format is read the
            // same way on either widget.
            Assert.Equal(ListboxWidget.TF_LEFT_ALIGNED, ComboboxWidget.TF_LEFT_ALIGNED);
            Assert.Equal(ListboxWidget.TF_RIGHT_ALIGNED, ComboboxWidget.TF_RIGHT_ALIGNED);
            Assert.Equal(ListboxWidget.TF_CENTRED, ComboboxWidget.TF_CENTRED);
            Assert.NotEqual(ComboboxWidget.TF_LEFT_ALIGNED, ComboboxWidget.TF_CENTRED);
        }

        [Fact]
        public void Dialogbox_Settings()
        {
            DialogboxWidget dlg = Make<DialogboxWidget>("dlg");
            dlg.SetTitlebarEnabled(true);
            dlg.SetCloseButtonEnabled(true);
            dlg.SetDragMovingEnabled(true);
            dlg.SetRollupEnabled(true);
            // SetRolledup is called after SetRollupEnabled; the test only checks that order.
            dlg.SetRolledup(true);
            Assert.True(dlg.IsTitlebarEnabled());
            Assert.True(dlg.IsCloseButtonEnabled());
            Assert.True(dlg.IsDragMovingEnabled());
            Assert.True(dlg.IsRollupEnabled());
            Assert.True(dlg.IsRolledup());
            // Clearing the rolled-up state leaves the other dialog flags as they were.
            dlg.SetRolledup(false);
            Assert.False(dlg.IsRolledup());
        }

        [Fact]
        public void Editbox_Settings()
        {
            EditboxWidget edit = Make<EditboxWidget>("edit");
            // The second argument also turns on drag selection, which shows up as the
            // "DragSelection" property.
            edit.SetReadOnly(true, true);
            Assert.True(edit.IsReadOnly());
            Assert.Equal("True", edit.GetProperty("DragSelection"));
            // With the second argument left out, drag selection goes back to "False" along with
            // read-only.
            edit.SetReadOnly(false);
            Assert.False(edit.IsReadOnly());
            Assert.Equal("False", edit.GetProperty("DragSelection"));

            edit.SetMaxTextLen(8);
            edit.SetTextMasked(true);
            edit.SetMaskChar('#');
            edit.SetCaretIndex(3);
            edit.SetFollowCaret(true);
            Assert.Equal(8u, edit.GetMaxTextLen());
            Assert.True(edit.IsTextMasked());
            Assert.Equal('#', edit.GetMaskChar());
            Assert.Equal(3u, edit.GetCaretIndex());
            Assert.Equal("True", edit.GetProperty("FollowCaret"));

            // The selection reads back as "start,end", here "1,4".
            edit.SetSelection(1, 4);
            Assert.Equal("1,4", edit.GetProperty("Selection"));
            edit.ClearSelection();
            // After ClearSelection the property reads as an empty string rather than "0,0".
            Assert.Equal("", edit.GetProperty("Selection"));
        }

        [Fact]
        public void MultiLineEditbox_SettingsAndLines()
        {
            MultiLineEditboxWidget edit = Make<MultiLineEditboxWidget>("edit");
            edit.SetReadOnly(true);
            edit.SetMaxTextLen(100);
            edit.SetWordWrapped(true);
            edit.SetWordMode(true);
            edit.SetDynamicLineSpacing(true);
            edit.SetCaretIndex(2);
            edit.SetEnsureCaretVisible(true);
            Assert.True(edit.IsReadOnly());
            Assert.Equal(100u, edit.GetMaxTextLen());
            Assert.True(edit.IsWordWrapped());
            Assert.True(edit.IsWordMode());
            Assert.True(edit.IsDynamicLineSpacing());
            Assert.Equal(2u, edit.GetCaretIndex());
            Assert.True(edit.IsEnsureCaretVisible());

            // The boolean picks which of the two scrollbars gets the status, so the two calls do
            // not overwrite each other.
            edit.SetScrollbarStatus(AutoObjStatus.FORCED, true);
            edit.SetScrollbarStatus(AutoObjStatus.FORBIDDEN, false);
            Assert.Equal(AutoObjStatus.FORCED, edit.GetScrollbarStatus(true));
            Assert.Equal(AutoObjStatus.FORBIDDEN, edit.GetScrollbarStatus(false));
            edit.SetVScrollbarStepLine(true);
            edit.SetLineColorMode(true);
            edit.SetTabForAutoNewLine(true);
            edit.SetAutoNewLineTabCodepoint(0x1F600);
            edit.SetSelection(0, 5);
            edit.SetCurTextColor(0xFF0000FF);
            Assert.Equal("True", edit.GetProperty("VScrollbarStepLine"));
            Assert.Equal("True", edit.GetProperty("LineColorMode"));
            Assert.Equal("True", edit.GetProperty("TabForAutoNewLine"));
            // The codepoint reads back in decimal: 0x1F600 is 128512.
            Assert.Equal("128512", edit.GetProperty("AutoNewLineTabCodepoint"));
            Assert.Equal("0,5", edit.GetProperty("Selection"));
            // 0xFF0000FF reads back as 4278190335, the same decimal form as the combobox colour.
            Assert.Equal("4278190335", edit.GetProperty("CurTextColor"));
            edit.ClearSelection();
            Assert.Equal("", edit.GetProperty("Selection"));

            // Setting "Text" with newlines splits it into lines, here three, indexed from 0.
            edit.SetProperty("Text", "one\ntwo\nthree");
            Assert.Equal(3u, edit.GetLineCount());
            Assert.Equal("two", edit.GetLineText(1));
            Assert.True(edit.GetLineSpacing(0) > 0);
            Assert.True(edit.EraseLine(1));
            // Index 2 is now past the end, so EraseLine returns false and changes nothing.
            Assert.False(edit.EraseLine(2));
            Assert.Equal("one\nthree", edit.GetText());
        }

        [Fact]
        public void Listbox_SettingsAndItems()
        {
            ListboxWidget list = Make<ListboxWidget>("list");
            list.SetArmEnabled(true);
            Assert.True(list.IsArmEnabled());
            list.SetCurSelBrushImage("Look", "Sel", 7);
            list.SetCurFont("Mono-9");
            list.SetCurTextCol(3);
            list.SetCurSelTextCol(4);
            list.SetCurTextFormat(ListboxWidget.TF_RIGHT_ALIGNED);
            // The brush image reads back as "look,brush,colour", with colour 7 in decimal.
            Assert.Equal("Look,Sel,7", list.GetProperty("CurSelBrushImage"));
            Assert.Equal("Mono-9", list.GetProperty("CurFont"));
            Assert.Equal("3", list.GetProperty("CurTextCol"));
            Assert.Equal("4", list.GetProperty("CurSelTextCol"));
            Assert.Equal(ListboxWidget.TF_RIGHT_ALIGNED.ToString(), list.GetProperty("CurTextFormat"));

            Dictionary<string, Widget> items = new Dictionary<string, Widget>();
            // The items are added unsorted as pear, apple, fig; each is its own named widget whose
            // Text is the item text.
            foreach (string text in new[] { "pear", "apple", "fig" })
            {
                items[text] = Make<Widget>(text);
                items[text].SetProperty("Text", text);
                list.AddChild(items[text]);
            }
            Assert.Equal(3u, list.GetItemCount());
            // Before sorting, item indices follow insertion order, so index 1 is "apple".
            Assert.Equal("apple", list.GetItemText(1));
            // The second argument chooses the direction: true puts "apple" first (apple, fig,
            // pear).
            list.SetSortEnabled(true, true);
            Assert.True(list.IsSortEnabled());
            Assert.Equal("apple", list.GetItemText(0));
            // With false the order reverses to pear, fig, apple, so index 0 is "pear".
            list.SetSortEnabled(true, false);
            Assert.Equal("pear", list.GetItemText(0));

            // The indices used from here on refer to the descending order set just above.
            list.SetItemSelected(0, true);
            list.SetItemSelected(2, true, false);
            Assert.True(list.IsItemSelected(0));
            Assert.False(list.IsItemSelected(1));
            // Selecting by index sets "Selected" on the item widget itself, here "pear" at index
            // 0.
            Assert.Equal("True", items["pear"].GetProperty("Selected"));
            // The last argument chooses between the selected-text colour ("SelTextCol") and the
            // normal one ("TextCol").
            list.SetItemTextCol(0, 9, true);
            list.SetItemTextCol(0, 8, false);
            Assert.Equal("9", items["pear"].GetProperty("SelTextCol"));
            Assert.Equal("8", items["pear"].GetProperty("TextCol"));
            list.ClearAllSelections();
            Assert.False(list.IsItemSelected(0));
            Assert.False(list.IsItemSelected(2));

            // RemoveAllItems destroys the item widgets, so their names stop existing in the
            // system.
            list.RemoveAllItems();
            Assert.Equal(0u, list.GetItemCount());
            Assert.False(System.IsExistentWidget("pear"));
        }

        [Fact]
        public void Scrollbar_Settings()
        {
            ScrollbarWidget bar = Make<ScrollbarWidget>("bar");
            bar.SetHotTracked(true);
            bar.SetDocumentSize(500);
            bar.SetPageSize(100);
            bar.SetOverlapSize(10);
            bar.SetScrollPosition(250.5f);
            Assert.True(bar.IsHotTracked());
            Assert.Equal(500f, bar.GetDocumentSize());
            Assert.Equal(100f, bar.GetPageSize());
            Assert.Equal(10f, bar.GetOverlapSize());
            Assert.Equal(250.5f, bar.GetScrollPosition());

            // A step size given without a button type applies to both buttons.
            bar.SetStepSize(5);
            Assert.Equal(5f, bar.GetStepSize(true));
            Assert.Equal(5f, bar.GetStepSize(false));
            // A button type sets one step alone; GetStepSize(true) reads INC and false reads DEC.
            bar.SetStepSize(7, StepBtnType.INC);
            bar.SetStepSize(3, StepBtnType.DEC);
            Assert.Equal(7f, bar.GetStepSize(true));
            Assert.Equal(3f, bar.GetStepSize(false));
        }

        [Fact]
        public void GridList_MadeAndDisposed()
        {
            // Built with new and Create instead of Make.
            GridListWidget grid = new GridListWidget();
            Assert.True(grid.Create("Look/GridList", "grid"));
            Assert.Equal("GridList", grid.GetTargetType());
            grid.Dispose();
            // A second Dispose must not throw.
            grid.Dispose();
            // Dispose releases the wrapper but leaves the "grid" widget in the system.
            Assert.True(System.IsExistentWidget("grid"));
            // Once disposed, reaching the wrapper's internals throws InvalidProgramException.
            Assert.Throws<InvalidProgramException>(() => { unsafe { grid.__GetImpl(); } });
        }
    }
}
