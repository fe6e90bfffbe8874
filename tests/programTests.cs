/*
 * Tests drive mainForm through its public controls, the way a user would. Each test instance gets
 * its own temporary accounts path, so the persistence test starts with no file and never reads
 * another test's saves. The tests check generated passwords against the chosen options, check the
 * crash dialog's labels and the hiding and restoring of the main form, and check that accounts
 * survive closing and reopening.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using passe;
using Xunit;

public class programTests
{
    // a new accounts file for each test
    string accountsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");

    /// <summary>
    /// Show raises Load, so the form reads accountsPath at this point.
    /// </summary>
    mainForm showMainForm()
    {
        mainForm form = new mainForm(accountsPath);
        form.Show();
        return form;
    }

    // ticks only the given boxes, then clicks Generate
    static string generate(mainForm form, int length, params CheckBox[] ticked)
    {
        form.lengthUpDown.Value = length;
        foreach (CheckBox box in new[] { form.numbersCheckBox, form.lowercaseCheckBox, form.uppercaseCheckBox, form.symbolsCheckBox, form.beginWithLetterCheckBox, form.noSimilarCheckBox, form.noDupeCheckBox, form.noSequentialCheckBox })
        {
            box.Checked = ticked.Contains(box);
        }
        form.generateButton.PerformClick();
        return form.passwordTextBox.Text;
    }

    [Fact]
    public void generateShowsPasswordFromChosenOptions()
    {
        mainForm form = showMainForm();
        string password = generate(form, 40, form.lowercaseCheckBox, form.noSequentialCheckBox);
        Assert.Equal(40, password.Length);
        Assert.True(password.All(char.IsLower), password);
        for (int i = 1; i < password.Length; i++)
        {
            // With no sequential ticked, no character may be the code after the one before it, so
            // "ab" would fail.
            Assert.NotEqual(password[i - 1] + 1, password[i]);
        }
        password = generate(form, 11, form.numbersCheckBox, form.beginWithLetterCheckBox, form.noDupeCheckBox);
        Assert.Equal(11, password.Length);
        // Only numbers are ticked, yet the first character must be a letter. With no duplicate,
        // all eleven characters differ, so the ten digits after the letter are 0 to 9, each once.
        Assert.True(char.IsLetter(password[0]) && password.Skip(1).All(char.IsDigit) && password.Distinct().Count() == 11, password);
        // With no character set ticked, the password box shows this message instead of a password.
        Assert.Equal("Invalid configuration: No character set selected.", generate(form, 12));
    }

    [Fact]
    public void crashHidesFormsAndShowsCrashDialog()
    {
        mainForm main = showMainForm();
        crashForm crash = null;
        bool hidden = false;
        // EmplementCrash is expected to block while the dialog is open, so this timer polls on the
        // UI thread, records whether main is hidden, and cancels the dialog.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            crash = Application.OpenForms.OfType<crashForm>().FirstOrDefault();
            if (crash != null)
            {
                timer.Stop();
                hidden = !main.Visible;
                crash.DialogResult = DialogResult.Cancel;
            }
        };
        timer.Start();
        crashHandler.EmplementCrash("ERR_TEST", "0x0f");
        // main must be hidden while the dialog is up and visible again once it closes.
        Assert.True(hidden && main.Visible);
        Assert.Equal("0x0f", crash.crashInfoLabel.Text);
        Assert.Equal("Error Code Received: ERR_TEST", crash.errorReasonLabel.Text);
        Assert.Equal("boom", Assert.Throws<Exception>(() => crashHandler.ExceptionCrash("boom")).Message);
    }

    [Fact]
    public void accountsAreKeptBetweenStarts()
    {
        mainForm first = showMainForm();
        first.addButton.PerformClick();
        first.accountsGrid.Rows[0].Cells[0].Value = "example.org";
        // Close raises FormClosed, which writes the file that the second form then loads.
        first.Close();
        mainForm second = showMainForm();
        Assert.Equal("example.org", Assert.Single(second.accounts).Webiste);
        Assert.Equal("example.org", second.accountsGrid.Rows[0].Cells[0].Value);
        second.Close();
        File.Delete(accountsPath);
    }
}
