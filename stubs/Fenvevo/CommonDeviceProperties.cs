// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.Core;

namespace Fenvevo.Device.Applications.CommonDeviceProperties
{
    /// <summary>
    /// Localized texts: the string tables that add-ins registered with ICSharpCode.Core's resource
    /// service; a key that no table holds is shown as it is.
    /// </summary>
    public static class LocalizeManager
    {
        public static string GetLocalized(string key)
        {
            return ResourceService.GetString(key) ?? key;
        }
    }

    /// <summary>The user interface's locale.</summary>
    public static class LocaleChecker
    {
        /// <summary>Whether the UI culture is Japanese.</summary>
        public static bool IsJapan
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja"; }
        }
    }

    /// <summary>What a long-running call reports to; it keeps the call's outcome.</summary>
    public interface IProgressSender
    {
        /// <summary>The outcome: an exception when the call failed.</summary>
        object Result { get; set; }
    }

    /// <summary>A progress sender with no window: it only keeps the outcome.</summary>
    public class ServiceMessageSaver : IProgressSender
    {
        public object Result { get; set; }
    }

    /// <summary>
    /// A window shown while a work thread runs: the thread gets a Hashtable holding this window
    /// under "progress-sender", and the window closes when the thread ends.
    /// </summary>
    public class LoadingWindow : Form, IProgressSender
    {
        private readonly Label lblHeader = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly ListView lvDetails = new ListView();
        private readonly Button btnCancel = new Button();
        private bool closeOnCancel;

        public LoadingWindow()
        {
            lblHeader.Dock = DockStyle.Top;
            lblHeader.Height = 24;
            progressBar.Dock = DockStyle.Top;
            progressBar.Style = ProgressBarStyle.Marquee;
            lvDetails.Dock = DockStyle.Fill;
            lvDetails.View = View.Details;
            lvDetails.Visible = false;
            btnCancel.Dock = DockStyle.Bottom;
            btnCancel.Text = "Cancel";
            btnCancel.Click += (s, e) =>
            {
                if (closeOnCancel)
                {
                    Close();
                }
            };
            Controls.Add(lvDetails);
            Controls.Add(progressBar);
            Controls.Add(lblHeader);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 260);
            ControlBox = false;
        }

        public object Result { get; set; }

        /// <summary>The work thread, started when the window is shown.</summary>
        public Thread ProcessTread { get; set; }

        /// <summary>Whether the details list is shown.</summary>
        public bool EnanleDetails
        {
            get { return lvDetails.Visible; }
            set { lvDetails.Visible = value; }
        }

        /// <summary>The details list, one row per message of the work.</summary>
        public ListView DetailsList
        {
            get { return lvDetails; }
        }

        public void SetWindowCaption(string caption)
        {
            Text = caption;
        }

        public void SetHeaderText(string text)
        {
            lblHeader.Text = text;
        }

        public void SetProgressType(ProgressBarStyle style)
        {
            progressBar.Style = style;
        }

        /// <summary>Whether Cancel closes the window (the work thread goes on in the background).</summary>
        public void IsCloseOnCancel(bool closeOnCancel)
        {
            this.closeOnCancel = closeOnCancel;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Thread work = ProcessTread;
            if (work == null)
            {
                Close();
                return;
            }

            work.IsBackground = true;
            work.Start(new Hashtable { { "progress-sender", this } });
            var waiter = new Thread(() =>
            {
                work.Join();
                try
                {
                    BeginInvoke(new MethodInvoker(Close));
                }
                catch (InvalidOperationException)
                {
                    // The window was closed already (Cancel).
                }
            });
            waiter.IsBackground = true;
            waiter.Start();
        }
    }
}

namespace Fenvevo.Device.Applications.CommonDeviceProperties.WindowManager
{
    /// <summary>Window helpers shared by the host's windows.</summary>
    public static class WindowManager
    {
        /// <summary>Gives the form the running program's icon.</summary>
        public static void SetFormIcon(Form form)
        {
            form.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}
