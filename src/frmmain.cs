/*
 * Runs a single-window journal that stores dated entries in a Jet database next to the executable
 * and lists them newest first. Each entry is tied either to a testament, book and verse, or to the
 * plain journal. The constructor loads every row into a shared static DataSet and paints the list
 * view. Searches then filter that cached table in memory. Opening an entry sets m_entryID, and
 * that value decides whether Save inserts or updates and whether Delete applies. New, open, delete
 * and toolbar actions first call IsRegistered, which reads a registration or trial row from the
 * same database. Printing feeds the entry text through m_PrintReader to OnPrintPage, which wraps
 * lines to the margins and carries leftovers across pages in m_strRemaining.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Net;

namespace SpiritualJournalPCCompanion {
    /// <summary>
    /// The one form holds the whole program: the controls, the data access, registration checks,
    /// printing and browser navigation. The fields below are shared state that many handlers read
    /// and change, so a change to one field's meaning affects several methods at once.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem mnuFile;
        private System.Windows.Forms.MenuItem mnuExit;
        private System.Windows.Forms.MenuItem mnuEdit;
        private System.Windows.Forms.MenuItem mnuHelp;
        private System.Windows.Forms.MenuItem mnuNew;
        private System.Windows.Forms.MenuItem mnuSave;
        private System.Windows.Forms.MenuItem mnuPrint;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem mnuAbout;
        private System.Windows.Forms.MenuItem mnuCut;
        private System.Windows.Forms.MenuItem mnuCopy;
        private System.Windows.Forms.MenuItem mnuPaste;
        private System.Windows.Forms.MenuItem mnuUndo;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton tbNew;
        private System.Windows.Forms.ToolBarButton tbSave;
        private System.Windows.Forms.ToolBarButton tbCut;
        private System.Windows.Forms.ToolBarButton tbCopy;
        private System.Windows.Forms.ToolBarButton tbPaste;
        private System.Windows.Forms.ToolBarButton tbsep1;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.ComboBox cbTestament;
        private System.Windows.Forms.ComboBox cbBook;
        private System.Windows.Forms.TextBox txtVerse;
        private System.Windows.Forms.ToolBar tbToolBar;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpScripture;
        private System.Windows.Forms.TabPage tpJournal;
        private System.Windows.Forms.TabPage tpKeywords;
        private System.Windows.Forms.TabPage tpBible;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.TabPage tpSearch;
        private System.Windows.Forms.DateTimePicker dpDatePicker;
        private System.Windows.Forms.TextBox txtScriptureNote;
        private System.Windows.Forms.TextBox txtSpiritualNote;
        /// <summary>
        /// ActiveX browser control. Its Navigate calls pass one null object by ref for all four
        /// optional arguments. Navigation events drive the PicGlobe busy indicator.
        /// </summary>
        private AxSHDocVw.AxWebBrowser wbControl;
        /// <summary>
        /// Each item's Tag holds the row's EntryID as a string, and the subitems follow the column
        /// order from CreateListViewHeaders.
        /// </summary>
        private System.Windows.Forms.ListView lvEntries;
        private System.Windows.Forms.ImageList ilSmall;
        private System.Windows.Forms.ImageList ilLarge;
        /// <summary>
        /// Refilled by PopulateUpdateForm each time an entry is opened, so it holds at most the one
        /// row for the current m_entryID.
        /// </summary>
        private static System.Data.DataSet m_dsEntryDetail;
        private System.Windows.Forms.MenuItem mnuClose;
        private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.MenuItem mnuSep3;
        private System.Windows.Forms.ComboBox cbBibleBooks;
        private System.Windows.Forms.Button btnWeb;
        private System.Windows.Forms.MenuItem mnuSupport;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.ToolBarButton tbDelete;
        private System.Windows.Forms.ToolBarButton tbSep3;
        private System.Windows.Forms.PictureBox PicGlobe;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.StatusBarPanel statusBarPanel;
        private System.Windows.Forms.ToolBarButton tbClose;
        private System.Windows.Forms.PageSetupDialog dlgPageSetup;
        private System.Windows.Forms.MenuItem mnuPageSetup;
        private System.Windows.Forms.PrintDialog dlgPrint;
        private System.Windows.Forms.PrintPreviewDialog dlgPrintPreview;
        private System.Windows.Forms.MenuItem mnuPrintPreview;
        private System.Windows.Forms.ToolTip ttWebButton;
        private System.Windows.Forms.ToolTip ttSearchButton;
        private System.Windows.Forms.ToolTip ttTestament;
        private System.Windows.Forms.MenuItem mnuRegistration;
        private System.Windows.Forms.MenuItem mnuPurchase;
        private System.Windows.Forms.MenuItem menuItem2;

        /// <summary>
        /// Set by the print and preview handlers just before the print job runs and closed right
        /// after it. OnPrintPage reads from it, so it must be open during every PrintPage event.
        /// </summary>
        private System.IO.StreamReader m_PrintReader;
        private int m_entryID = 0;
        /// <summary>
        /// Set only after a probe request succeeds. Once it is true, HasConnection returns true
        /// without probing again for the life of the form.
        /// </summary>
        private bool m_hasInternetConnection = false;
        /// <summary>
        /// IsRegistered sets this to true when it finds the registration row, and no shown code
        /// sets it back to false.
        /// </summary>
        private bool m_Registered = false;
        /// <summary>
        /// Used only by the list adapter in FillEntryListDataset. The adapter's Fill opens a closed
        /// connection and closes it again, so nothing here opens it.
        /// </summary>
        private OleDbConnection m_oCn = null;
        /// <summary>
        /// This is an instance field built from the static m_sDataSourcePath. Static fields are
        /// initialized before any instance exists, so the path is already set when this runs. The
        /// Jet 4.0 provider opens the .mdb with the database password in the string.
        /// </summary>
        private string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="
        + m_sDataSourcePath + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";
        /// <summary>
        /// Holds the tail of a line that OnPrintPage had to wrap. It is printed on the next line,
        /// or at the top of the next page if the page filled first. When a job runs to its end this
        /// is empty again, so the next job starts clean.
        /// </summary>
        private string m_strRemaining = "";

        /// <summary>
        /// These static initializers run in textual order, and each builds on the one above. The
        /// database and Bible folder therefore sit beside the executable, whatever the working
        /// directory.
        /// </summary>
        private static string appPath =  System.Windows.Forms.Application.StartupPath;
        private static string BibleAppPath = appPath + @"\kjv";
        internal static string m_sDataSourcePath = appPath + @"\SJEntries.mdb";
        /// <summary>
        /// A static cache shared by the list, search and reload paths. The first
        /// FillEntryListDataset call creates its "Entries" table, and GetEntries checks for that
        /// table to decide between a database fill and an in-memory filter.
        /// </summary>
        private static System.Data.DataSet m_dsEntryList = new System.Data.DataSet();

        /// <summary>
        /// The order matters. Controls must exist before the headers are added, and the headers
        /// come before the rows. PopulateMasterList must create the "Entries" table before
        /// PaintListView reads it. The IsRegistered result is discarded here; on a first run with
        /// no trial row, it inserts one and shows the registration dialog before the window
        /// appears.
        /// </summary>
        public frmMain() {
            InitializeComponent();
            CreateListViewHeaders();
            PopulateMasterList();
            PaintListView();
            IsRegistered();
        }

        #region == Fill DataSets ==

        /// <summary>
        /// Creates the shared connection object before the file check, so m_oCn is set even when
        /// the database file is missing. In that case the early return leaves the cache without its
        /// "Entries" table.
        /// </summary>
        private void PopulateMasterList()
        {

            m_oCn = new OleDbConnection(connStr);

            if (!File.Exists(m_sDataSourcePath))
            {
                string strMsg = "The database does not exist. Please reinstall the application.";
                MessageBox.Show(strMsg, "Missing Database");
                return;
            }
            else
            {
                // On this first call the "Entries" table does not exist yet, so GetEntries loads
                // all rows and the "*" argument is never used as a filter.
                GetEntries("*");
            }
        }


        /// <summary>
        /// The first call loads the table from the database. Every later call leaves the database
        /// alone and filters the cached rows through the table's DefaultView, then repaints only
        /// the matches. New or changed rows appear in a search only after ReloadEntries has
        /// refilled the cache.
        /// </summary>
        private void GetEntries(string SearchVar)
        {

            // Cursor.Current lasts only until the message loop runs again, so it covers the
            // synchronous fill or filter below.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

            if (!m_dsEntryList.Tables.Contains("Entries"))
            {
                try
                {
                    this.FillEntryListDataset(false);
                }
                catch (OleDbException oleDbException)
                {
                    // Both catches rethrow a plain Exception with the same message and the
                    // original as the inner exception, so callers see one exception type.
                    throw new Exception(oleDbException.Message, oleDbException);
                }
                catch (Exception exception)
                {
                    throw new Exception(exception.Message, exception);
                }
            }
            else
            {
                System.Data.DataTable dtGetEntries = m_dsEntryList.Tables["Entries"];
                System.Data.DataView dvSearchEntries = dtGetEntries.DefaultView;
                // Doubling quotes keeps them inside the RowFilter literal, e.g. "Paul's" becomes
                // "Paul''s". Brackets make *, %, [ and ] plain characters, e.g. "50%" becomes
                // "50[%]". An empty search gives '%%', which matches any non-null value.
                string sSearch = System.Text.RegularExpressions.Regex.Replace(SearchVar.Replace("'", "''"), @"[\[\]*%]", "[$0]");
                // Each of the four text columns is tested with LIKE and the results are ORed, so a
                // match in any column keeps the row. Example: searching grace gives Book Like
                // '%grace%' or ScriptureNote Like '%grace%' and so on. The filter stays on
                // DefaultView, but PaintListView walks the table's Rows directly, so a later
                // reload shows every row whatever filter is set.
                dvSearchEntries.RowFilter = "Book Like '%" + sSearch + "%' or ScriptureNote Like '%" + sSearch + "%' or SpiritualNote Like '%" + sSearch + "%' or Keywords Like '%" + sSearch + "%'";
                // Only the rows that pass the filter are painted, in the view's order.
                this.PaintSearchListView(dvSearchEntries);
            }

            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads every entry newest first. Columns 0 and 1 are EntryID and EntryDate, which the
        /// paint methods read by position. Pass true to refill an existing cache: this adapter adds
        /// no primary key to the table, so Fill without Clear would append every row a second time.
        /// </summary>
        private void FillEntryListDataset(Boolean bClearList)
        {
            OleDbDataAdapter adaptEntryList = new OleDbDataAdapter("SELECT EntryID, EntryDate, Testament, Book, Verse, ScriptureNote, SpiritualNote, Keywords  FROM Entries ORDER BY EntryDate DESC", this.m_oCn);
            if (bClearList) {
                m_dsEntryList.Clear();
            }
            adaptEntryList.Fill(m_dsEntryList, "Entries");
        }

        /// <summary>
        /// Re-queries the database and repaints the full list. A search result shown before this
        /// call is replaced by all entries, and the search text box is left as it was.
        /// </summary>
        private void ReloadEntries(string SearchVar)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.FillEntryListDataset(true);
                this.PaintListView();
            }
            catch (OleDbException oleDbException)
            {
                throw new Exception(oleDbException.Message, oleDbException);
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            // The cursor is reset only on the success path, because both catches rethrow.
            System.Windows.Forms.Cursor.Current = Cursors.Default;
        }

        #endregion == Fill DataSets ==

        #region == Paint Listview ==

        /// <summary>
        /// Adds the five columns in the same order the paint methods add their subitems: date first
        /// as the item text, then Book, Spiritual Note, Scripture and Keywords. The widths are in
        /// pixels.
        /// </summary>
        private void CreateListViewHeaders() {

            ColumnHeader column_title = new ColumnHeader();
            column_title.Text = "Date";
            column_title.Width = 195;
            lvEntries.Columns.Add(column_title);


            column_title = new ColumnHeader();
            column_title.Text = "Book";
            column_title.Width = 75;
            lvEntries.Columns.Add(column_title);

            column_title = new ColumnHeader();
            column_title.Text = "Spiritual Note";
            column_title.Width = 200;
            lvEntries.Columns.Add(column_title);

            column_title = new ColumnHeader();
            column_title.Text = "Scripture";
            column_title.Width = 201;
            lvEntries.Columns.Add(column_title);

            column_title = new ColumnHeader();
            column_title.Text = "Keywords";
            column_title.Width = 333;
            lvEntries.Columns.Add(column_title);
        }


        /// <summary>
        /// Rebuilds the list from every row of the cached table in fill order, newest first. Any
        /// exception, including a missing "Entries" table, is caught and shown in a message box
        /// instead of being rethrown.
        /// </summary>
        private void PaintListView()
        {
            try
            {
                this.lvEntries.Items.Clear();
                this.lvEntries.BeginUpdate();

                System.Windows.Forms.ListViewItem listItem;
                System.Windows.Forms.ListViewItem.ListViewSubItem subItem;

                System.Data.DataTable dtGetEntries = m_dsEntryList.Tables["Entries"];

                int i = 0;
                foreach (System.Data.DataRow drEntry in dtGetEntries.Rows)
                {
                    listItem = new System.Windows.Forms.ListViewItem();

                    // Column 1 is EntryDate by its position in the SELECT. It goes through a
                    // string and back to a DateTime before being shown as a long date.
                    listItem.Text = Convert.ToDateTime(drEntry[1].ToString()).ToLongDateString();

                    // Entries whose book is "Journal" get image 0 and scripture entries get image
                    // 1 from the list view's image lists.
                    if (drEntry["Book"].ToString() == "Journal")
                    {
                        listItem.ImageIndex = 0;
                    }
                    else
                    {
                        listItem.ImageIndex = 1;
                    }

                    // Hidden ID Value
                    listItem.Tag = drEntry[0].ToString();

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = drEntry["Book"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = drEntry["SpiritualNote"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = drEntry["ScriptureNote"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = drEntry["Keywords"].ToString();
                    listItem.SubItems.Add(subItem);

                    // Alternates the row colours: the first row (i = 0) is Lavender, the second
                    // WhiteSmoke, the third Lavender again.
                    if (i % 2 != 0)
                    {
                        listItem.BackColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        listItem.BackColor = Color.Lavender;
                    }
                    i = i + 1;
                    this.lvEntries.Items.Add(listItem);
                }
                this.lvEntries.EndUpdate();
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e.Message);
            }
        }

        /// <summary>
        /// Builds the same items as PaintListView but from a DataView, so only the rows that pass
        /// the filter appear. The two methods must be kept in step if a column is added or
        /// reordered.
        /// </summary>
        private void PaintSearchListView(System.Data.DataView dvRows)
        {
            try
            {
                this.lvEntries.Items.Clear();
                this.lvEntries.BeginUpdate();

                System.Windows.Forms.ListViewItem listItem;
                System.Windows.Forms.ListViewItem.ListViewSubItem subItem;

                int i = 0;
                for (int z = 0; z < dvRows.Count; z++)
                {
                    listItem = new System.Windows.Forms.ListViewItem();

                    // Column 1 of the view row is EntryDate, as in the SELECT.
                    listItem.Text = Convert.ToDateTime(dvRows[z][1].ToString()).ToLongDateString();

                    if (dvRows[z]["Book"].ToString() == "Journal")
                    {
                        listItem.ImageIndex = 0;
                    }
                    else
                    {
                        listItem.ImageIndex = 1;
                    }

                    // Hidden ID Value
                    listItem.Tag = dvRows[z][0].ToString();

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = dvRows[z]["Book"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = dvRows[z]["SpiritualNote"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = dvRows[z]["ScriptureNote"].ToString();
                    listItem.SubItems.Add(subItem);

                    subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
                    subItem.Text = dvRows[z]["Keywords"].ToString();
                    listItem.SubItems.Add(subItem);

                    if (i % 2 != 0)
                    {
                        listItem.BackColor = Color.WhiteSmoke;
                    }
                    else
                    {
                        listItem.BackColor = Color.Lavender;
                    }
                    i = i + 1;
                    this.lvEntries.Items.Add(listItem);
                }
                this.lvEntries.EndUpdate();
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + e.Message);
            }
        }
        #endregion == Paint Listview ==
        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.mnuFile = new System.Windows.Forms.MenuItem();
            this.mnuNew = new System.Windows.Forms.MenuItem();
            this.mnuClose = new System.Windows.Forms.MenuItem();
            this.mnuSep3 = new System.Windows.Forms.MenuItem();
            this.mnuSave = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.mnuPrint = new System.Windows.Forms.MenuItem();
            this.mnuPageSetup = new System.Windows.Forms.MenuItem();
            this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.mnuExit = new System.Windows.Forms.MenuItem();
            this.mnuEdit = new System.Windows.Forms.MenuItem();
            this.mnuUndo = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.mnuCut = new System.Windows.Forms.MenuItem();
            this.mnuCopy = new System.Windows.Forms.MenuItem();
            this.mnuPaste = new System.Windows.Forms.MenuItem();
            this.mnuHelp = new System.Windows.Forms.MenuItem();
            this.mnuSupport = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mnuAbout = new System.Windows.Forms.MenuItem();
            this.tbToolBar = new System.Windows.Forms.ToolBar();
            this.tbNew = new System.Windows.Forms.ToolBarButton();
            this.tbSave = new System.Windows.Forms.ToolBarButton();
            this.tbClose = new System.Windows.Forms.ToolBarButton();
            this.tbSep3 = new System.Windows.Forms.ToolBarButton();
            this.tbDelete = new System.Windows.Forms.ToolBarButton();
            this.tbsep1 = new System.Windows.Forms.ToolBarButton();
            this.tbCut = new System.Windows.Forms.ToolBarButton();
            this.tbCopy = new System.Windows.Forms.ToolBarButton();
            this.tbPaste = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.cbTestament = new System.Windows.Forms.ComboBox();
            this.cbBook = new System.Windows.Forms.ComboBox();
            this.txtVerse = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpSearch = new System.Windows.Forms.TabPage();
            this.lvEntries = new System.Windows.Forms.ListView();
            this.ilLarge = new System.Windows.Forms.ImageList(this.components);
            this.ilSmall = new System.Windows.Forms.ImageList(this.components);
            this.tpBible = new System.Windows.Forms.TabPage();
            this.PicGlobe = new System.Windows.Forms.PictureBox();
            this.cbBibleBooks = new System.Windows.Forms.ComboBox();
            this.wbControl = new AxSHDocVw.AxWebBrowser();
            this.tpScripture = new System.Windows.Forms.TabPage();
            this.txtScriptureNote = new System.Windows.Forms.TextBox();
            this.tpJournal = new System.Windows.Forms.TabPage();
            this.txtSpiritualNote = new System.Windows.Forms.TextBox();
            this.tpKeywords = new System.Windows.Forms.TabPage();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.dpDatePicker = new System.Windows.Forms.DateTimePicker();
            this.btnWeb = new System.Windows.Forms.Button();
            this.printDocument = new System.Drawing.Printing.PrintDocument();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.statusBarPanel = new System.Windows.Forms.StatusBarPanel();
            this.dlgPageSetup = new System.Windows.Forms.PageSetupDialog();
            this.dlgPrint = new System.Windows.Forms.PrintDialog();
            this.dlgPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
            this.ttWebButton = new System.Windows.Forms.ToolTip(this.components);
            this.ttSearchButton = new System.Windows.Forms.ToolTip(this.components);
            this.ttTestament = new System.Windows.Forms.ToolTip(this.components);
            this.mnuRegistration = new System.Windows.Forms.MenuItem();
            this.mnuPurchase = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.tabControl1.SuspendLayout();
            this.tpSearch.SuspendLayout();
            this.tpBible.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wbControl)).BeginInit();
            this.tpScripture.SuspendLayout();
            this.tpJournal.SuspendLayout();
            this.tpKeywords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuFile,
                                                                                      this.mnuEdit,
                                                                                      this.mnuHelp});
            // 
            // mnuFile
            // 
            this.mnuFile.Index = 0;
            this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuNew,
                                                                                    this.mnuClose,
                                                                                    this.mnuSep3,
                                                                                    this.mnuSave,
                                                                                    this.mnuDelete,
                                                                                    this.menuItem5,
                                                                                    this.mnuPrint,
                                                                                    this.mnuPageSetup,
                                                                                    this.mnuPrintPreview,
                                                                                    this.menuItem6,
                                                                                    this.mnuExit});
            this.mnuFile.Text = "&File";
            // 
            // mnuNew
            // 
            this.mnuNew.Index = 0;
            this.mnuNew.Text = "&New";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            // 
            // mnuClose
            // 
            this.mnuClose.Index = 1;
            this.mnuClose.Text = "&Close";
            this.mnuClose.Visible = false;
            this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
            // 
            // mnuSep3
            // 
            this.mnuSep3.Index = 2;
            this.mnuSep3.Text = "-";
            this.mnuSep3.Visible = false;
            // 
            // mnuSave
            // 
            this.mnuSave.Index = 3;
            this.mnuSave.Text = "&Save";
            this.mnuSave.Visible = false;
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            // 
            // mnuDelete
            // 
            this.mnuDelete.Index = 4;
            this.mnuDelete.Text = "&Delete";
            this.mnuDelete.Visible = false;
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 5;
            this.menuItem5.Text = "-";
            // 
            // mnuPrint
            // 
            this.mnuPrint.Enabled = false;
            this.mnuPrint.Index = 6;
            this.mnuPrint.Text = "&Print...";
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // mnuPageSetup
            // 
            this.mnuPageSetup.Enabled = false;
            this.mnuPageSetup.Index = 7;
            this.mnuPageSetup.Text = "P&age Setup...";
            this.mnuPageSetup.Click += new System.EventHandler(this.mnuPageSetup_Click);
            // 
            // mnuPrintPreview
            // 
            this.mnuPrintPreview.Enabled = false;
            this.mnuPrintPreview.Index = 8;
            this.mnuPrintPreview.Text = "Print P&review";
            this.mnuPrintPreview.Visible = false;
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 9;
            this.menuItem6.Text = "-";
            // 
            // mnuExit
            // 
            this.mnuExit.Index = 10;
            this.mnuExit.Text = "E&xit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.Index = 1;
            this.mnuEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuUndo,
                                                                                    this.menuItem9,
                                                                                    this.mnuCut,
                                                                                    this.mnuCopy,
                                                                                    this.mnuPaste});
            this.mnuEdit.Text = "&Edit";
            // 
            // mnuUndo
            // 
            this.mnuUndo.Index = 0;
            this.mnuUndo.Text = "&Undo";
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "-";
            // 
            // mnuCut
            // 
            this.mnuCut.Index = 2;
            this.mnuCut.Text = "C&ut";
            this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Index = 3;
            this.mnuCopy.Text = "&Copy";
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuPaste
            // 
            this.mnuPaste.Index = 4;
            this.mnuPaste.Text = "&Paste";
            this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Index = 2;
            this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                    this.mnuSupport,
                                                                                    this.menuItem1,
                                                                                    this.mnuPurchase,
                                                                                    this.mnuRegistration,
                                                                                    this.menuItem2,
                                                                                    this.mnuAbout});
            this.mnuHelp.Text = "&Help";
            // 
            // mnuSupport
            // 
            this.mnuSupport.Index = 0;
            this.mnuSupport.Text = "&Support";
            this.mnuSupport.Click += new System.EventHandler(this.mnuSupport_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // mnuAbout
            // 
            this.mnuAbout.Index = 5;
            this.mnuAbout.Text = "&About";
            this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
            // 
            // tbToolBar
            // 
            this.tbToolBar.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.tbToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                         this.tbNew,
                                                                                         this.tbSave,
                                                                                         this.tbClose,
                                                                                         this.tbSep3,
                                                                                         this.tbDelete,
                                                                                         this.tbsep1,
                                                                                         this.tbCut,
                                                                                         this.tbCopy,
                                                                                         this.tbPaste});
            this.tbToolBar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tbToolBar.DropDownArrows = true;
            this.tbToolBar.ImageList = this.imageList1;
            this.tbToolBar.Location = new System.Drawing.Point(0, 0);
            this.tbToolBar.Name = "tbToolBar";
            this.tbToolBar.ShowToolTips = true;
            this.tbToolBar.Size = new System.Drawing.Size(692, 28);
            this.tbToolBar.TabIndex = 0;
            this.tbToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.tbToolBar_ButtonClick);
            // 
            // tbNew
            // 
            this.tbNew.ImageIndex = 0;
            this.tbNew.ToolTipText = "New Entry";
            // 
            // tbSave
            // 
            this.tbSave.ImageIndex = 8;
            this.tbSave.ToolTipText = "Save Entry";
            // 
            // tbClose
            // 
            this.tbClose.ImageIndex = 16;
            this.tbClose.ToolTipText = "Close Entry";
            // 
            // tbSep3
            // 
            this.tbSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbDelete
            // 
            this.tbDelete.ImageIndex = 14;
            this.tbDelete.ToolTipText = "Delete Entry";
            // 
            // tbsep1
            // 
            this.tbsep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // tbCut
            // 
            this.tbCut.ImageIndex = 2;
            this.tbCut.ToolTipText = "Cut Selected Text";
            // 
            // tbCopy
            // 
            this.tbCopy.ImageIndex = 3;
            this.tbCopy.ToolTipText = "Copy Selected Text";
            // 
            // tbPaste
            // 
            this.tbPaste.ImageIndex = 4;
            this.tbPaste.ToolTipText = "Paste Selected Text";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnSearch
            // 
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.ForeColor = System.Drawing.SystemColors.Control;
            this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
            this.btnSearch.Location = new System.Drawing.Point(296, 6);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(32, 23);
            this.btnSearch.TabIndex = 1;
            this.ttSearchButton.SetToolTip(this.btnSearch, "Search Entries");
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new System.Drawing.Point(8, 8);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(280, 20);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.Text = "";
            // 
            // cbTestament
            // 
            this.cbTestament.Items.AddRange(new object[] {
                                                             "OT",
                                                             "NT",
                                                             "NA"});
            this.cbTestament.Location = new System.Drawing.Point(392, 5);
            this.cbTestament.Name = "cbTestament";
            this.cbTestament.Size = new System.Drawing.Size(80, 21);
            this.cbTestament.TabIndex = 5;
            this.cbTestament.Text = "Testament";
            this.ttTestament.SetToolTip(this.cbTestament, "Start Here");
            this.cbTestament.Visible = false;
            this.cbTestament.SelectedIndexChanged += new System.EventHandler(this.cbTestament_SelectedIndexChanged);
            // 
            // cbBook
            // 
            this.cbBook.Items.AddRange(new object[] {
                                                        "Journal"});
            this.cbBook.Location = new System.Drawing.Point(480, 5);
            this.cbBook.Name = "cbBook";
            this.cbBook.Size = new System.Drawing.Size(104, 21);
            this.cbBook.TabIndex = 6;
            this.cbBook.Text = "Book";
            this.cbBook.Visible = false;
            this.cbBook.SelectedIndexChanged += new System.EventHandler(this.cbBook_SelectedIndexChanged);
            // 
            // txtVerse
            // 
            this.txtVerse.Location = new System.Drawing.Point(592, 5);
            this.txtVerse.Name = "txtVerse";
            this.txtVerse.Size = new System.Drawing.Size(64, 20);
            this.txtVerse.TabIndex = 7;
            this.txtVerse.Text = "Verse";
            this.txtVerse.Visible = false;
            this.txtVerse.GotFocus += new System.EventHandler(this.txtVerse_GotFocus);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.tpSearch,
                                                                                      this.tpBible});
            this.tabControl1.Location = new System.Drawing.Point(-3, 32);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(703, 408);
            this.tabControl1.TabIndex = 8;
            // 
            // tpSearch
            // 
            this.tpSearch.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.lvEntries,
                                                                                   this.txtSearch,
                                                                                   this.btnSearch});
            this.tpSearch.Location = new System.Drawing.Point(4, 22);
            this.tpSearch.Name = "tpSearch";
            this.tpSearch.Size = new System.Drawing.Size(695, 382);
            this.tpSearch.TabIndex = 3;
            this.tpSearch.Text = "Search";
            // 
            // lvEntries
            // 
            this.lvEntries.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.lvEntries.BackColor = System.Drawing.Color.Gainsboro;
            this.lvEntries.LargeImageList = this.ilLarge;
            this.lvEntries.Location = new System.Drawing.Point(7, 32);
            this.lvEntries.Name = "lvEntries";
            this.lvEntries.Size = new System.Drawing.Size(676, 337);
            this.lvEntries.SmallImageList = this.ilSmall;
            this.lvEntries.TabIndex = 3;
            this.lvEntries.View = System.Windows.Forms.View.Details;
            this.lvEntries.ItemActivate += new System.EventHandler(this.lvEntries_ItemActivate);
            // 
            // ilLarge
            // 
            this.ilLarge.ImageSize = new System.Drawing.Size(16, 16);
            this.ilLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilLarge.ImageStream")));
            this.ilLarge.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ilSmall
            // 
            this.ilSmall.ImageSize = new System.Drawing.Size(16, 16);
            this.ilSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSmall.ImageStream")));
            this.ilSmall.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // tpBible
            // 
            this.tpBible.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.PicGlobe,
                                                                                  this.cbBibleBooks,
                                                                                  this.wbControl});
            this.tpBible.Location = new System.Drawing.Point(4, 22);
            this.tpBible.Name = "tpBible";
            this.tpBible.Size = new System.Drawing.Size(695, 382);
            this.tpBible.TabIndex = 3;
            this.tpBible.Text = "Bible";
            // 
            // PicGlobe
            // 
            this.PicGlobe.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PicGlobe.Image = ((System.Drawing.Image)(resources.GetObject("PicGlobe.Image")));
            this.PicGlobe.Location = new System.Drawing.Point(655, 5);
            this.PicGlobe.Name = "PicGlobe";
            this.PicGlobe.Size = new System.Drawing.Size(24, 24);
            this.PicGlobe.TabIndex = 8;
            this.PicGlobe.TabStop = false;
            this.PicGlobe.Visible = false;
            // 
            // cbBibleBooks
            // 
            this.cbBibleBooks.Items.AddRange(new object[] {
                                                              "-------------------",
                                                              "Genesis",
                                                              "Exodus",
                                                              "Leviticus",
                                                              "Numbers",
                                                              "Deuteronomy",
                                                              "Joshua",
                                                              "Judges",
                                                              "Ruth",
                                                              "I Samuel",
                                                              "II Samuel",
                                                              "I Kings",
                                                              "II Kings",
                                                              "I Chronicles",
                                                              "II Chronicles",
                                                              "Ezra",
                                                              "Nehemiah",
                                                              "Esther",
                                                              "Job",
                                                              "Psalms",
                                                              "Proverbs",
                                                              "Ecclesiates",
                                                              "Solomon",
                                                              "Isaiah",
                                                              "Jeremiah",
                                                              "Lamentations",
                                                              "Ezekiel",
                                                              "Daniel",
                                                              "Hosea",
                                                              "Joel",
                                                              "Amos",
                                                              "Obadiah",
                                                              "Jonah",
                                                              "Micah",
                                                              "Nahum",
                                                              "Habakkuk",
                                                              "Zephaniah",
                                                              "Haggai",
                                                              "Zechariah",
                                                              "Malachi",
                                                              "------------------",
                                                              "Matthew",
                                                              "Mark",
                                                              "Luke",
                                                              "John",
                                                              "Acts",
                                                              "Romans",
                                                              "I Corinthians",
                                                              "II Corinthians",
                                                              "Galatians",
                                                              "Ephesians",
                                                              "Philippians",
                                                              "Colossians",
                                                              "I Thessalonians",
                                                              "II Thessalonians",
                                                              "I Timothy",
                                                              "II Timothy",
                                                              "Titus",
                                                              "Philemon",
                                                              "Hebrews",
                                                              "James",
                                                              "I Peter",
                                                              "II Peter",
                                                              "I John",
                                                              "II John",
                                                              "III John",
                                                              "Jude",
                                                              "Revelation"});
            this.cbBibleBooks.Location = new System.Drawing.Point(5, 6);
            this.cbBibleBooks.Name = "cbBibleBooks";
            this.cbBibleBooks.Size = new System.Drawing.Size(104, 21);
            this.cbBibleBooks.TabIndex = 7;
            this.cbBibleBooks.Text = "Book";
            this.cbBibleBooks.SelectedIndexChanged += new System.EventHandler(this.cbBibleBooks_SelectedIndexChanged);
            // 
            // wbControl
            // 
            this.wbControl.AllowDrop = true;
            this.wbControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.wbControl.ContainingControl = this;
            this.wbControl.Enabled = false;
            this.wbControl.Location = new System.Drawing.Point(5, 32);
            this.wbControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("wbControl.OcxState")));
            this.wbControl.Size = new System.Drawing.Size(680, 337);
            this.wbControl.TabIndex = 0;
            this.wbControl.DocumentComplete += new AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEventHandler(this.WB_DocumentComplete);
            this.wbControl.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.WB_BeforeNavigate2);
            // 
            // tpScripture
            // 
            this.tpScripture.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.txtScriptureNote});
            this.tpScripture.Location = new System.Drawing.Point(4, 22);
            this.tpScripture.Name = "tpScripture";
            this.tpScripture.Size = new System.Drawing.Size(695, 413);
            this.tpScripture.TabIndex = 0;
            this.tpScripture.Text = "Scripture";
            // 
            // txtScriptureNote
            // 
            this.txtScriptureNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.txtScriptureNote.Enabled = false;
            this.txtScriptureNote.Location = new System.Drawing.Point(8, 8);
            this.txtScriptureNote.Multiline = true;
            this.txtScriptureNote.Name = "txtScriptureNote";
            this.txtScriptureNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtScriptureNote.Size = new System.Drawing.Size(679, 392);
            this.txtScriptureNote.TabIndex = 5;
            this.txtScriptureNote.Text = "";
            // 
            // tpJournal
            // 
            this.tpJournal.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.txtSpiritualNote});
            this.tpJournal.Location = new System.Drawing.Point(4, 22);
            this.tpJournal.Name = "tpJournal";
            this.tpJournal.Size = new System.Drawing.Size(695, 413);
            this.tpJournal.TabIndex = 1;
            this.tpJournal.Text = "Journal";
            // 
            // txtSpiritualNote
            // 
            this.txtSpiritualNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.txtSpiritualNote.Enabled = false;
            this.txtSpiritualNote.Location = new System.Drawing.Point(8, 8);
            this.txtSpiritualNote.Multiline = true;
            this.txtSpiritualNote.Name = "txtSpiritualNote";
            this.txtSpiritualNote.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpiritualNote.Size = new System.Drawing.Size(679, 392);
            this.txtSpiritualNote.TabIndex = 4;
            this.txtSpiritualNote.Text = "";
            // 
            // tpKeywords
            // 
            this.tpKeywords.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.txtKeywords});
            this.tpKeywords.Location = new System.Drawing.Point(4, 22);
            this.tpKeywords.Name = "tpKeywords";
            this.tpKeywords.Size = new System.Drawing.Size(695, 413);
            this.tpKeywords.TabIndex = 2;
            this.tpKeywords.Text = "Keywords";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right));
            this.txtKeywords.Enabled = false;
            this.txtKeywords.Location = new System.Drawing.Point(8, 8);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(679, 392);
            this.txtKeywords.TabIndex = 0;
            this.txtKeywords.Text = "";
            // 
            // dpDatePicker
            // 
            this.dpDatePicker.Location = new System.Drawing.Point(192, 5);
            this.dpDatePicker.Name = "dpDatePicker";
            this.dpDatePicker.Size = new System.Drawing.Size(192, 20);
            this.dpDatePicker.TabIndex = 11;
            // 
            // btnWeb
            // 
            this.btnWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWeb.ForeColor = System.Drawing.SystemColors.Control;
            this.btnWeb.ImageIndex = 7;
            this.btnWeb.ImageList = this.imageList1;
            this.btnWeb.Location = new System.Drawing.Point(664, 3);
            this.btnWeb.Name = "btnWeb";
            this.btnWeb.Size = new System.Drawing.Size(24, 23);
            this.btnWeb.TabIndex = 12;
            this.ttWebButton.SetToolTip(this.btnWeb, "Open Web Reference");
            this.btnWeb.Visible = false;
            this.btnWeb.Click += new System.EventHandler(this.btnWeb_Click);
            // 
            // printDocument
            // 
            this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            // 
            // statusBar
            // 
            this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.statusBar.Dock = System.Windows.Forms.DockStyle.None;
            // Mono draws the panel text in ForeColor, which would otherwise be the form's Control color.
            this.statusBar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.statusBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.statusBar.Location = new System.Drawing.Point(0, 432);
            this.statusBar.Name = "statusBar";
            this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                         this.statusBarPanel});
            this.statusBar.ShowPanels = true;
            this.statusBar.Size = new System.Drawing.Size(692, 24);
            this.statusBar.SizingGrip = false;
            this.statusBar.TabIndex = 13;
            // 
            // statusBarPanel
            // 
            this.statusBarPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.statusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanel.Width = 692;
            // 
            // dlgPageSetup
            // 
            this.dlgPageSetup.Document = this.printDocument;
            // 
            // dlgPrint
            // 
            this.dlgPrint.AllowSelection = true;
            this.dlgPrint.AllowSomePages = true;
            this.dlgPrint.Document = this.printDocument;
            // 
            // dlgPrintPreview
            // 
            this.dlgPrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.dlgPrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.dlgPrintPreview.ClientSize = new System.Drawing.Size(600, 300);
            this.dlgPrintPreview.Document = this.printDocument;
            this.dlgPrintPreview.Enabled = true;
            this.dlgPrintPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("dlgPrintPreview.Icon")));
            this.dlgPrintPreview.Location = new System.Drawing.Point(66, 87);
            this.dlgPrintPreview.MinimumSize = new System.Drawing.Size(375, 250);
            this.dlgPrintPreview.Name = "dlgPrintPreview";
            this.dlgPrintPreview.TransparencyKey = System.Drawing.Color.Empty;
            this.dlgPrintPreview.Visible = false;
            this.dlgPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // ttTestament
            // 
            this.ttTestament.Active = false;
            // 
            // mnuRegistration
            // 
            this.mnuRegistration.Index = 3;
            this.mnuRegistration.Text = "&Register";
            this.mnuRegistration.Click += new System.EventHandler(this.mnuRegistration_Click);
            // 
            // mnuPurchase
            // 
            this.mnuPurchase.Index = 2;
            this.mnuPurchase.Text = "Purchase";
            this.mnuPurchase.Visible = false;
            this.mnuPurchase.Click += new System.EventHandler(this.mnuPurchase_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 4;
            this.menuItem2.Text = "-";
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(692, 457);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.statusBar,
                                                                          this.btnWeb,
                                                                          this.dpDatePicker,
                                                                          this.tabControl1,
                                                                          this.txtVerse,
                                                                          this.cbBook,
                                                                          this.cbTestament,
                                                                          this.tbToolBar});
            this.ForeColor = System.Drawing.SystemColors.Control;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "The Spiritual Journal :: Desktop Edition";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_OnClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpSearch.ResumeLayout(false);
            this.tpBible.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wbControl)).EndInit();
            this.tpScripture.ResumeLayout(false);
            this.tpJournal.ResumeLayout(false);
            this.tpKeywords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Windows Forms and the ActiveX browser control both need a single-threaded COM apartment
        /// on the UI thread.
        /// </summary>
        [STAThread]
        static void Main() {
            // The constructor does all loading before Run starts the message loop. Closing this
            // form ends the application.
            Application.Run(new frmMain());
        }

        private void frmMain_Load(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// The components container owns the image lists and tooltips created with it, so disposing
        /// it releases them along with the form.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Clears the box every time it gains focus. That removes the "Verse" prompt text, but also
        /// any verse already typed or loaded.
        /// </summary>
        private void txtVerse_GotFocus(object sender, System.EventArgs e) {
            txtVerse.Text = "";
        }

        /// <summary>
        /// Index 2 is "NA", the journal-only choice, where the verse box is hidden. For OT or NT
        /// the focus moves on to the verse box.
        /// </summary>
        private void cbBook_SelectedIndexChanged(object sender, System.EventArgs e) {
            if (cbTestament.SelectedIndex != 2) {
                this.txtVerse.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the book list for the chosen testament. Index 0 loads the Old Testament names
        /// and index 1 the New Testament names. Any other index, including -1, takes the journal
        /// branch. The book names must match SelectBook's cases exactly, because the browser pages
        /// are looked up by them. Choosing a testament is also what enables the three note boxes
        /// and turns on toolbar Save.
        /// </summary>
        private void cbTestament_SelectedIndexChanged(object sender, System.EventArgs e) {

            this.cbBook.Items.Clear();

            if (cbTestament.SelectedIndex == 0) {
                this.cbBook.Items.Add("Genesis");
                this.cbBook.Items.Add("Exodus");
                this.cbBook.Items.Add("Leviticus");
                this.cbBook.Items.Add("Numbers");
                this.cbBook.Items.Add("Deuteronomy");
                this.cbBook.Items.Add("Joshua");
                this.cbBook.Items.Add("Judges");
                this.cbBook.Items.Add("Ruth");
                this.cbBook.Items.Add("I Samuel");
                this.cbBook.Items.Add("II Samuel");
                this.cbBook.Items.Add("I Kings");
                this.cbBook.Items.Add("II Kings");
                this.cbBook.Items.Add("I Chronicles");
                this.cbBook.Items.Add("II Chronicles");
                this.cbBook.Items.Add("Ezra");
                this.cbBook.Items.Add("Nehemiah");
                this.cbBook.Items.Add("Esther");
                this.cbBook.Items.Add("Job");
                this.cbBook.Items.Add("Psalms");
                this.cbBook.Items.Add("Proverbs");
                this.cbBook.Items.Add("Ecclesiates");
                this.cbBook.Items.Add("Solomon");
                this.cbBook.Items.Add("Isaiah");
                this.cbBook.Items.Add("Jeremiah");
                this.cbBook.Items.Add("Lamentations");
                this.cbBook.Items.Add("Ezekiel");
                this.cbBook.Items.Add("Daniel");
                this.cbBook.Items.Add("Hosea");
                this.cbBook.Items.Add("Joel");
                this.cbBook.Items.Add("Amos");
                this.cbBook.Items.Add("Obadiah");
                this.cbBook.Items.Add("Jonah");
                this.cbBook.Items.Add("Micah");
                this.cbBook.Items.Add("Nahum");
                this.cbBook.Items.Add("Habakkuk");
                this.cbBook.Items.Add("Zephaniah");
                this.cbBook.Items.Add("Haggai");
                this.cbBook.Items.Add("Zechariah");
                this.cbBook.Items.Add("Malachi");

                this.txtVerse.Visible = true;
                this.btnWeb.Visible = true;

                // After InitializeEntryForm the tabs are Search 0, Scripture 1, Journal 2,
                // Keywords 3 and Bible 4, so this shows the Scripture page.
                this.tabControl1.SelectedIndex = 1;

            } else if (cbTestament.SelectedIndex == 1) {
                this.cbBook.Items.Add("Matthew");
                this.cbBook.Items.Add("Mark");
                this.cbBook.Items.Add("Luke");
                this.cbBook.Items.Add("John");
                this.cbBook.Items.Add("Acts");
                this.cbBook.Items.Add("Romans");
                this.cbBook.Items.Add("I Corinthians");
                this.cbBook.Items.Add("II Corinthians");
                this.cbBook.Items.Add("Galatians");
                this.cbBook.Items.Add("Ephesians");
                this.cbBook.Items.Add("Philippians");
                this.cbBook.Items.Add("Colossians");
                this.cbBook.Items.Add("I Thessalonians");
                this.cbBook.Items.Add("II Thessalonians");
                this.cbBook.Items.Add("I Timothy");
                this.cbBook.Items.Add("II Timothy");
                this.cbBook.Items.Add("Titus");
                this.cbBook.Items.Add("Philemon");
                this.cbBook.Items.Add("Hebrews");
                this.cbBook.Items.Add("James");
                this.cbBook.Items.Add("I Peter");
                this.cbBook.Items.Add("II Peter");
                this.cbBook.Items.Add("I John");
                this.cbBook.Items.Add("II John");
                this.cbBook.Items.Add("III John");
                this.cbBook.Items.Add("Jude");
                this.cbBook.Items.Add("Revelation");

                this.txtVerse.Visible = true;
                this.btnWeb.Visible = true;

                this.tabControl1.SelectedIndex = 1;

            } else {
                this.cbBook.Items.Add("Journal");
                // Index 2 is the Journal page in the entry layout.
                this.tabControl1.SelectedIndex = 2;

                this.txtVerse.Visible = false;
                this.btnWeb.Visible = false;

                this.txtSpiritualNote.Focus();
            }

            // The toolbar Save handler saves only when this image index is 1, so this line is what
            // arms toolbar Save. CloseEntryForm sets it back to 8.
            this.tbSave.ImageIndex = 1;
            this.txtScriptureNote.Enabled = true;
            this.txtSpiritualNote.Enabled = true;
            this.txtKeywords.Enabled = true;

            // Selecting the first book raises cbBook_SelectedIndexChanged, which moves the focus
            // to the verse box for OT or NT.
            this.cbBook.SelectedIndex = 0;
        }


        /// <summary>
        /// Inserts the form as a new row, then reads the new EntryID into m_entryID so that the
        /// next Save updates this row instead of adding another. With no testament selected, the
        /// row is stored as "NA" and "Journal". The book combo is read only when a testament is
        /// chosen. Pass false to skip the status-bar message, as the closing prompt does.
        /// </summary>
        private void AddEntry(Boolean bConfirm) {
            if (ValidForm())
            {

                using (OleDbConnection oCn = new OleDbConnection(connStr)) {

                    oCn.Open();

                    DateTime entryDate = this.dpDatePicker.Value;

                    string sTestament = "NA";
                    string sBook = "Journal";

                    string sScripture = txtScriptureNote.Text;
                    string sSpiritual = txtSpiritualNote.Text;
                    string sKeywords = txtKeywords.Text;
                    string sVerse = txtVerse.Text;

                    if (cbTestament.SelectedIndex != -1) {

                        sTestament = cbTestament.SelectedItem.ToString();
                        if (cbBook.SelectedIndex != -1) {
                            sBook = cbBook.SelectedItem.ToString();
                        }
                    }

                    // OleDb binds ? placeholders by position, not by name, so the seven parameters
                    // below must be added in the same order as the column list.
                    string sSQL = "INSERT INTO Entries(EntryDate, Testament, Book, Verse, ScriptureNote, SpiritualNote, Keywords) VALUES (?, ?, ?, ?, ?, ?, ?)";

                    OleDbCommand oCmd = new OleDbCommand(sSQL, oCn);

                    oCmd.CommandType = CommandType.Text;

                    oCmd.Parameters.Add(new OleDbParameter("EntryDate", OleDbType.Date)).Value = entryDate;
                    oCmd.Parameters.Add(new OleDbParameter("Testament", OleDbType.VarChar)).Value = sTestament;
                    oCmd.Parameters.Add(new OleDbParameter("Book", OleDbType.VarChar)).Value = sBook;
                    oCmd.Parameters.Add(new OleDbParameter("Verse", OleDbType.VarChar)).Value = sVerse;
                    oCmd.Parameters.Add(new OleDbParameter("ScriptureNote", OleDbType.VarChar)).Value = sScripture;
                    oCmd.Parameters.Add(new OleDbParameter("SpiritualNote", OleDbType.VarChar)).Value = sSpiritual;
                    oCmd.Parameters.Add(new OleDbParameter("Keywords", OleDbType.VarChar)).Value = sKeywords;

                    // Jet returns @@IDENTITY for the last insert on this connection, so this query
                    // must run on the same open connection right after the insert.
                    string sqlLink = "SELECT @@IDENTITY from Entries";

                    OleDbCommand identityCmd = new OleDbCommand(sqlLink, oCn);

                    identityCmd.CommandType = CommandType.Text;

                    try {
                        oCmd.ExecuteNonQuery();

                        // The scalar is turned into a string and parsed in base 10 before being
                        // stored as the open entry's ID.
                        m_entryID = Convert.ToInt32(identityCmd.ExecuteScalar().ToString(), 10);
                    }
                    catch (OleDbException e) {
                        for (int i=0; i < e.Errors.Count; i++) {
                            MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                        }
                        // On a database error the method returns before the list is refreshed, and
                        // m_entryID keeps its old value.
                        return;
                    }
                    finally {
                        if (null != oCmd)
                        {
                            oCmd.Dispose();
                        }

                        if (null != identityCmd)
                        {
                            identityCmd.Dispose();
                        }
                    }
                }

                if (bConfirm) {
                    ConfirmAction("add");
                }

                // Print becomes available once the entry exists in the database.
                this.mnuPrint.Enabled = true;
                this.mnuPageSetup.Enabled = true;
                this.mnuPrintPreview.Enabled = true;

                // Refills the cache from the database and repaints every row, so the new entry
                // appears even if a search was showing.
                this.ReloadEntries("*");
                this.ShowDeleteOption();
            }
        }

        /// <summary>
        /// Writes the form's values over the row whose EntryID is m_entryID. Testament and book
        /// come from the combos' Text rather than SelectedItem, so whatever text the combo shows is
        /// stored. Pass false to skip the status message.
        /// </summary>
        private void UpdateEntry(Boolean bConfirm) {
            if (ValidForm())
            {

                using (OleDbConnection oCn = new OleDbConnection(connStr)) {

                    oCn.Open();

                    string sqlUpdate = "UPDATE Entries SET EntryDate = ?, Testament = ?, Book = ?, Verse = ?, ScriptureNote = ?, SpiritualNote = ?, Keywords = ? WHERE EntryID = ? ";

                    try {
                        OleDbCommand updateCmd;

                        // Create UPDATE Query

                        updateCmd = oCn.CreateCommand();
                        updateCmd.CommandText = sqlUpdate;

                        // Parameters
                        updateCmd.Parameters.Add(new OleDbParameter("EntryDate", OleDbType.Date));
                        updateCmd.Parameters.Add(new OleDbParameter("Testament", OleDbType.VarChar));
                        updateCmd.Parameters.Add(new OleDbParameter("Book", OleDbType.VarChar));
                        updateCmd.Parameters.Add(new OleDbParameter("Verse", OleDbType.VarChar));
                        updateCmd.Parameters.Add(new OleDbParameter("ScriptureNote", OleDbType.VarChar));
                        updateCmd.Parameters.Add(new OleDbParameter("SpiritualNote", OleDbType.VarChar));
                        updateCmd.Parameters.Add(new OleDbParameter("Keywords", OleDbType.VarChar));
                        // Added last to match the ? in the WHERE clause, which is the last
                        // placeholder in the statement.
                        updateCmd.Parameters.Add(new OleDbParameter("EntryID", OleDbType.SmallInt));

                        updateCmd.Parameters["EntryDate"].Value = dpDatePicker.Value;
                        updateCmd.Parameters["Testament"].Value = cbTestament.Text;
                        updateCmd.Parameters["Book"].Value = cbBook.Text;
                        updateCmd.Parameters["Verse"].Value = txtVerse.Text;
                        updateCmd.Parameters["ScriptureNote"].Value = txtScriptureNote.Text;
                        updateCmd.Parameters["SpiritualNote"].Value = txtSpiritualNote.Text;
                        updateCmd.Parameters["Keywords"].Value = txtKeywords.Text;
                        updateCmd.Parameters["EntryID"].Value = m_entryID;

                        updateCmd.ExecuteNonQuery();
                    }
                    catch (OleDbException e) {
                        for (int i=0; i < e.Errors.Count; i++) {
                            MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                        }
                        return;
                    }
                }

                if (bConfirm) {

                    ConfirmAction("update");
                }

                this.ReloadEntries("*");
                this.ShowDeleteOption();
            }
        }


        /// <summary>
        /// The registration check comes before anything else. The user must then answer Yes before
        /// the row is deleted. After a successful delete the list is refreshed and the entry pages
        /// are removed from the tab control.
        /// </summary>
        private void DeleteEntry() {

            if (this.IsRegistered())
            {
                string message = "Are you sure?";

                DialogResult result = MessageBox.Show(message, "Confirm Delete", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                if (result == DialogResult.Yes) {
                    using (OleDbConnection oCn = new OleDbConnection(connStr)) {

                        // Open the connection
                        oCn.Open();

                        string strDelete = "DELETE FROM Entries WHERE EntryID = ? ";

                        try {
                            OleDbCommand deleteCmd;

                            // Create DELETE Query

                            deleteCmd = oCn.CreateCommand();
                            deleteCmd.CommandText = strDelete;

                            // Parameters
                            deleteCmd.Parameters.Add(new OleDbParameter("EntryID", OleDbType.SmallInt));

                            // Deletes only the entry currently open on the form.
                            deleteCmd.Parameters["EntryID"].Value = m_entryID;

                            deleteCmd.ExecuteNonQuery();
                            // The ID is cleared once the row is gone. A failed delete keeps the
                            // form open on that row.
                            m_entryID = 0;
                        }
                        catch (OleDbException e) {

                            for (int i=0; i < e.Errors.Count; i++) {
                                MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                            }
                            return;
                        }
                    }
                    // Runs only after the using block has closed the connection. The status text
                    // is set before CloseEntryForm, which does not touch the status bar, so the
                    // message stays visible.
                    this.CloseEntry();
                    this.ConfirmAction("delete");
                    this.CloseEntryForm();
                    this.ReloadEntries("*");
                }
            }
            else
            {
                this.ShowTrialVersionPrompt();
            }
        }

        private void CloseEntry() {
        }

        /// <summary>
        /// Returns false for the first box over its limit, after showing a warning: 255 characters
        /// for the verse, 65535 for each note box. Example: a 256-character verse is rejected and
        /// nothing is written to the database.
        /// </summary>
        private Boolean ValidForm()
        {
            if (this.txtVerse.TextLength > 255)
            {
                string message = "The verse entry was to long. Please use 255 characters or less.";

                MessageBox.Show(message, "Invalid Entry", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return false;

            }

            if (this.txtScriptureNote.TextLength > 65535)
            {
                string message = "The scripture note entry was to long. Please use 65535 characters or less.";

                MessageBox.Show(message, "Invalid Entry", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return false;

            }

            if (this.txtSpiritualNote.TextLength > 65535)
            {
                string message = "The journal entry was to long. Please use 65535 characters or less.";

                MessageBox.Show(message, "Invalid Entry", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return false;

            }

            if (this.txtKeywords.TextLength > 65535)
            {
                string message = "The keywords entry was to long. Please use 65535 characters or less.";

                MessageBox.Show(message, "Invalid Entry", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return false;

            }

            return true;

        }



        /// <summary>
        /// Returns true when a row with the fixed registration key exists and its second column is
        /// not null. Otherwise it looks for the 'trial' row. With no trial date it inserts a trial
        /// row, opens the registration dialog and returns true. With a date it returns true for up
        /// to 30 days after that date and false after. Database errors are shown in message boxes
        /// and lead to false. Every call opens the database, so each toolbar click costs a query.
        /// </summary>
        private Boolean IsRegistered() {

            using (OleDbConnection oCn = new OleDbConnection(connStr))
            {

                // Open the connection
                oCn.Open();

                string strSelect = "SELECT * FROM RegCode WHERE RegKey = 'REGISTRATION_KEY_PLACEHOLDER'";

                // Create a DataAdapter & DataSet
                OleDbDataAdapter adapt = new OleDbDataAdapter();

                // Create SELECT Query
                adapt.SelectCommand = new OleDbCommand(strSelect, oCn);


                try {
                    // Fill the dataset with records from the database
                    DataSet ds = new DataSet();

                    adapt.Fill(ds);

                    // Column 1 of the registration row must be non-null for the key to count. A
                    // matching row with a null column 1 skips the trial branch and ends at the
                    // final return false.
                    if (ds.Tables[0].Rows.Count > 0) {
                        if (ds.Tables[0].Rows[0][1] != System.DBNull.Value) {
                            this.m_Registered = true;

                            return true;
                        }
                    }
                    else
                    {
                        // Get Trial Key
                        string strSelectTrial = "SELECT * FROM RegCode WHERE RegKey = 'trial'";

                        // Create a DataAdapter & DataSet
                        OleDbDataAdapter trialAdapt = new OleDbDataAdapter();

                        // Create SELECT Query
                        trialAdapt.SelectCommand = new OleDbCommand(strSelectTrial, oCn);

                        try {
                            // Fill the dataset with records from the database
                            DataSet dsTrial = new DataSet();

                            trialAdapt.Fill(dsTrial);

                            string date = "";

                            if (dsTrial.Tables[0].Rows.Count > 0)
                            {
                                if (dsTrial.Tables[0].Rows[0][1] != System.DBNull.Value)
                                {
                                    // The trial start date is taken from column 2, and only when
                                    // column 1 is not null.
                                    date = dsTrial.Tables[0].Rows[0][2].ToString();
                                }
                            }

                            if (date == "")
                            {
                                // Only RegKey is set here, so the trial row gets its date from
                                // whatever the table provides.
                                string sSQL = "INSERT INTO RegCode(RegKey) VALUES ('trial')";

                                OleDbCommand oCmd = new OleDbCommand(sSQL, oCn);

                                oCmd.CommandType = CommandType.Text;

                                try {
                                    oCmd.ExecuteNonQuery();

                                }
                                catch (OleDbException e) {
                                    for (int i=0; i < e.Errors.Count; i++) {
                                        MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                                    }
                                }
                                finally {
                                    if (null != oCmd)
                                    {
                                        oCmd.Dispose();
                                    }
                                }

                                // A new trial shows the registration dialog once and then allows
                                // use.
                                this.ShowTrialStartPrompt();

                                return true;

                            }    
                            else
                            {
                                // Both values are turned into day counts from their ticks, so the
                                // difference includes fractions of a day. Example: a trial started
                                // 30.5 days ago gives a difference of 30.5, which is over 30, so
                                // the method returns false; at exactly 30.0 days it still returns
                                // true.
                                TimeSpan ts1 = new TimeSpan(Convert.ToDateTime(date).Ticks);

                                TimeSpan ts2 = new TimeSpan(DateTime.Now.Ticks);

                                double diff = ts2.TotalDays - ts1.TotalDays;

                                if (diff > 30) {
                                    return false;
                                }
                                else {
                                    return true;
                                }
                            }

                        }
                        catch (OleDbException e) {

                            for (int i=0; i < e.Errors.Count; i++) {
                                MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                            }
                        }

                    }
                }
                catch (OleDbException e) {
                    for (int i=0; i < e.Errors.Count; i++) {
                        MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                    }
                }

            }

            return false;
        }

        private void GetRegistration() {
        }

        /// <summary>
        /// Only shows a message; it changes no state, and the caller simply does not carry out the
        /// action.
        /// </summary>
        private void ShowTrialVersionPrompt()
        {
            string message = "The 30 day trial period for this application has expired. \n\n";

            message += "Please purchase and register this product online at \n";
            message += "http://www.oblador.example \n\n";
            message += "Thank you \n\n";
            message += " - OblaDor Team \n";

            MessageBox.Show(message, "Registration Required", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Modal: the caller, including the constructor through IsRegistered, waits until the
        /// dialog is closed.
        /// </summary>
        private void ShowTrialStartPrompt()
        {
            Form regForm = new frmRegistration();

            regForm.ShowDialog();
        }

        private void mnuNew_Click(object sender, System.EventArgs e) {
            this.InitializeEntryForm("add");
        }

        /// <summary>
        /// Chooses insert or update from m_entryID. Unlike toolbar Save, this path does not check
        /// the Save icon or call IsRegistered.
        /// </summary>
        private void mnuSave_Click(object sender, System.EventArgs e) {

            if (this.m_entryID == 0) {
                this.AddEntry(true);
            } else {
                this.UpdateEntry(true);
            }
        }

        /// <summary>
        /// Builds the print text. In Selection mode only boxes with selected text contribute, and
        /// the header is omitted. In full mode the BOOK line is left out when no book is selected, as
        /// for Journal.
        /// </summary>
        private string FullText() {
            string outstring;

            // Selection is available because AllowSelection is set on the print dialog. Preview
            // also reads this setting, so it follows the range chosen the last time the print
            // dialog was used.
            if (dlgPrint.PrinterSettings.PrintRange == PrintRange.Selection) 
            {
                outstring = "";
                if (this.txtScriptureNote.SelectedText != "") 
                {
                    outstring += "\n\nSCRIPTURE NOTES: \n\n" + this.txtScriptureNote.SelectedText;
                }
                if (this.txtSpiritualNote.SelectedText != "") 
                {
                    outstring += "\n\nSPIRITUAL NOTES: \n\n" + this.txtSpiritualNote.SelectedText;
                }
                if (this.txtKeywords.SelectedText != "") 
                {
                    outstring += "\n\nKEYWORDS: \n\n" + this.txtKeywords.SelectedText;
                }
            } 
            else 
            {
                // Example in full mode with Romans and verse 8:28: "DATE: <picker text>", a blank
                // line, "BOOK: Romans 8:28", then a titled block for each non-empty note box.
                outstring = "DATE: " + this.dpDatePicker.Text + "\n\n";
                if (this.cbBook.SelectedIndex != -1 && this.cbBook.SelectedItem.ToString() != "Journal")
                {
                    outstring += "BOOK: " + this.cbBook.SelectedItem.ToString();

                    if (this.txtVerse.Text != "") 
                    {
                        outstring += " " + this.txtVerse.Text;
                    }
                }
                if (this.txtScriptureNote.Text != "") 
                {
                    outstring += "\n\nSCRIPTURE NOTES: \n\n" + this.txtScriptureNote.Text;
                }
                if (this.txtSpiritualNote.Text != "") 
                {
                    outstring += "\n\nSPIRITUAL NOTES: \n\n" + this.txtSpiritualNote.Text;
                }
                if (this.txtKeywords.Text != "") 
                {
                    outstring += "\n\nKEYWORDS: \n\n" + this.txtKeywords.Text;
                }
            }
            return outstring;
        }

        /// <summary>
        /// Builds the text only after the user confirms the print dialog. Any exception from
        /// building or printing is shown in a message box and not rethrown.
        /// </summary>
        private void mnuPrint_Click(object sender, System.EventArgs e) {

            if (dlgPrint.ShowDialog() == DialogResult.OK) 
            {
                byte[] byteArray;

                try 
                {
                    byteArray = StringToByte(FullText());

                    // The reader is stored in the field before Print, because OnPrintPage reads
                    // its lines from there. Print raises PrintPage once per page until
                    // HasMorePages is false, and only then does the finally block close the
                    // reader.
                    MemoryStream stream = new MemoryStream(byteArray);
                    m_PrintReader = new System.IO.StreamReader(stream);
                    try 
                    {
                        printDocument.DocumentName = "Spiritual Journal Entry";
                        printDocument.Print();
                    } 
                    finally 
                    {
                        m_PrintReader.Close();
                    }
                } 
                catch (Exception error) 
                {
                    MessageBox.Show(error.Message);
                }
            }
        }

        /// <summary>
        /// Encodes as UTF-8, which the StreamReader decodes, so every character prints as typed.
        /// </summary>
        private Byte[] StringToByte(String str) 
        {
            return Encoding.UTF8.GetBytes(str);
        }

        /// <summary>
        /// Close raises Closing, so the modified-entry prompt in frmMain_OnClosing still runs.
        /// </summary>
        private void mnuExit_Click(object sender, System.EventArgs e) {
            this.Close();
        }

        private void mnuUndo_Click(object sender, System.EventArgs e) {
            this.UndoEntry();
        }

        private void mnuCut_Click(object sender, System.EventArgs e) {
            this.CutEntry();
        }

        private void mnuCopy_Click(object sender, System.EventArgs e) {
            this.CopyEntry();
        }

        private void mnuPaste_Click(object sender, System.EventArgs e) {
            this.PasteEntry();
        }

        /// <summary>
        /// Acts only on whichever of the three note boxes has the focus. The verse and search boxes
        /// are not covered.
        /// </summary>
        private void UndoEntry()
        {
            if (this.txtScriptureNote.Focused == true)
            {
                this.txtScriptureNote.Undo();
            }
            else if (this.txtSpiritualNote.Focused == true)
            {
                this.txtSpiritualNote.Undo();
            }
            else if (this.txtKeywords.Focused == true) 
            {
                this.txtKeywords.Undo();
            }
        }

        /// <summary>
        /// Same focus rule as UndoEntry: only the focused note box is cut.
        /// </summary>
        private void CutEntry()
        {
            if (this.txtScriptureNote.Focused == true)
            {
                this.txtScriptureNote.Cut();
            }
            else if (this.txtSpiritualNote.Focused == true)
            {
                this.txtSpiritualNote.Cut();
            }
            else if (this.txtKeywords.Focused == true) 
            {
                this.txtKeywords.Cut();
            }
        }

        /// <summary>
        /// Copies from the focused note box only.
        /// </summary>
        private void CopyEntry()
        {
            if (this.txtScriptureNote.Focused == true)
            {
                this.txtScriptureNote.Copy();
            }
            else if (this.txtSpiritualNote.Focused == true)
            {
                this.txtSpiritualNote.Copy();
            }
            else if (this.txtKeywords.Focused == true) 
            {
                this.txtKeywords.Copy();
            }
        }

        /// <summary>
        /// Pastes into the focused note box only; nothing happens if another control has the focus.
        /// </summary>
        private void PasteEntry()
        {
            if (this.txtScriptureNote.Focused == true) 
            {
                this.txtScriptureNote.Paste();
            }
            else if (this.txtSpiritualNote.Focused == true)
            {
                this.txtSpiritualNote.Paste();
            }
            else if (this.txtKeywords.Focused == true)
            {
                this.txtKeywords.Paste();
            }
        }

        /// <summary>
        /// Navigates the embedded browser only after HasConnection succeeds. The form is then
        /// maximized and the Bible tab shown, because the page appears inside that tab's browser.
        /// </summary>
        private void mnuSupport_Click(object sender, System.EventArgs e) {

            string url = "http://www.oblador.example/support.aspx?ad=sjde";

            object o = null;

            if (HasConnection()) {
                this.wbControl.Navigate(url, ref o, ref o, ref o, ref o);

                this.WindowState = FormWindowState.Maximized;

                this.tabControl1.SelectedTab = this.tpBible;
            }

            else
            {
                string message = "An Internet connection is not established at this time. Please try the link again when a connection is available.";

                MessageBox.Show(message, "Resource Notice:", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Modal; the main form waits until the About form closes.
        /// </summary>
        private void mnuAbout_Click(object sender, System.EventArgs e) {
            Form aboutForm = new about();
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Each button runs only if IsRegistered returns true. Delete acts only when a saved entry
        /// is open. Save acts only after the Save icon has been switched to index 1 by choosing a
        /// testament, and it then inserts or updates by m_entryID, like File &gt; Save. Close
        /// offers to save changes before the entry pages are removed.
        /// </summary>
        private void tbToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e) {
            if (this.IsRegistered()) {
                if (e.Button == tbNew) {
                    this.InitializeEntryForm("add");
                } else if (e.Button == tbClose) {
                    this.ConfirmUpdateBeforeClose();
                    this.CloseEntryForm();
                } else if (e.Button == tbCut) {
                    this.CutEntry();
                } else if (e.Button == tbCopy) {
                    this.CopyEntry();
                } else if (e.Button == tbPaste) {
                    this.PasteEntry();
                } else if (e.Button == tbDelete) {
                    if (this.m_entryID != 0) {
                        this.DeleteEntry();
                    }
                } else if (e.Button == tbSave) {
                    if (this.tbSave.ImageIndex == 1) {
                        if (m_entryID == 0) {
                            this.AddEntry(true);
                        } else {
                            this.UpdateEntry(true);
                        }
                    }
                }
            }
            else
            {
                this.ShowTrialVersionPrompt();
            }
        }

        /// <summary>
        /// The trailing spaces keep the text off the edge of the right-aligned panel. Any other
        /// action string leaves the panel text unchanged.
        /// </summary>
        private void ConfirmAction(string strAction) {

            if (strAction == "add") {
                this.statusBarPanel.Text = "Entry added     ";
            } else if (strAction == "update") {
                this.statusBarPanel.Text = "Entry updated     ";
            } else if (strAction == "delete") {
                this.statusBarPanel.Text = "Entry deleted     ";
            }
        }

        /// <summary>
        /// Same sequence as the toolbar Close button: the save prompt first, then the layout reset.
        /// </summary>
        private void mnuClose_Click(object sender, System.EventArgs e) {
            this.ConfirmUpdateBeforeClose();
            this.CloseEntryForm();
        }


        /// <summary>
        /// Prompts only for a saved entry, with m_entryID not 0. Modified is set by user edits and
        /// cleared by ClearEntryForm.
        /// </summary>
        private void ConfirmUpdateBeforeClose() {

            // A new entry that was never saved has m_entryID 0, so it is closed without this
            // prompt.
            if (m_entryID != 0) {
                if (this.txtScriptureNote.Modified || this.txtSpiritualNote.Modified || this.txtKeywords.Modified) {
                    DialogResult result = MessageBox.Show("Do you want to update this entry before closing?", "Entry Modified", MessageBoxButtons.YesNo);

                    switch (result) {
                        case DialogResult.Yes :
                            // The update is written without a status message, because the form is
                            // about to close.
                            this.UpdateEntry(false);
                            break;
                        case DialogResult.No :
                            break;
                        default :
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns to the search-only layout. It removes the three entry pages, hides the entry
        /// controls and menu items, restores the idle Save, Close and Delete icons (8, 16 and 14)
        /// and forgets the open entry. The text boxes keep their contents until the next
        /// ClearEntryForm.
        /// </summary>
        private void CloseEntryForm() {
            // Mono shows no page, or throws, when the selected page is removed, so Search is
            // selected first.
            this.tabControl1.SelectedIndex = 0;
            this.tbSave.ImageIndex = 8;
            this.tbClose.ImageIndex = 16;

            this.tabControl1.Controls.Remove(this.tpScripture);
            this.tabControl1.Controls.Remove(this.tpJournal);
            this.tabControl1.Controls.Remove(this.tpKeywords);

            this.cbTestament.Visible = false;
            this.cbBook.Visible = false;
            this.txtVerse.Visible = false;
            this.btnWeb.Visible = false;
            this.mnuClose.Visible = false;
            this.mnuSep3.Visible = false;
            this.mnuDelete.Visible = false;
            this.mnuSave.Visible = false;
            this.tbDelete.ImageIndex = 14;

            if (m_entryID != 0) {
                m_entryID = 0;
            }
        }

        /// <summary>
        /// Shows Delete in the menu and switches the toolbar to the active Delete icon (13), but
        /// only for a saved entry.
        /// </summary>
        private void ShowDeleteOption() {

            if (this.m_entryID != 0) {
                this.mnuDelete.Visible = true;
                this.tbDelete.ImageIndex = 13;
            }
        }


        /// <summary>
        /// Rebuilds the tabs in a fixed order, giving Search 0, Scripture 1, Journal 2, Keywords 3
        /// and Bible 4; other handlers select pages by these numbers. The note boxes stay disabled
        /// until a testament is chosen. For "update", m_entryID must already be set so that Delete
        /// is offered. For "add", the ID is reset at the end so the next Save inserts.
        /// </summary>
        private void InitializeEntryForm(string sAction) {

            if (this.IsRegistered())
            {
                this.statusBarPanel.Text = "";

                this.txtScriptureNote.Enabled = false;
                this.txtSpiritualNote.Enabled = false;
                this.txtKeywords.Enabled = false;

                // As in CloseEntryForm: Mono fails when the selected page is removed.
                this.tabControl1.SelectedIndex = 0;
                this.tabControl1.Controls.Remove(this.tpScripture);
                this.tabControl1.Controls.Remove(this.tpJournal);
                this.tabControl1.Controls.Remove(this.tpKeywords);
                // The Bible page is removed and added again so that it ends up last, after the
                // three entry pages.
                this.tabControl1.Controls.Remove(this.tpBible);

                this.tabControl1.Controls.Add(this.tpScripture);
                this.tabControl1.Controls.Add(this.tpJournal);
                this.tabControl1.Controls.Add(this.tpKeywords);
                this.tabControl1.Controls.Add(this.tpBible);

                object o = null;
                // The local Bible pages are HTML files in the kjv folder beside the executable.
                // Genesis is loaded as the starting page.
                string appUriPath = BibleAppPath + @"\genesis.html";

                this.wbControl.Navigate(appUriPath, ref o, ref o, ref o, ref o);

                this.cbTestament.Visible = true;
                this.cbBook.Visible = true;
                this.txtVerse.Visible = true;

                // Clearing the selections can raise the testament change handler, which then runs
                // its journal branch. ClearEntryForm below resets the combos again.
                this.cbTestament.SelectedIndex = -1;
                this.cbBook.SelectedIndex = -1;

                this.tabControl1.SelectedIndex = 1;

                // This also clears each box's Modified flag, so a freshly opened form does not
                // trigger the close prompts.
                this.ClearEntryForm();

                this.mnuClose.Visible = true;
                this.mnuSep3.Visible = true;
                this.mnuSave.Visible = true;

                // Index 15 is the active Close icon; CloseEntryForm sets it back to 16.
                this.tbClose.ImageIndex = 15;


                if (this.m_entryID != 0) {
                    this.mnuDelete.Visible = true;
                    this.tbDelete.ImageIndex = 13;
                }

                this.cbTestament.Focus();

                // Runs after the delete option check above, so the ID is cleared last.
                if (sAction == "add" && this.m_entryID != 0) {
                    this.m_entryID = 0;
                }
            }
            else
            {
                this.ShowTrialVersionPrompt();
            }
        }

        /// <summary>
        /// The date picker is not reset, so a new entry starts with the last date shown.
        /// </summary>
        private void ClearEntryForm()
        {
            this.cbTestament.SelectedIndex = -1;
            this.cbBook.SelectedIndex = -1;
            this.txtVerse.Text = "";
            this.txtScriptureNote.Text = "";
            this.txtSpiritualNote.Text = "";
            this.txtKeywords.Text = "";
            // Mono does not clear Modified when Text is assigned, so it is cleared here.
            this.txtScriptureNote.Modified = false;
            this.txtSpiritualNote.Modified = false;
            this.txtKeywords.Modified = false;
        }

        /// <summary>
        /// Reads the selected item's EntryID from its Tag, opens the entry layout, and then loads
        /// the row. InitializeEntryForm clears the boxes, so PopulateUpdateForm must come after it.
        /// </summary>
        private void lvEntries_ItemActivate(object sender, System.EventArgs e) {

            if (this.IsRegistered())
            {
                ListView lView = (ListView)sender;

                // Mono raises ItemActivate on a double click even where no item is selected. A Tag
                // above 32767 makes Convert.ToInt16 throw OverflowException.
                if (lView.SelectedItems.Count == 0) {
                    return;
                }
                this.m_entryID = Convert.ToInt16(lView.SelectedItems[0].Tag.ToString());

                this.InitializeEntryForm("update");

                this.PopulateUpdateForm();
            }
            else
            {
                this.ShowTrialVersionPrompt();
            }
        }

        private void PopulateUpdateForm()
        {

            // Loads one row by EntryID into m_dsEntryDetail and copies its columns into the
            // controls by position. A null text column becomes an empty box. Only OleDb errors are
            // caught and shown here.
            using (OleDbConnection oCn = new OleDbConnection(connStr)) {

                // Open the connection
                oCn.Open();

                // 5 ScriptureNote
                // 6 SpiritualNote
                // 7 Keyword
                string strSelect = "SELECT EntryID, EntryDate, Testament, Book, Verse, ScriptureNote, SpiritualNote, Keywords "
                    + "FROM Entries "
                    + "WHERE EntryID = ?";

                // Create a DataAdapter & DataSet
                OleDbDataAdapter adapt = new OleDbDataAdapter();

                // Create SELECT Query
                adapt.SelectCommand = new OleDbCommand(strSelect, oCn);
                adapt.SelectCommand.Parameters.Add(new OleDbParameter("EntryID", OleDbType.Integer)).Value = m_entryID;

                try {
                    // Fill the dataset with records from the database
                    m_dsEntryDetail = new DataSet();

                    adapt.Fill(m_dsEntryDetail);

                    // set the controls with the data

                    this.dpDatePicker.Text = Convert.ToDateTime(m_dsEntryDetail.Tables[0].Rows[0][1]).ToLongDateString();

                    if (m_dsEntryDetail.Tables[0].Rows[0][2] != System.DBNull.Value && m_dsEntryDetail.Tables[0].Rows[0][3] != System.DBNull.Value)
                    {
                        // The testament must be set first: its change handler refills cbBook with
                        // that testament's books, and enables the note boxes. Only then can the
                        // book name below find a matching item.
                        this.cbTestament.SelectedItem = m_dsEntryDetail.Tables[0].Rows[0][2].ToString();
                        this.cbBook.SelectedItem = m_dsEntryDetail.Tables[0].Rows[0][3].ToString();
                    }
                    if (m_dsEntryDetail.Tables[0].Rows[0][4] != System.DBNull.Value) 
                    {
                        // Text assignments here leave Modified cleared by ClearEntryForm, so the
                        // update prompt appears only after the user edits something.
                        this.txtVerse.Text = m_dsEntryDetail.Tables[0].Rows[0][4].ToString();
                    }
                    else
                    {
                        this.txtVerse.Text = "";
                    }
                    if (m_dsEntryDetail.Tables[0].Rows[0][5] != System.DBNull.Value) 
                    {
                        this.txtScriptureNote.Text = m_dsEntryDetail.Tables[0].Rows[0][5].ToString();
                    }
                    else 
                    {
                        this.txtScriptureNote.Text = "";
                    }
                    if (m_dsEntryDetail.Tables[0].Rows[0][6] != System.DBNull.Value) 
                    {
                        this.txtSpiritualNote.Text = m_dsEntryDetail.Tables[0].Rows[0][6].ToString();
                    }
                    else 
                    {
                        this.txtSpiritualNote.Text = "";
                    }
                    if (m_dsEntryDetail.Tables[0].Rows[0][7] != System.DBNull.Value) 
                    {
                        this.txtKeywords.Text = m_dsEntryDetail.Tables[0].Rows[0][7].ToString();
                    }
                    else 
                    {
                        this.txtKeywords.Text = "";
                    }
                    // Print becomes available only for a saved entry.
                    if (m_entryID != 0) {
                        this.mnuPrint.Enabled = true;
                        this.mnuPrintPreview.Enabled = true;
                        this.mnuPageSetup.Enabled = true;
                    }
                }
                catch (OleDbException e) {

                    for (int i=0; i < e.Errors.Count; i++) {
                        MessageBox.Show("Error: " + e.Errors[i].ToString() + "\n");
                    }
                }

            }
        }

        private void mnuDelete_Click(object sender, System.EventArgs e) {
            this.DeleteEntry();
        }

        /// <summary>
        /// Filters the cached list; rows saved since the last reload are included because every
        /// save reloads. The old status message is cleared.
        /// </summary>
        private void btnSearch_Click(object sender, System.EventArgs e) {

            string searchVar = this.txtSearch.Text;

            this.GetEntries(searchVar);

            this.statusBarPanel.Text = "";

        }

        /// <summary>
        /// The separator rows are items too, and SelectBook's default sends them to Genesis.
        /// </summary>
        private void cbBibleBooks_SelectedIndexChanged(object sender, System.EventArgs e) {
            string Selection = this.cbBibleBooks.SelectedItem.ToString();

            this.ShowBook(Selection);
        }

        /// <summary>
        /// Any name SelectBook does not know, including the separator rows, opens genesis. So does
        /// an empty name, because "acts.html" is not one of SelectBook's names.
        /// </summary>
        private void ShowBook(string Book) {

            // Builds the local file path for a book. Example: "I Samuel" becomes SelectBook
            // "1samuel", giving BibleAppPath + "\1samuel.html".
            Cursor.Current = Cursors.WaitCursor;

            string fileExt = ".html";

            string filePath = BibleAppPath;

            string fileName = @"\genesis";

            if (Book == "") {
                string cookie = "acts.html";
                if (cookie != "") {
                    fileName = @"\" + this.SelectBook(cookie.Trim());
                }
            } else {
                fileName = @"\" + this.SelectBook(Book.Trim());
            }

            string url = filePath + fileName + fileExt;

            object o = null;

            wbControl.Navigate(url, ref o, ref o, ref o, ref o);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Maps the display names used in the combos to file names. Matching is exact and
        /// case-sensitive: "III John" gives "3john", and the label "Ecclesiates" gives
        /// "ecclesiastes". Any other text returns "genesis".
        /// </summary>
        private string SelectBook(string Book) {

            switch(Book) {
                case "Genesis" :
                    return "genesis";
                case "Exodus" :
                    return "exodus";
                case "Leviticus" :
                    return "leviticus";
                case "Numbers" :
                    return "numbers";
                case "Deuteronomy" :
                    return "deuteronomy";
                case "Joshua" :
                    return "joshua";
                case "Judges" :
                    return "judges";
                case "Ruth" :
                    return "ruth";
                case "I Samuel" :
                    return "1samuel";
                case "II Samuel" :
                    return "2samuel";
                case "I Kings" :
                    return "1kings";
                case "II Kings" :
                    return "2kings";
                case "I Chronicles" :
                    return "1chronicles";
                case "II Chronicles" :
                    return "2chronicles";
                case "Ezra" :
                    return "ezra";
                case "Nehemiah" :
                    return "nehemiah";
                case "Esther" :
                    return "esther";
                case "Job" :
                    return "job";
                case "Psalms" :
                    return "psalms";
                case "Proverbs" :
                    return "proverbs";
                case "Ecclesiates" :
                    return "ecclesiastes";
                case "Solomon" :
                    return "solomon";
                case "Isaiah" :
                    return "isaiah";
                case "Jeremiah" :
                    return "jeremiah";
                case "Lamentations" :
                    return "lamentations";
                case "Ezekiel" :
                    return "ezekiel";
                case "Daniel" :
                    return "daniel";
                case "Hosea" :
                    return "hosea";
                case "Joel" :
                    return "joel";
                case "Amos" :
                    return "amos";
                case "Obadiah" :
                    return "obadiah";
                case "Jonah" :
                    return "jonah";
                case "Micah" :
                    return "micah";
                case "Nahum" :
                    return "nahum";
                case "Habakkuk" :
                    return "habakkuk";
                case "Zephaniah" :
                    return "zephaniah";
                case "Haggai" :
                    return "haggai";
                case "Zechariah" :
                    return "zechariah";
                case "Malachi" :
                    return "malachi";
                case "Matthew" :
                    return "matthew";
                case "Mark" :
                    return "mark";
                case "Luke" :
                    return "luke";
                case "John" :
                    return "john";
                case "Acts" :
                    return "acts";
                case "Romans" :
                    return "romans";
                case "I Corinthians" :
                    return "1corinthians";
                case "II Corinthians" :
                    return "2corinthians";
                case "Galatians" :
                    return "galatians";
                case "Ephesians" :
                    return "ephesians";
                case "Philippians" :
                    return "philippians";
                case "Colossians" :
                    return "colossians";
                case "I Thessalonians" :
                    return "1thessalonians";
                case "II Thessalonians" :
                    return "2thessalonians";
                case "I Timothy" :
                    return "1timothy";
                case "II Timothy" :
                    return "2timothy";
                case "Titus" :
                    return "titus";
                case "Philemon" :
                    return "philemon";
                case "Hebrews" :
                    return "hebrews";
                case "James" :
                    return "james";
                case "I Peter" :
                    return "1peter";
                case "II Peter" :
                    return "2peter";
                case "I John" :
                    return "1john";
                case "II John" :
                    return "2john";
                case "III John" :
                    return "3john";
                case "Jude" :
                    return "jude";
                case "Revelation" :
                    return "revelation";
                default :
                    return "genesis";
            }
        }

        /// <summary>
        /// Needs both a testament and a book selected, then a working connection, before it
        /// navigates. Index 4 is the Bible page in the entry layout built by InitializeEntryForm.
        /// </summary>
        private void GetBibleGateway(string sURL) {

            if (this.cbTestament.SelectedIndex != -1 && this.cbBook.SelectedIndex != -1) {

                if (this.HasConnection()) {

                    object o = null;

                    wbControl.Navigate(sURL, ref o, ref o, ref o, ref o);

                    this.tabControl1.SelectedIndex = 4;

                }
                else
                {
                    string message = "An Internet connection is not established at this time. Please try the link again when a connection is available.";

                    MessageBox.Show(message, "Resource Notice:", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

            }
            else
            {
                string message = "Please select a testament and book.";

                MessageBox.Show(message, "Selection Incomplete", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Builds a search URL from the selected book and the trimmed verse text, for example
        /// "Romans" + "+" + "8:28". Setting cbBibleBooks first raises its change handler, which
        /// starts loading the local page. The web navigation that follows then replaces it. A book
        /// that is not in cbBibleBooks, such as "Journal", leaves that combo unchanged.
        /// </summary>
        private void btnWeb_Click(object sender, System.EventArgs e) {

            string url = "http://biblegateway.com/cgi-bin/bible?language=english&passage="
                + this.cbBook.SelectedItem.ToString()
                + "+"
                + this.txtVerse.Text.Trim()
                + "&version=NIV";

            this.cbBibleBooks.SelectedItem = this.cbBook.SelectedItem;

            this.WindowState = FormWindowState.Maximized;

            this.GetBibleGateway(url);
        }

        /// <summary>
        /// Probes with one blocking HTTP request and caches only success. After one success it
        /// always returns true without checking again. Each failure is retried on the next call.
        /// GetResponse throws a WebException for error statuses, so most failures end in the
        /// catches rather than the status test.
        /// </summary>
        private Boolean HasConnection() {

            if (m_hasInternetConnection == false) {
                Boolean isValid = false;

                Cursor.Current = Cursors.WaitCursor;

                try {
                    System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create("http://www.microsoft.com");
                    System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

                    // The request is aborted once the response headers have been received, because
                    // only the status code is needed.
                    request.Abort();

                    if (response.StatusCode == System.Net.HttpStatusCode.OK) {
                        isValid = true;
                        m_hasInternetConnection = true;
                    }
                }
                catch (System.Net.WebException) {
                    isValid = false;
                    m_hasInternetConnection = false;
                }
                catch (System.Exception) {
                    isValid = false;
                    m_hasInternetConnection = false;
                }

                Cursor.Current = Cursors.Default;

                return isValid;
            }

            return true;
        }

        /// <summary>
        /// Hides the busy globe when a page finishes loading.
        /// </summary>
        private void WB_DocumentComplete(object sender, AxSHDocVw.DWebBrowserEvents2_DocumentCompleteEvent e) {

            this.PicGlobe.Visible = false;
        }

        /// <summary>
        /// Shows the busy globe when any navigation starts, whether to a local page or a web page.
        /// </summary>
        private void WB_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e) {

            this.PicGlobe.Visible = true;
        }

        /// <summary>
        /// Prints one page per call. Each line comes either from the carried m_strRemaining or from
        /// the next line of m_PrintReader, with tabs expanded. Lines too wide for the margins are
        /// split and the rest is carried on. Example: with margins 900 hundredths of an inch high
        /// and a line height of 15, the page holds 60 lines.
        /// </summary>
        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev) {

            // The printout uses the scripture box's font for every section.
            Font printFont = this.txtScriptureNote.Font;

            float linesPerPage = 0;
            float verticalOffset = 0;
            int count = 0;
            float leftMargin = ev.MarginBounds.Left;
            float topMargin = ev.MarginBounds.Top;
            string strText = null;


            SizeF stringSize = new SizeF();

            StringFormat stringFormat = new StringFormat();
            stringFormat.Trimming = StringTrimming.Character;

            SizeF layoutSize = new SizeF(-1, printFont.GetHeight());

            linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);

            // Mono's libgdiplus draws print text at 100/72 of the place and size it measures in
            // hundredths of an inch; scaled back, lines wrap and pages break where measured.
            if (Type.GetType("Mono.Runtime") != null) {
                ev.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(0.72f, 0, 0, 0.72f, 0, 0);
            }

            while (count < linesPerPage) 
            {
                if (m_strRemaining.Length != 0) 
                {
                    strText = m_strRemaining;
                    m_strRemaining = "";
                }
                else
                {
                    strText = m_PrintReader.ReadLine();
                    // end of document
                    if (strText == null) 
                    {
                        break;
                    }
                    this.ExpandTabs(ref strText);
                }
                verticalOffset = topMargin + count * printFont.GetHeight(ev.Graphics);

                // check for Word Wrap
                int tempIndex;
                string dataItem = strText;
                stringSize = ev.Graphics.MeasureString(dataItem, printFont, layoutSize, stringFormat);
                // The index starts at the last character. The character-cut loop decrements it
                // before its first cut, so its first attempt keeps all but the final two
                // characters.
                tempIndex = dataItem.Length - 1;
                if (stringSize.Width > ev.MarginBounds.Width) 
                {
                    // A line with no space, or whose first word alone is too wide, is cut back one
                    // character at a time until it fits. Otherwise it is cut back word by word at
                    // the last space.
                    if (dataItem.LastIndexOf(" ", dataItem.Length - 1) < 0 || ev.Graphics.MeasureString(dataItem.Substring(0, dataItem.IndexOf(" ")), printFont, layoutSize, stringFormat).Width > ev.MarginBounds.Width) 
                    {
                        while (stringSize.Width > ev.MarginBounds.Width) 
                        {
                            dataItem = strText.Substring(0, tempIndex = tempIndex - 1);
                            stringSize = ev.Graphics.MeasureString(dataItem, printFont, layoutSize, stringFormat);
                        }                    
                    }                
                    else
                    {
                        do 
                        {
                            tempIndex = dataItem.LastIndexOf(" ", dataItem.Length - 1);
                            // Example: "alpha beta gamma" too wide is first cut at the last space
                            // to "alpha beta". If that still does not fit, it is cut to "alpha".
                            dataItem = strText.Substring(0, tempIndex);
                            stringSize = ev.Graphics.MeasureString(dataItem, printFont, layoutSize, stringFormat);
                        } while (stringSize.Width > ev.MarginBounds.Width);
                        // Skips the space at the break, so the carried text starts with the next
                        // word and not with a blank.
                        tempIndex = tempIndex + 1;
                    }
                    // The carried tail starts exactly where the printed part ends, so no character
                    // is lost or printed twice.
                    m_strRemaining = strText.Substring(tempIndex);
                }
                ev.Graphics.DrawString(dataItem, printFont, System.Drawing.Brushes.Black, leftMargin, verticalOffset, new StringFormat());            
                count = count + 1;
            }
            // see if more data remains and print the remainder on a new page
            if (strText != null) 
            {
                ev.HasMorePages = true;
                return;
            }
            ev.HasMorePages = false;
        }

        /// <summary>
        /// Replaces each tab with spaces up to the next multiple of 8 columns. Example: "ab\tc" has
        /// its tab at index 2, so the width is 6, giving "ab" followed by six spaces and then "c"
        /// at column 8. The string is rescanned after each replacement, because inserting spaces
        /// shifts every later index.
        /// </summary>
        private void ExpandTabs(ref String text) {
            String tempString;
            int tabIndex;
            int tabWidth;
            StringBuilder tempBuilder;

            tempString = text;
            tabIndex = tempString.IndexOf('\t');
            if (tabIndex < 0) 
            {
                return;
            }
            tempBuilder = new StringBuilder(tempString);
            do 
            {
                tabWidth = 8 - (tabIndex % 8);
                tempBuilder.Remove(tabIndex, 1);
                tempBuilder.Insert(tabIndex, " ", tabWidth);
                tempString = tempBuilder.ToString();
                tabIndex = tempString.IndexOf('\t');
            } while (tabIndex > 0);
            text = tempString;
        }

        /// <summary>
        /// Edits the page settings of printDocument, the document shared by print and preview, so
        /// the changes apply to both.
        /// </summary>
        private void mnuPageSetup_Click(object sender, System.EventArgs e) {
            dlgPageSetup.ShowDialog();
        }

        /// <summary>
        /// Prepares the reader exactly as mnuPrint_Click does. The preview controller makes
        /// PrintPage draw into the preview dialog instead of to a printer. The reader is closed
        /// only after the dialog is dismissed.
        /// </summary>
        private void mnuPrintPreview_Click(object sender, System.EventArgs e) {

            byte[] byteArray;

            try 
            {
                byteArray = StringToByte(FullText());

                MemoryStream stream = new MemoryStream(byteArray);
                m_PrintReader = new System.IO.StreamReader(stream);
                try 
                {
                    printDocument.DocumentName = "Spiritual Journal Entry";
                    printDocument.PrintController = new System.Drawing.Printing.PreviewPrintController();
                    dlgPrintPreview.Document = printDocument;
                    dlgPrintPreview.ShowDialog();
                } 
                finally 
                {
                    m_PrintReader.Close();
                }
            } 
            catch (Exception error) 
            {
                MessageBox.Show(error.Message);
            }

        }

        /// <summary>
        /// Cancel aborts the close. Yes and No both let the main form close, which ends Application.Run.
        /// </summary>
        private void frmMain_OnClosing(object sender, System.ComponentModel.CancelEventArgs e) {

            // Only the three note boxes are checked. Changes to the date, verse or combos alone do
            // not trigger the prompt.
            if (this.txtScriptureNote.Modified || this.txtSpiritualNote.Modified || this.txtKeywords.Modified) {
                DialogResult result = MessageBox.Show("This entry has been modified. Do you want to update this entry before closing?", "Entry Modified", MessageBoxButtons.YesNoCancel);
                switch (result) {
                    case DialogResult.Yes :
                        // A new entry, still open, has no row to update yet, so it is added as
                        // File > Save adds it.
                        if (this.m_entryID == 0 && this.mnuSave.Visible) {
                            this.AddEntry(false);
                        } else {
                            this.UpdateEntry(false);
                        }
                        break;
                    case DialogResult.No :
                        break;
                    case DialogResult.Cancel :
                        e.Cancel = true;
                        return;
                    default :
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the same modal registration form as a new trial does.
        /// </summary>
        private void mnuRegistration_Click(object sender, System.EventArgs e)
        {
            Form regForm = new frmRegistration();
            regForm.ShowDialog();
        }

        /// <summary>
        /// Same flow as Support: check the connection, load the page in the embedded browser,
        /// maximize, and show the Bible tab. The menu item starts hidden.
        /// </summary>
        private void mnuPurchase_Click(object sender, System.EventArgs e) {

            string url = "http://www.oblador.example/sjde.aspx?ad=sjde";

            object o = null;

            if (HasConnection()) {
                this.wbControl.Navigate(url, ref o, ref o, ref o, ref o);

                this.WindowState = FormWindowState.Maximized;

                this.tabControl1.SelectedTab = this.tpBible;
            }

            else
            {
                string message = "An Internet connection is not established at this time. Please try the link again when a connection is available.";

                MessageBox.Show(message, "Resource Notice:", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
