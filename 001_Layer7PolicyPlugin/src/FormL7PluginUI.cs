/*
 * Edits three exclusion lists owned by an ILayer7PolicyPlugin, one tab and ListBox per list, with
 * each ListBox named by the plugin's key for that list. The constructor fills the lists from
 * ExclusionsToDict, and edits stay in the controls until Save turns every ListBox back into a
 * dictionary for ExclusionsFromDict. Reload asks the plugin to reread its file and refills the
 * lists only when that succeeds. Save, Backup and Reload each write their outcome to the status
 * box through report.
 */
using ApiUseInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Layer7PolicyPlugin
{
    /// <summary>
    /// Exclusions editor of the plug-in: the certificates, IPv4 addresses and IP ranges that the
    /// plug-in drops from every policy it processes afterwards.
    /// </summary>
    public class FormL7PluginUI : Form
    {
        private readonly ILayer7PolicyPlugin m_plugin;
        private readonly TextBox textBoxFile = new TextBox { Name = "textBoxFile", ReadOnly = true, TabStop = false };
        private readonly TabControl tabLists = new TabControl { Name = "tabLists" };
        private readonly TextBox textBoxEntry = new TextBox { Name = "textBoxEntry" };
        private readonly TextBox textBoxStatus = new TextBox { Name = "textBoxStatus", ReadOnly = true, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public FormL7PluginUI(ILayer7PolicyPlugin plugin)
        {
            m_plugin = plugin;
            Text = "Layer7 Policy Plug-in - Exclusions";
            ClientSize = new Size(640, 460);
            MinimumSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterScreen;

            var labelFile = new Label { Text = "Exclusions file:", AutoSize = true, Location = new Point(10, 14) };
            textBoxFile.SetBounds(110, 10, 520, 23);
            textBoxFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tabLists.SetBounds(10, 42, 620, 250);
            tabLists.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            // The key becomes the ListBox Name, which showExclusions uses to index the plugin's
            // dictionary and save uses as the dictionary key, so a key missing from
            // ExclusionsToDict makes showExclusions throw KeyNotFoundException.
            addListPage(Layer7PolicyPlugin.CertKey, "Certificates");
            addListPage(Layer7PolicyPlugin.IPv4Key, "IPv4 addresses");
            addListPage(Layer7PolicyPlugin.RangesKey, "IP ranges");

            textBoxEntry.SetBounds(10, 302, 380, 23);
            textBoxEntry.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            textBoxStatus.SetBounds(10, 372, 620, 78);
            textBoxStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.AddRange(new Control[] { labelFile, textBoxFile, tabLists, textBoxEntry, textBoxStatus });

            addButton("buttonAdd", "Add", 400, 300, (s, e) => editEntry(false));
            addButton("buttonChange", "Change", 480, 300, (s, e) => editEntry(true));
            addButton("buttonRemove", "Remove", 560, 300, (s, e) =>
            {
                // With no selection SelectedIndex is -1, so Remove does nothing.
                if (currentList.SelectedIndex >= 0)
                    currentList.Items.RemoveAt(currentList.SelectedIndex);
            });
            addButton("buttonSave", "Save", 10, 336, (s, e) => save());
            addButton("buttonBackup", "Backup...", 90, 336, (s, e) => backup());
            addButton("buttonReload", "Reload", 170, 336, (s, e) => reload());
            // Setting CancelButton lets Escape close the form.
            CancelButton = addButton("buttonClose", "Close", 560, 336, (s, e) => Close());

            showExclusions();
        }

        /// <summary>
        /// Relies on each tab page holding its ListBox as its first control, as addListPage builds
        /// it.
        /// </summary>
        private ListBox currentList => (ListBox)tabLists.SelectedTab.Controls[0];

        private void addListPage(string key, string title)
        {
            var list = new ListBox { Name = key, Dock = DockStyle.Fill, IntegralHeight = false };
            list.SelectedIndexChanged += (s, e) =>
            {
                // Copies the clicked item into the entry box so Change can edit it; index -1 after
                // a removal or clear is skipped.
                if (list.SelectedIndex >= 0)
                    textBoxEntry.Text = list.SelectedItem.ToString();
            };
            var page = new TabPage(title);
            page.Controls.Add(list);
            tabLists.TabPages.Add(page);
        }

        private Button addButton(string name, string text, int x, int y, EventHandler click)
        {
            var button = new Button { Name = name, Text = text, Size = new Size(72, 27), Location = new Point(x, y) };
            // Buttons left of x 400 keep to the left edge when the form is resized, the others to
            // the right edge; Save at 10 anchors left, Close at 560 anchors right.
            button.Anchor = x < 400 ? AnchorStyles.Bottom | AnchorStyles.Left : AnchorStyles.Bottom | AnchorStyles.Right;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private IEnumerable<ListBox> lists => tabLists.TabPages.Cast<TabPage>().Select(p => (ListBox)p.Controls[0]);

        private void showExclusions()
        {
            textBoxFile.Text = m_plugin.ExclusionsFile ?? "(no exclusions file chosen)";
            Dictionary<string, List<string>> exclusions = m_plugin.ExclusionsToDict();
            foreach (ListBox list in lists)
            {
                list.Items.Clear();
                // Only strings enter the lists, which lets save read them back with Cast<string>.
                list.Items.AddRange(exclusions[list.Name].ToArray());
            }
        }

        private void editEntry(bool change)
        {
            // Whitespace-only input is ignored; duplicates are added as they stand.
            string entry = textBoxEntry.Text.Trim();
            if (entry.Length == 0)
                return;
            // Add appends to the list on the visible tab; Change overwrites its selected item and
            // does nothing without a selection.
            if (!change)
                currentList.Items.Add(entry);
            else if (currentList.SelectedIndex >= 0)
                currentList.Items[currentList.SelectedIndex] = entry;
        }

        private void save()
        {
            // ToDictionary throws if two lists share a Name, so the three keys must differ.
            var dict = lists.ToDictionary(l => l.Name, l => l.Items.Cast<string>().ToList());
            bool ok = m_plugin.ExclusionsFromDict(dict, out string err);
            report(ok, "Saved to " + m_plugin.ExclusionsFile, err);
        }

        /// <summary>
        /// The backup holds the exclusions the plug-in uses, i.e. as last saved or reloaded.
        /// </summary>
        private void backup()
        {
            using (var dlg = new SaveFileDialog { Filter = "JSON files (*.json)|*.json|All files (*.*)|*.*", FileName = "exclusions-backup.json" })
            {
                // Cancelling the dialog leaves the status box unchanged.
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                bool ok = m_plugin.SaveBackup(dlg.FileName, out string err);
                report(ok, "Backup written to " + dlg.FileName, err);
            }
        }

        private void reload()
        {
            bool ok = m_plugin.ReloadExclusionsFile(out string err);
            // Refilling only on success keeps unsaved edits in view after a failed reload.
            if (ok)
                showExclusions();
            report(ok, "Reloaded from " + m_plugin.ExclusionsFile, err);
        }

        /// <summary>
        /// Shows what was done, or the error text of a failed call. A successful reload may still
        /// report unknown keys in err.
        /// </summary>
        private void report(bool ok, string done, string err)
        {
            // On success err follows on its own line, and Trim drops the trailing newline when err
            // is empty, so "Saved to x" shows alone.
            string text = ok ? done + Environment.NewLine + err : err;
            // Turning \r\n into \n first and then every \n into NewLine gives mixed line ends a
            // single form, so lone \n in err also break lines in the multiline box.
            textBoxStatus.Text = text.Trim().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
    }
}
