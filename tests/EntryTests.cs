/*
 * NUnit tests for journal entries on the main form, calling its event handlers by name. They cover
 * creating, saving, opening, updating, deleting and searching entries, the Edit commands, field
 * length limits and the trial gate. Each test starts the app and acts as a user would through menu
 * items, toolbar buttons and list activation. It then checks the controls, the status bar, and the
 * Entries and RegCode tables as read back with SQL. Most tests build on TwoEntries, which leaves a
 * list of two rows with the newer entry first.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using SpiritualJournalPCCompanion;

[TestFixture]
public class EntryTests : FormTest {
    string Status {
        // Compared trimmed, so padding around the panel text does not matter.
        get { return C<StatusBarPanel>("statusBarPanel").Text.Trim(); }
    }

    void Toolbar(string button) {
        // Calls the toolbar's click handler with event arguments for the named button, the same
        // call a real click produces.
        App.Call(form, "tbToolBar_ButtonClick", form, new ToolBarButtonClickEventArgs(C<ToolBarButton>(button)));
    }

    /// <summary>File > New, then the testament (0 OT, 1 NT, 2 NA), book, verse and notes as a user picks them.</summary>
    void NewEntry(int testament, string book, string verse, string note, DateTime date) {
        App.Click(form, "mnuNew_Click");
        C<DateTimePicker>("dpDatePicker").Value = date;
        C<ComboBox>("cbTestament").SelectedIndex = testament;
        // The testament must be set first, because choosing it fills cbBook with that testament's
        // books.
        C<ComboBox>("cbBook").SelectedItem = book;
        C<TextBox>("txtVerse").Text = verse;
        // Each field gets its own prefix so that a stored or listed value shows which field it
        // came from, for example "Scripture of a quiet day".
        C<TextBox>("txtScriptureNote").Text = "Scripture " + note;
        C<TextBox>("txtSpiritualNote").Text = "Spiritual " + note;
        C<TextBox>("txtKeywords").Text = "Keywords " + note;
    }

    /// <summary>Two saved entries: an NT one with a verse, then a newer NA journal entry.</summary>
    void TwoEntries() {
        NewEntry(1, "John", "3:16", "of Paul's letter", new DateTime(2026, 1, 5));
        // One save goes through the menu and one through the toolbar, so both paths insert.
        App.Click(form, "mnuSave_Click");
        // NA with an empty verse, since the Journal book hides the verse box.
        NewEntry(2, "Journal", "", "of a quiet day", new DateTime(2026, 2, 7));
        Toolbar("tbSave");
    }

    void Open(int row) {
        ListView list = C<ListView>("lvEntries");
        // Selecting the row first matters: activation opens the selected entry, and with nothing
        // selected nothing opens.
        list.Items[row].Selected = true;
        App.Call(form, "lvEntries_ItemActivate", list, EventArgs.Empty);
    }

    string[] Rows() {
        // Each row becomes its sub-item texts joined by "|" in column order: long date, book,
        // spiritual note, scripture note, keywords.
        return C<ListView>("lvEntries").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
    }

    [Test]
    public void NewOpensTheEntryFormAndTestamentFillsBooks() {
        form = App.Start();
        App.Click(form, "mnuNew_Click");
        TabControl tabs = C<TabControl>("tabControl1");
        // Opening the entry form adds three tabs between Search and Bible.
        Assert.AreEqual(new[] { "Search", "Scripture", "Journal", "Keywords", "Bible" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
        ComboBox testament = C<ComboBox>("cbTestament");
        testament.SelectedIndex = 0;
        // 39 and 27 are the Old and New Testament book counts; NA offers only Journal, switches to
        // the Journal tab and hides the verse box.
        Assert.AreEqual(39, C<ComboBox>("cbBook").Items.Count);
        Assert.IsTrue(C<TextBox>("txtVerse").Visible);
        Assert.AreEqual("Scripture", tabs.SelectedTab.Text);
        testament.SelectedIndex = 1;
        Assert.AreEqual("Matthew", C<ComboBox>("cbBook").Items[0]);
        Assert.AreEqual(27, C<ComboBox>("cbBook").Items.Count);
        testament.SelectedIndex = 2;
        Assert.AreEqual(new object[] { "Journal" }, C<ComboBox>("cbBook").Items.Cast<object>().ToArray());
        Assert.AreEqual("Journal", tabs.SelectedTab.Text);
        Assert.IsFalse(C<TextBox>("txtVerse").Visible);
        Assert.IsTrue(C<TextBox>("txtScriptureNote").Enabled && C<TextBox>("txtSpiritualNote").Enabled && C<TextBox>("txtKeywords").Enabled);
    }

    [Test]
    public void SaveInsertsAndListsNewestFirst() {
        form = App.Start();
        TwoEntries();
        Assert.AreEqual("Entry added", Status);
        Assert.AreEqual(2, App.Sql("SELECT * FROM Entries").Rows.Count);
        // Newest first: the later-dated entry is row 0 even though it was saved second.
        Assert.AreEqual(new[] {
            new DateTime(2026, 2, 7).ToLongDateString() + "|Journal|Spiritual of a quiet day|Scripture of a quiet day|Keywords of a quiet day",
            new DateTime(2026, 1, 5).ToLongDateString() + "|John|Spiritual of Paul's letter|Scripture of Paul's letter|Keywords of Paul's letter" }, Rows());
        // The testament chosen as index 1 is stored as the text NT.
        Assert.AreEqual("NT|John|3:16", string.Join("|", App.Sql("SELECT Testament, Book, Verse FROM Entries WHERE Book = 'John'").Rows[0].ItemArray));
        Assert.IsTrue(C<MenuItem>("mnuPrint").Enabled);
        Assert.IsTrue(C<MenuItem>("mnuDelete").Visible);
    }

    [Test]
    public void OpenFillsTheFormAndSaveUpdatesThatRow() {
        form = App.Start();
        TwoEntries();
        App.Click(form, "mnuClose_Click");
        // A double click where no row is selected opens nothing.
        App.Call(form, "lvEntries_ItemActivate", C<ListView>("lvEntries"), EventArgs.Empty);
        // Two tabs are only Search and Bible, so no entry form was opened.
        Assert.AreEqual(2, C<TabControl>("tabControl1").TabCount);
        // Row 1 is the older John entry, since the list is sorted newest first.
        Open(1);
        Assert.AreEqual("NT", C<ComboBox>("cbTestament").SelectedItem);
        Assert.AreEqual("John", C<ComboBox>("cbBook").SelectedItem);
        Assert.AreEqual("3:16", C<TextBox>("txtVerse").Text);
        Assert.AreEqual("Scripture of Paul's letter", C<TextBox>("txtScriptureNote").Text);
        Assert.AreEqual("Spiritual of Paul's letter", C<TextBox>("txtSpiritualNote").Text);
        Assert.AreEqual("Keywords of Paul's letter", C<TextBox>("txtKeywords").Text);
        // Only the date part of the picker's value is compared.
        Assert.AreEqual(new DateTime(2026, 1, 5), C<DateTimePicker>("dpDatePicker").Value.Date);
        C<TextBox>("txtSpiritualNote").Text = "Changed";
        App.Click(form, "mnuSave_Click");
        Assert.AreEqual("Entry updated", Status);
        // Still two rows: saving an opened entry updates its row instead of inserting a new one.
        Assert.AreEqual(2, App.Sql("SELECT * FROM Entries").Rows.Count);
        Assert.AreEqual("Changed", App.Sql("SELECT SpiritualNote FROM Entries WHERE Book = 'John'").Rows[0][0]);
    }

    [Test]
    public void DeleteAsksAndNoKeepsTheRow() {
        form = App.Start();
        TwoEntries();
        // Row 0 is the Journal entry. No keeps it, and the toolbar delete with Yes then removes
        // only that entry.
        Open(0);
        App.Dialogs(() => App.Click(form, "mnuDelete_Click"), App.Answer(DialogResult.No));
        Assert.AreEqual(2, App.Sql("SELECT * FROM Entries").Rows.Count);
        var seen = App.Dialogs(() => Toolbar("tbDelete"), App.Answer(DialogResult.Yes));
        Assert.AreEqual("Confirm Delete: Are you sure?", seen.Single());
        Assert.AreEqual("Entry deleted", Status);
        Assert.AreEqual(0, App.Sql("SELECT * FROM Entries WHERE Book = 'Journal'").Rows.Count);
        Assert.AreEqual(1, Rows().Length);
        // After a delete, only Search and Bible remain.
        Assert.AreEqual(2, C<TabControl>("tabControl1").TabCount, "the entry form is closed");
    }

    [Test]
    public void CloseOfAnEditedEntryOffersTheUpdate() {
        form = App.Start();
        TwoEntries();
        Open(1);
        TextBox note = C<TextBox>("txtKeywords");
        note.Text = "Edited";
        // Modified is set explicitly because the close prompt depends on it, and a Text change
        // from code is not a user edit.
        note.Modified = true;
        var seen = App.Dialogs(() => App.Click(form, "mnuClose_Click"), App.Answer(DialogResult.Yes));
        Assert.AreEqual("Entry Modified: Do you want to update this entry before closing?", seen.Single());
        Assert.AreEqual("Edited", App.Sql("SELECT Keywords FROM Entries WHERE Book = 'John'").Rows[0][0]);
        // Yes saves the edit and closes the form, bringing the entry list back.
        Assert.AreEqual(2, C<TabControl>("tabControl1").TabCount);
        Assert.IsTrue(C<TabPage>("tpSearch").Visible, "the list shows again");
        Assert.IsFalse(C<ComboBox>("cbTestament").Visible);
    }

    [Test]
    public void ReopenedEntryClosesWithoutThePrompt() {
        form = App.Start();
        NewEntry(1, "John", "3:16", "typed", new DateTime(2026, 1, 5));
        C<TextBox>("txtScriptureNote").Modified = true;
        App.Click(form, "mnuSave_Click");
        App.Dialogs(() => App.Click(form, "mnuClose_Click"), App.Answer(DialogResult.No));
        // The reopened saved entry must start with nothing marked modified, so the second close
        // asks nothing.
        Open(0);
        Assert.IsEmpty(App.Dialogs(() => App.Click(form, "mnuClose_Click")));
    }

    [Test]
    public void SearchFiltersOnBookNotesAndKeywords() {
        form = App.Start();
        TwoEntries();
        // "Paul's" occurs only in the John entry's notes, and the apostrophe does not stop the
        // search from matching.
        C<TextBox>("txtSearch").Text = "Paul's";
        App.Click(form, "btnSearch_Click");
        Assert.AreEqual(1, Rows().Length);
        StringAssert.Contains("|John|", Rows()[0]);
        // "Journal" matches the book name, so only the second entry is listed.
        C<TextBox>("txtSearch").Text = "Journal";
        App.Click(form, "btnSearch_Click");
        StringAssert.Contains("quiet day", Rows().Single());
        // An empty search lists every entry again.
        C<TextBox>("txtSearch").Text = "";
        App.Click(form, "btnSearch_Click");
        Assert.AreEqual(2, Rows().Length);
    }

    [Test]
    public void EditMenuAndToolbarActOnTheFocusedNote() {
        form = App.Start();
        NewEntry(2, "Journal", "", "note", DateTime.Today);
        TextBox spiritual = C<TextBox>("txtSpiritualNote"), keywords = C<TextBox>("txtKeywords");
        // The tab is shown and focus processed with DoEvents first, because the Edit commands act
        // on the focused note.
        C<TabControl>("tabControl1").SelectedTab = C<TabPage>("tpJournal");
        spiritual.Focus();
        Application.DoEvents();
        // Cutting the first 10 characters, "Spiritual ", leaves "note"; Undo then restores the
        // whole text.
        spiritual.Select(0, 10);
        App.Click(form, "mnuCut_Click");
        Assert.AreEqual("note", spiritual.Text.Trim());
        App.Click(form, "mnuUndo_Click");
        Assert.AreEqual("Spiritual note", spiritual.Text);
        // The toolbar copies "Spiritual" (9 characters), and pasting at the start of the keywords
        // gives "SpiritualKeywords note".
        spiritual.Select(0, 9);
        Toolbar("tbCopy");
        C<TabControl>("tabControl1").SelectedTab = C<TabPage>("tpKeywords");
        keywords.Focus();
        Application.DoEvents();
        keywords.Select(0, 0);
        App.Click(form, "mnuPaste_Click");
        Assert.AreEqual("SpiritualKeywords note", keywords.Text);
        // Cutting that "Spiritual" puts the same text on the clipboard, and two pastes at the
        // caret insert it twice: "SpiritualSpiritualKeywords note".
        keywords.Select(0, 9);
        Toolbar("tbCut");
        Toolbar("tbPaste");
        Toolbar("tbPaste");
        Assert.AreEqual("SpiritualSpiritualKeywords note", keywords.Text);
        // Characters 18 to 25 are "Keywords", which the menu Copy places on the clipboard.
        keywords.Select(18, 8);
        App.Click(form, "mnuCopy_Click");
        Assert.AreEqual("Keywords", Clipboard.GetText());
    }

    [Test]
    public void ValidationNamesTheLimitItChecks() {
        form = App.Start();
        // Each limit is exceeded by one character: 256 in the verse or 65536 in any note gives a
        // message naming 255 or 65535, and nothing is stored until every field fits.
        NewEntry(1, "John", new string('1', 256), "x", DateTime.Today);
        StringAssert.Contains("255 characters", App.Dialogs(() => App.Click(form, "mnuSave_Click")).Single());
        C<TextBox>("txtVerse").Text = new string('1', 255);
        C<TextBox>("txtScriptureNote").Text = new string('a', 65536);
        StringAssert.Contains("65535 characters", App.Dialogs(() => App.Click(form, "mnuSave_Click")).Single());
        C<TextBox>("txtScriptureNote").Text = "";
        C<TextBox>("txtSpiritualNote").Text = new string('a', 65536);
        StringAssert.Contains("65535 characters", App.Dialogs(() => App.Click(form, "mnuSave_Click")).Single());
        C<TextBox>("txtSpiritualNote").Text = "";
        C<TextBox>("txtKeywords").Text = new string('a', 65536);
        StringAssert.Contains("65535 characters", App.Dialogs(() => App.Click(form, "mnuSave_Click")).Single());
        Assert.AreEqual(0, App.Sql("SELECT * FROM Entries").Rows.Count);
        C<TextBox>("txtKeywords").Text = new string('a', 65535);
        // Exactly 65535 characters is accepted, and the first row is saved.
        Assert.IsEmpty(App.Dialogs(() => App.Click(form, "mnuSave_Click")));
        Assert.AreEqual(1, App.Sql("SELECT * FROM Entries").Rows.Count);
    }

    [Test]
    public void ExpiredTrialGatesNewToolbarOpenAndDelete() {
        form = App.Start();
        TwoEntries();
        Open(0);
        // Moving every RegCode row's RegDate back 31 days in local time puts it past the 30-day
        // trial.
        App.Sql("UPDATE RegCode SET RegDate = datetime('now', 'localtime', '-31 days')");
        string expired = "Registration Required: The 30 day trial period for this application has expired.";
        // With the trial over, Delete on the open entry, New from the menu and the toolbar, and
        // opening a row each show only the expired notice.
        StringAssert.StartsWith(expired, App.Dialogs(() => App.Click(form, "mnuDelete_Click")).Single());
        App.Click(form, "mnuClose_Click");
        StringAssert.StartsWith(expired, App.Dialogs(() => App.Click(form, "mnuNew_Click")).Single());
        StringAssert.StartsWith(expired, App.Dialogs(() => Toolbar("tbNew")).Single());
        StringAssert.StartsWith(expired, App.Dialogs(() => Open(1)).Single());
        Assert.AreEqual(2, C<TabControl>("tabControl1").TabCount, "no entry form opened");
        // m_entryID stays 0 after the refused open.
        Assert.AreEqual(0, App.Get<int>(form, "m_entryID"));
        Assert.AreEqual(2, App.Sql("SELECT * FROM Entries").Rows.Count);
        // Moving RegDate back only 29 days puts it within the trial again, so New opens the entry
        // form.
        App.Sql("UPDATE RegCode SET RegDate = datetime('now', 'localtime', '-29 days')");
        Assert.IsEmpty(App.Dialogs(() => App.Click(form, "mnuNew_Click")));
        Assert.AreEqual(5, C<TabControl>("tabControl1").TabCount);
    }
}
