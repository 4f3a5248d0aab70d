/*
 * NUnit tests for the Bible tab's browser. Once per fixture, a local HTTP server is launched on
 * port 18123, and before each test web requests are routed to it as the default proxy. Each test
 * then drives the book list, File > New, the Web button or the Support menu item, and reads the
 * text that the browser control shows.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using NUnit.Framework;
using SpiritualJournalPCCompanion;

[TestFixture]
public class BibleWebTests : FormTest {
    const int Port = 18123;
    Process webStub;
    [TestFixtureSetUp]
    public void StartWebStub() {
        webStub = Process.Start("mono", App.Bin + "/WebStub.exe " + Port);
        // Polls up to 100 times at 100 ms intervals, about ten seconds, until the server accepts a
        // connection. If it never does, the loop simply ends and the tests run anyway.
        for (int i = 0; i < 100; i++) {
            try {
                new TcpClient("127.0.0.1", Port).Close();
                break;
            }
            catch (SocketException) {
                System.Threading.Thread.Sleep(100);
            }
        }
    }

    [TestFixtureTearDown]
    public void StopWebStub() {
        webStub.Kill();
        // Clearing the default proxy keeps later fixtures from sending requests to the killed
        // server.
        WebRequest.DefaultWebProxy = null;
    }

    [SetUp]
    public void Start() {
        // The web stand-in as the proxy, for this test run alone.
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", Port);
        form = App.Start();
    }

    string Browser {
        get { return C<Control>("wbControl").Text; }
    }

    [Test]
    public void BibleTabShowsTheChosenBook() {
        ComboBox books = C<ComboBox>("cbBibleBooks");
        books.SelectedItem = "John";
        // Picking a book reloads the browser with that book's page, which begins at chapter 1.
        StringAssert.StartsWith("John 1", Browser.Trim());
        StringAssert.Contains("In the beginning was the Word", Browser);
        books.SelectedItem = "Revelation";
        StringAssert.Contains("Revelation 22", Browser);
        // Index 0 is Genesis, the first book in the list.
        books.SelectedIndex = 0;
        StringAssert.StartsWith("Genesis 1", Browser.Trim());
    }

    [Test]
    public void NewFromTheBibleTabShowsGenesis() {
        C<TabControl>("tabControl1").SelectedTab = C<TabPage>("tpBible");
        C<ComboBox>("cbBibleBooks").Focus();
        Application.DoEvents();
        App.Click(form, "mnuNew_Click");
        // Five tabs means the entry form's three pages were added beside Search and Bible, while
        // the browser shows Genesis.
        Assert.AreEqual(5, C<TabControl>("tabControl1").TabCount);
        StringAssert.StartsWith("Genesis 1", Browser.Trim());
        StringAssert.Contains("In the beginning God created the heaven and the earth.", Browser);
    }

    void ChooseJohn316() {
        App.Click(form, "mnuNew_Click");
        C<ComboBox>("cbTestament").SelectedItem = "NT";
        C<ComboBox>("cbBook").SelectedItem = "John";
        C<TextBox>("txtVerse").Text = "3:16";
    }

    [Test]
    public void WebReferenceOpensTheVerseOnline() {
        ChooseJohn316();
        // With the proxy reachable, no dialog may appear. The browser then holds the online
        // address built from book and verse, and the Bible tab is brought to the front.
        Assert.IsEmpty(App.Dialogs(() => App.Click(form, "btnWeb_Click")));
        Assert.AreEqual("http://biblegateway.com/cgi-bin/bible?language=english&passage=John+3:16&version=NIV", Browser);
        Assert.AreSame(C<TabPage>("tpBible"), C<TabControl>("tabControl1").SelectedTab);
    }

    [Test]
    public void WebReferenceWithoutConnectionSaysSo() {
        // Port 1 on loopback normally refuses connections, so requests through this proxy fail and
        // the expected dialog is the no-connection notice.
        WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 1);
        ChooseJohn316();
        var seen = App.Dialogs(() => App.Click(form, "btnWeb_Click"));
        StringAssert.StartsWith("Resource Notice:: An Internet connection is not established", seen[0]);
        StringAssert.StartsWith("John 1", Browser.Trim(), "the local page of the book stays");
    }

    [Test]
    public void SupportOpensTheSupportAddress() {
        App.Click(form, "mnuSupport_Click");
        Assert.AreEqual("http://www.oblador.example/support.aspx?ad=sjde", Browser);
        Assert.AreSame(C<TabPage>("tpBible"), C<TabControl>("tabControl1").SelectedTab);
    }
}
