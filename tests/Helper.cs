// Test helper: a working folder of its own with a fresh SJEntries.mdb, frmMain's handlers by reflection,
// and answers for the modal dialogs that the program opens.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using NUnit.Framework;
using SpiritualJournalPCCompanion;

public static class App {
    public static string Bin = Path.GetDirectoryName(typeof(App).Assembly.Location);
    public static string Dir = Path.Combine(Bin, "testrun");
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    /// <summary>A new database from the schema; trialAgeDays below 0 leaves RegCode empty.</summary>
    public static void NewDatabase(int trialAgeDays) {
        Directory.CreateDirectory(Dir);
        // frmMain keeps its database and Bible folder beside the executable, here NUnit's.
        typeof(frmMain).GetField("BibleAppPath", Any).SetValue(null, Bin + "/kjv");
        typeof(frmMain).GetField("m_sDataSourcePath", Any).SetValue(null, Dir + "/SJEntries.mdb");
        File.Delete(Dir + "/SJEntries.mdb");
        Sql(File.ReadAllText(Bin + "/../src/SJEntries.sql"));
        typeof(frmMain).GetField("m_dsEntryList", Any).SetValue(null, new DataSet());
        if (trialAgeDays >= 0) {
            Sql("INSERT INTO RegCode(RegKey, RegDate) VALUES ('trial', datetime('now', 'localtime', @p0))", "-" + trialAgeDays + " days");
        }
    }

    public static DataTable Sql(string sql, params object[] values) {
        using (SqliteConnection cn = new SqliteConnection("Data Source=" + Dir + "/SJEntries.mdb")) {
            cn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, cn);
            for (int i = 0; i < values.Length; i++) {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            DataTable table = new DataTable();
            table.Load(cmd.ExecuteReader());
            return table;
        }
    }

    /// <summary>frmMain shown on a new database whose trial began trialAgeDays ago.</summary>
    public static frmMain Start(int trialAgeDays = 0) {
        NewDatabase(trialAgeDays);
        frmMain form = new frmMain();
        form.Show();
        Application.DoEvents();
        return form;
    }

    public static object Call(object target, string method, params object[] args) {
        try {
            return target.GetType().GetMethod(method, Any).Invoke(target, args);
        }
        catch (TargetInvocationException e) {
            throw e.InnerException;
        }
    }

    /// <summary>Calls an EventHandler such as mnuNew_Click as its menu item does.</summary>
    public static void Click(object target, string handler) {
        Call(target, handler, target, EventArgs.Empty);
    }

    public static T Get<T>(object target, string field) {
        return (T)target.GetType().GetField(field, Any).GetValue(target);
    }

    /// <summary>
    /// Runs action. Each modal dialog that opens meanwhile is recorded as "caption: message" (for a
    /// form of the program's, its controls' texts) and answered by the next answer, or cancelled past
    /// the last one.
    /// </summary>
    public static List<string> Dialogs(Action action, params Action<Form>[] answers) {
        List<string> seen = new List<string>();
        HashSet<Form> answered = new HashSet<Form>();
        Timer timer = new Timer();
        timer.Interval = 100;
        timer.Tick += delegate {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) {
                if (f.Modal && f.Visible && answered.Add(f)) {
                    FieldInfo text = f.GetType().GetField("msgbox_text", Any);
                    seen.Add(f.Text + ": " + (text != null ? text.GetValue(f) : string.Join("|", All(f).Select(c => c.Text))));
                    if (seen.Count <= answers.Length) {
                        answers[seen.Count - 1](f);
                    } else {
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            }
        };
        timer.Start();
        try {
            action();
        }
        finally {
            timer.Stop();
        }
        return seen;
    }

    public static Action<Form> Answer(DialogResult result) {
        return f => f.DialogResult = result;
    }

    /// <summary>Checks each radio button and clicks each button of these texts, in order.</summary>
    public static Action<Form> Press(params string[] texts) {
        return f => {
            foreach (string t in texts) {
                Control c = All(f).First(k => k.Text == t);
                if (c is RadioButton) {
                    ((RadioButton)c).Checked = true;
                } else {
                    ((Button)c).PerformClick();
                }
            }
        };
    }

    public static IEnumerable<Control> All(Control parent) {
        foreach (Control c in parent.Controls) {
            yield return c;
            foreach (Control k in All(c)) {
                yield return k;
            }
        }
    }
}

/// <summary>A fixture whose tests each drive one frmMain, disposed after the test.</summary>
public abstract class FormTest {
    protected frmMain form;

    [TearDown]
    public void Close() {
        form.Dispose();
    }

    protected T C<T>(string name) {
        return App.Get<T>(form, name);
    }
}
