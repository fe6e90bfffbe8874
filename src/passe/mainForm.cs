/*
 * Builds the main window from a top strip of generator controls and a grid bound to the accounts
 * list. Generate passes the length and all eight checkbox states to
 * PasswordGenerator.GeneratePassword and shows the string it returns. The accounts list is the
 * shared state: the grid shows it, Add account appends an empty row, Load fills it from the XML
 * file, and FormClosed writes it back in full.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace passe
{
    internal class mainForm : Form
    {
        /// <summary>
        /// The length runs from 1 to 128, with 16 preselected, and it is cast to int when Generate
        /// is clicked.
        /// </summary>
        public NumericUpDown lengthUpDown = new NumericUpDown { Minimum = 1, Maximum = 128, Value = 16 };
        public CheckBox numbersCheckBox = new CheckBox { Text = "Numbers", Checked = true };
        public CheckBox lowercaseCheckBox = new CheckBox { Text = "Lowercase", Checked = true };
        public CheckBox uppercaseCheckBox = new CheckBox { Text = "Uppercase", Checked = true };
        public CheckBox symbolsCheckBox = new CheckBox { Text = "Symbols" };
        public CheckBox beginWithLetterCheckBox = new CheckBox { Text = "Begin with a letter", AutoSize = true };
        public CheckBox noSimilarCheckBox = new CheckBox { Text = "No similar", AutoSize = true };
        public CheckBox noDupeCheckBox = new CheckBox { Text = "No duplicate", AutoSize = true };
        public CheckBox noSequentialCheckBox = new CheckBox { Text = "No sequential", AutoSize = true };
        public Button generateButton = new Button { Text = "Generate" };
        public TextBox passwordTextBox = new TextBox { ReadOnly = true, Width = 400 };
        /// <summary>
        /// Grid edits write into these bound objects, so this list, not the grid, is what gets
        /// saved and reloaded.
        /// </summary>
        public BindingList<dataGrid> accounts = new BindingList<dataGrid>();
        public DataGridView accountsGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
        public Button addButton = new Button { Text = "Add account", AutoSize = true };

        public mainForm(string accountsPath)
        {
            Text = "Password Manager";
            Width = 700;
            FlowLayoutPanel generator = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            generator.Controls.AddRange(new Control[] { lengthUpDown, numbersCheckBox, lowercaseCheckBox, uppercaseCheckBox, symbolsCheckBox, beginWithLetterCheckBox, noSimilarCheckBox, noDupeCheckBox, noSequentialCheckBox, generateButton, passwordTextBox, addButton });
            // rows are added with the button: Mono's grid fails on a bound list's new row
            accountsGrid.DataSource = accounts;
            addButton.Click += (s, e) => accounts.Add(new dataGrid());
            // The grid is added before the Top-docked strip so that the strip takes its height
            // first and the Fill grid gets the remaining space.
            Controls.Add(accountsGrid);
            Controls.Add(generator);
            generateButton.Click += (s, e) => passwordTextBox.Text = PasswordGenerator.GeneratePassword((int)lengthUpDown.Value, numbersCheckBox.Checked, lowercaseCheckBox.Checked, uppercaseCheckBox.Checked, symbolsCheckBox.Checked, beginWithLetterCheckBox.Checked, noSimilarCheckBox.Checked, noDupeCheckBox.Checked, noSequentialCheckBox.Checked);

            // the accounts are read when the window loads and written when it closes
            XmlSerializer serializer = new XmlSerializer(typeof(List<dataGrid>));
            Load += (s, e) =>
            {
                // A missing file leaves the list empty. An existing file must hold a serialized
                // List<dataGrid>, or Deserialize throws, and each row is added one at a time so
                // that the bound grid sees it.
                if (File.Exists(accountsPath))
                    using (FileStream file = File.OpenRead(accountsPath))
                        foreach (dataGrid row in (List<dataGrid>)serializer.Deserialize(file))
                            accounts.Add(row);
            };
            FormClosed += (s, e) =>
            {
                // File.Create truncates any earlier file, and the accounts are copied into a
                // List<dataGrid> because that is the type the serializer was built for.
                using (FileStream file = File.Create(accountsPath))
                    serializer.Serialize(file, new List<dataGrid>(accounts));
            };
        }
    }
}
