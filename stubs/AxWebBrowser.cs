// Stand-in for AxSHDocVw.AxWebBrowser, the Internet Explorer ActiveX control (there is no COM here):
// a plain read-only text box. Navigate raises BeforeNavigate2, shows a local file's text without its
// tags, or any other address itself, and raises DocumentComplete.
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw {
    public class DWebBrowserEvents2_BeforeNavigate2Event {
    }

    public class DWebBrowserEvents2_DocumentCompleteEvent {
    }

    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);
    public delegate void DWebBrowserEvents2_DocumentCompleteEventHandler(object sender, DWebBrowserEvents2_DocumentCompleteEvent e);

    public class AxWebBrowser : TextBox, ISupportInitialize {
        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
        public event DWebBrowserEvents2_DocumentCompleteEventHandler DocumentComplete;
        public ContainerControl ContainingControl;
        public AxHost.State OcxState;

        public AxWebBrowser() {
            this.Multiline = true;
            this.ReadOnly = true;
            this.ScrollBars = ScrollBars.Vertical;
        }

        public void BeginInit() {
        }

        public void EndInit() {
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers) {
            if (BeforeNavigate2 != null) {
                BeforeNavigate2(this, new DWebBrowserEvents2_BeforeNavigate2Event());
            }
            this.Text = File.Exists(URL) ? WebUtility.HtmlDecode(Regex.Replace(File.ReadAllText(URL), "<[^>]*>", "")) : URL;
            if (DocumentComplete != null) {
                DocumentComplete(this, new DWebBrowserEvents2_DocumentCompleteEvent());
            }
        }
    }
}
