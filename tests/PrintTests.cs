/*
 * Tests File > Print by calling frmMain's print handler, answering the print dialog with App.Press
 * and reading back the PDF that the print job leaves in the user's PDF folder. PrintToPdf lists
 * the PDFs already there before printing, so the new file is found by set difference, and it polls
 * until pdftotext can read text from it. NewEntry fills in and saves one entry on the form. The
 * tests then check the page layout from pdftotext's -bbox word positions and the content from its
 * plain text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using SpiritualJournalPCCompanion;

[TestFixture]
public class PrintTests : FormTest {
    // Where cups-pdf writes the pages of this user's jobs.
    static readonly string PdfFolder = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "/PDF";
    /// <summary>File > Print... answered by pressing these in the print dialog; the PDF's text, a form feed after each page.</summary>
    string Print(params string[] press) {
        return PdfToText(PrintToPdf(press), "");
    }

    string PrintToPdf(params string[] press) {
        Directory.CreateDirectory(PdfFolder);
        string[] before = Directory.GetFiles(PdfFolder, "*.pdf");
        var seen = App.Dialogs(() => App.Click(form, "mnuPrint_Click"), App.Press(press));
        // Single() fails unless exactly one modal dialog opened during the click, and that dialog
        // must be the print dialog.
        StringAssert.StartsWith("Print:", seen.Single());
        // 600 polls at 100 ms each give the job about a minute before the test throws.
        for (int i = 0; i < 600; i++) {
            string pdf = Directory.GetFiles(PdfFolder, "*.pdf").Except(before).FirstOrDefault();
            // cups-pdf has finished the file once its text can be read.
            if (pdf != null && PdfToText(pdf, "") != "") {
                return pdf;
            }
            Thread.Sleep(100);
        }
        throw new Exception("no PDF in " + PdfFolder);
    }

    static string PdfToText(string pdf, string options) {
        // An output name of "-" makes pdftotext write to standard output, which Run captures; the
        // quotes keep a path with spaces as one argument.
        return Run("pdftotext", options + " \"" + pdf + "\" -");
    }

    static string Run(string command, string arguments) {
        Process p = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
        // Reading all output before WaitForExit keeps the child from blocking on a full pipe.
        string text = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return text;
    }

    static string Words(string text) {
        // Collapsing line breaks, form feeds and runs of spaces lets text wrapped across lines and
        // pages be compared as one line.
        return Regex.Replace(text, @"\s+", " ").Trim();
    }

    void NewEntry(string spiritual) {
        App.Click(form, "mnuNew_Click");
        C<ComboBox>("cbTestament").SelectedItem = "NT";
        C<ComboBox>("cbBook").SelectedItem = "John";
        C<TextBox>("txtVerse").Text = "3:16";
        C<TextBox>("txtScriptureNote").Text = "Café of the soul’s rest.";
        C<TextBox>("txtSpiritualNote").Text = spiritual;
        C<TextBox>("txtKeywords").Text = "love, naïve faith";
        App.Click(form, "mnuSave_Click");
    }

    [Test]
    public void PrintWrapsTheWholeEntryOntoPagesWithItsCharacters() {
        form = App.Start();
        // Builds "word1 and more word2 and more ..." up to word500, long enough to spill onto a
        // second page.
        string note = string.Join(" ", Enumerable.Range(1, 500).Select(i => "word" + i + " and more"));
        NewEntry(note);
        string pdf = PrintToPdf("OK");
        string text = PdfToText(pdf, "");
        Assert.GreaterOrEqual(text.Count(c => c == '\f'), 2, "two pages or more");
        // Every page starts its text at the margin of an inch (72 points), in the same font.
        var firstWords = Regex.Matches(PdfToText(pdf, "-bbox"), @"<page[^>]*>\s*<word xMin=""([\d.]+)"" yMin=""([\d.]+)"" xMax=""[\d.]+"" yMax=""([\d.]+)""");
        // The regex takes each page's first word, with group 1 xMin, group 2 yMin and group 3
        // yMax, so there must be one match per form feed, that is per page.
        Assert.AreEqual(text.Count(c => c == '\f'), firstWords.Count);
        foreach (Match m in firstWords) {
            Assert.AreEqual(72, double.Parse(m.Groups[1].Value), 1.5);
            Assert.AreEqual(72, double.Parse(m.Groups[2].Value), 4);
            // The first word's height (yMax minus yMin) on each page must match page one's within
            // half a point, which stands in for the same font size.
            Assert.AreEqual(double.Parse(firstWords[0].Groups[3].Value) - double.Parse(firstWords[0].Groups[2].Value), double.Parse(m.Groups[3].Value) - double.Parse(m.Groups[2].Value), 0.5);
        }
        string words = Words(text);
        // The picker's own Text is used so the expected date follows whatever format the picker
        // shows.
        StringAssert.StartsWith("DATE: " + C<DateTimePicker>("dpDatePicker").Text + " BOOK: John 3:16", words);
        StringAssert.Contains("SCRIPTURE NOTES: Café of the soul’s rest. SPIRITUAL NOTES: " + note + " KEYWORDS: love, naïve faith", words);
    }

    [Test]
    public void PrintSelectionPrintsOnlyTheSelectedText() {
        form = App.Start();
        NewEntry("First part. Selected part. Last part.");
        // "First part. " is 12 characters, so start 12 and length 14 cover exactly "Selected
        // part.".
        C<TextBox>("txtSpiritualNote").Select(12, 14);
        // "&Selection" is a radio button, so it is checked before OK is clicked; only the
        // spiritual notes label and the selected text may appear.
        Assert.AreEqual("SPIRITUAL NOTES: Selected part.", Words(Print("&Selection", "OK")));
    }
}
