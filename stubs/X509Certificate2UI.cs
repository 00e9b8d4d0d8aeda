// Stand-in for Windows' certificate picker, X509Certificate2UI of System.Security.dll, whose Mono
// version throws NotImplementedException. WelroLor compiles this source where the OS isn't Windows,
// and C# then takes the type from it. A plain dialog lists the certificates; OK hands back the
// chosen ones, closing without a choice an empty collection.
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    internal static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            X509Certificate2Collection chosen = new X509Certificate2Collection();
            using (Form form = new Form())
            {
                ListBox list = new ListBox { Name = "certificates", Dock = DockStyle.Fill, DisplayMember = "Subject" };
                list.SelectionMode = selectionFlag == X509SelectionFlag.MultiSelection ? SelectionMode.MultiExtended : SelectionMode.One;
                foreach (X509Certificate2 cert in certificates)
                    list.Items.Add(cert);
                Button ok = new Button { Name = "ok", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Text = title;
                form.Controls.Add(list);
                form.Controls.Add(new Label { Text = message, Dock = DockStyle.Top });
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog() == DialogResult.OK)
                    foreach (X509Certificate2 cert in list.SelectedItems)
                        chosen.Add(cert);
            }
            return chosen;
        }
    }
}
