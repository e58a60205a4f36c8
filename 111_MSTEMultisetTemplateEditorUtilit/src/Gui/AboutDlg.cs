/*
 * Builds a fixed-size About form in code, without a designer. A padded label fills the form and an
 * OK button is docked at the bottom. Clicking, Enter and Esc all close it with OK.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace MSTE.MultisetTemplateEditorUtilites.Gui
{
    /// <summary>
    /// The editor's About box: the plug-in's product name, version and copyright, from its
    /// assembly.
    /// </summary>
    public class AboutDlg : Form
    {
        public AboutDlg()
        {
            // Attributes are read from the assembly that defines AboutDlg, so the dialog reports
            // that assembly and not the host executable.
            Assembly assembly = typeof(AboutDlg).Assembly;
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>();
            var copyright = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>();
            var version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();

            var lblText = new Label();
            lblText.Dock = DockStyle.Fill;
            lblText.Padding = new Padding(12);
            lblText.Text = string.Join(Environment.NewLine, new[]
            {
                product != null ? product.Product : assembly.GetName().Name,
                version != null ? version.InformationalVersion : assembly.GetName().Version.ToString(),
                copyright != null ? copyright.Copyright : string.Empty
            });

            var btnOk = new Button();
            btnOk.Text = "OK";
            // With DialogResult set, a click closes a dialog shown with ShowDialog and returns OK
            // without a click handler.
            btnOk.DialogResult = DialogResult.OK;
            btnOk.Dock = DockStyle.Bottom;

            // The fill label is added before the bottom-docked button, so the button claims the
            // bottom edge and the label takes the rest. Reversing the order would let the label
            // cover the button.
            Controls.Add(lblText);
            Controls.Add(btnOk);
            // Enter and Esc both act as the single OK button.
            AcceptButton = btnOk;
            CancelButton = btnOk;
            Text = "Multi-Set Template Editor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 150);
        }
    }
}
