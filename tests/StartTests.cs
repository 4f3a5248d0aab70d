/*
 * Tests frmMain's start-up and menus on fresh databases: the registration dialog and trial row on
 * first start, storing a registration key, the About box, and the save prompt on Exit. Each test
 * makes and disposes its own form instead of using FormTest. Modal dialogs are captured and
 * answered through App.Dialogs, and the database is checked directly with App.Sql.
 */
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;
using SpiritualJournalPCCompanion;

[TestFixture]
public class StartTests {
    [Test]
    public void FirstStartWritesTrialRowAndShowsRegistration() {
        // -1 leaves RegCode empty, so the next frmMain sees a first start.
        App.NewDatabase(-1);
        frmMain form = null;
        // The constructor itself opens the modal registration dialog, so construction runs inside
        // Dialogs.
        var seen = App.Dialogs(() => form = new frmMain(), App.Press("&Close"));
        StringAssert.StartsWith("Registration: ", seen.Single());
        StringAssert.Contains("This program runs as a 30 day trial", seen[0]);
        StringAssert.Contains("http://www.oblador.example", seen[0]);
        Assert.AreEqual("trial", App.Sql("SELECT RegKey FROM RegCode").Rows.Cast<System.Data.DataRow>().Single()[0]);
        Assert.AreEqual(new[] { "Date", "Book", "Spiritual Note", "Scripture", "Keywords" },
            App.Get<ListView>(form, "lvEntries").Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray());
        // The trial row now stands, so a second start shows no dialog.
        Assert.IsEmpty(App.Dialogs(() => new frmMain().Dispose()));
        form.Dispose();
    }

    [Test]
    public void RegisterStoresTheKeyAndTheTrialStillDecides() {
        // A trial begun 40 days ago is past the 30 days that the registration text names.
        frmMain form = App.Start(40);
        // Only one dialog may open; the second answer is not used when that holds.
        var seen = App.Dialogs(() => App.Click(form, "mnuRegistration_Click"), f => {
            // Searching with true also finds the box inside nested containers.
            f.Controls.Find("txtRegKey", true)[0].Text = "ABCD-1234";
            App.Press("&Register")(f);
        }, App.Press("&Register"));
        StringAssert.StartsWith("Registration: ", seen.Single());
        Assert.AreEqual(1, App.Sql("SELECT * FROM RegCode WHERE RegKey = 'ABCD-1234'").Rows.Count);
        Assert.IsFalse((bool)App.Call(form, "IsRegistered"), "a stored key does not end an expired trial");
        // An empty box stores nothing.
        App.Dialogs(() => App.Click(form, "mnuRegistration_Click"), App.Press("&Register"));
        Assert.AreEqual(2, App.Sql("SELECT * FROM RegCode").Rows.Count);
        form.Dispose();
    }

    [Test]
    public void AboutShowsTitleAndVersion() {
        frmMain form = App.Start();
        var seen = App.Dialogs(() => App.Click(form, "mnuAbout_Click"), App.Press("OK"));
        StringAssert.Contains(form.Text, seen.Single());
        StringAssert.Contains("Version 1.0.0.0", seen[0]);
        form.Dispose();
    }

    [Test]
    public void ExitClosesAfterOnePromptAndYesSavesANewEntry() {
        frmMain form = App.Start();
        // Marking the note modified without changing its text is enough to make Exit prompt.
        App.Get<TextBox>(form, "txtScriptureNote").Modified = true;
        // Answering No must give one prompt only and still close and dispose the form.
        var seen = App.Dialogs(() => App.Click(form, "mnuExit_Click"), App.Answer(DialogResult.No));
        Assert.AreEqual(1, seen.Count);
        Assert.IsTrue(form.IsDisposed);
        form = App.Start();
        App.Click(form, "mnuNew_Click");
        TextBox note = App.Get<TextBox>(form, "txtScriptureNote");
        note.Text = "Never saved";
        note.Modified = true;
        App.Dialogs(() => App.Click(form, "mnuExit_Click"), App.Answer(DialogResult.Yes));
        // Answering Yes must save the new entry as the only row in Entries.
        Assert.AreEqual("Never saved", App.Sql("SELECT ScriptureNote FROM Entries").Rows.Cast<System.Data.DataRow>().Single()[0]);
    }
}
