/*
 * UI tests for the main window fmFake, driven on the test thread without a mouse or keyboard. Each
 * test gets a fresh shown form and a snapshot of the executable's config file, which Dispose
 * writes back and reloads so that settings saved by one test do not leak into the next. Helpers
 * find controls by name anywhere in a form, read one grid column as strings, and pump the message
 * loop while waiting. The tests cover grid layout, filtering and sorting, the parameters dialog,
 * an upload to the shared EgissoService fixture, and the runtime check against the registry.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRASATECConsoleMU;
using Microsoft.Win32;
using UpdateBaseConsole;
using UpdateBaseUI;
using Xunit;

namespace DRASATEC.Tests
{
    /// <summary>
    /// xUnit builds one EgissoService for the whole class but a new WindowTests for each test, so
    /// the constructor and Dispose run around every single test.
    /// </summary>
    public class WindowTests : IClassFixture<EgissoService>, IDisposable
    {
        private readonly EgissoService _service;
        private readonly string _configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).FilePath;
        private readonly string _configText;
        private readonly fmFake _form;

        public WindowTests(EgissoService service)
        {
            _service = service;
            // The config is read before any test can change it, so Dispose has the original text
            // to restore.
            _configText = File.ReadAllText(_configFile);
            Erp.Reset();
            _form = new fmFake();
            _form.Show();
        }

        public void Dispose()
        {
            _form.Close();
            // The file must be restored before RefreshSection, or the section would be reloaded
            // from the test's edited copy.
            File.WriteAllText(_configFile, _configText);
            // Without this refresh, ConfigurationManager keeps serving the cached appSettings, so
            // later reads would still see this test's values.
            ConfigurationManager.RefreshSection("appSettings");
        }

        /// <summary>
        /// Searching with searchAllChildren set to true reaches controls inside nested containers.
        /// Single throws when the name is missing or used twice, and the cast throws on a wrong
        /// control type.
        /// </summary>
        private T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        private DataGridView Grid => Find<DataGridView>(_form, "dataGridView");

        /// <summary>
        /// Rows are read in their displayed order, so the result shows the grid's current filtering
        /// and sorting.
        /// </summary>
        private List<string> Column(string name) => Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[name].Value).ToList();

        private static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            // The loop ends when the condition holds or 30 seconds pass. DoEvents lets messages
            // queued for this thread run, so work the form posts back can finish.
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The condition is checked once more here, so a timeout fails the test.
            Assert.True(condition());
        }

        [Fact]
        public void OpensWithBatchesFiltersAndSorts()
        {
            Assert.Equal("DRASATEC " + typeof(fmFake).Assembly.GetName().Version, _form.Text);
            Assert.Equal("ЕГИССО. Реестр обмена", Find<Label>(_form, "labelHeadGrid").Text);
            Assert.Equal(new[] { "", "Мнемокод", "Наименование", "ИНН", "КПП", "Статус", "Период С", "Период ПО", "Количество", "Сумма", "Дата выгрузки" },
                Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // The values are sorted first because the order in which the form loads them is not
            // part of the check.
            Assert.Equal(new[] { "OSZ1", "OSZ2" }, Column("agnabbr").OrderBy(a => a));

            var filter = Find<ComboBox>(_form, "comboBoxFilter");
            filter.SelectedItem = filter.Items.Cast<DescriptionColumn>().Single(c => c.FieldStorage == "status");
            Find<TextBox>(_form, "textBoxFilter").Text = "Новый";
            Find<Button>(_form, "buttonRefresh").PerformClick();
            Assert.Equal(new[] { "OSZ1" }, Column("agnabbr"));

            Find<TextBox>(_form, "textBoxFilter").Text = "";
            // OnColumnHeaderMouseClick is protected, so it is called through reflection. A row
            // index of -1 marks a header click, and the expected result is an ascending sort by
            // status.
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Grid,
                new object[] { new DataGridViewCellMouseEventArgs(Grid.Columns["status"].Index, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
            Assert.Equal(new[] { "Готов к отправке", "Новый" }, Column("status"));
        }

        private void EditParameters(string address, bool ok)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires while the modal
            // dialog runs its own message loop. The timer has to start before the click below,
            // because that click does not return until the dialog closes.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<fmParameters>().FirstOrDefault(f => f.Visible);
                // The dialog may not be visible yet on the first tick, so the handler simply waits
                // for a later tick.
                if (dialog == null)
                    return;
                // The timer stops before the dialog is filled in, so no later tick acts on this
                // dialog again.
                timer.Stop();
                Assert.Equal("Дополнительная", dialog.mainTabControl.TabPages.Cast<TabPage>().Last().Text);
                Find<TextBox>(dialog, "addressTextBox").Text = address;
                Find<TextBox>(dialog, "loginTextBox").Text = "osz";
                Find<TextBox>(dialog, "passwordTextBox").Text = "pass-1";
                Find<TextBox>(dialog, "pakagesenderTextBox").Text = "OSZ1";
                Find<CheckBox>(dialog, "logingCheckBox").Checked = true;
                Find<TextBox>(dialog, "logingFolderTextBox").Text = "/tmp/egisso-log";
                Find<Button>(dialog, ok ? "buttonOk" : "buttonCancel").PerformClick();
            };
            timer.Start();
            Find<Button>(_form, "buttonParameters").PerformClick();
        }

        [Fact]
        public void ParametersAreStoredProtectedOnOkAndLeftOnCancel()
        {
            EditParameters("http://127.0.0.1:9/egisso", true);

            Assert.Equal("http://127.0.0.1:9/egisso", ContextService.GetValue(Constant.NameAddressWEBserver));
            Assert.Equal("pass-1", ContextService.GetValue(Constant.NamePasswordWEBserver));
            Assert.Equal(true, ContextService.GetValue(Constant.NameLoging));
            string saved = File.ReadAllText(_configFile);
            // The saved section must be marked as protected, and the password must not appear as
            // plain text.
            Assert.Contains("configProtectionProvider=\"DataProtectionConfigurationProvider\"", saved);
            Assert.DoesNotContain("pass-1", saved);

            EditParameters("http://127.0.0.1:10/other", false);
            Assert.Equal("http://127.0.0.1:9/egisso", ContextService.GetValue(Constant.NameAddressWEBserver));
            // After Cancel, both the value in memory and the file stay byte-for-byte as they were
            // after OK.
            Assert.Equal(saved, File.ReadAllText(_configFile));

            // A new read of the config, as at the next start, decrypts the saved values
            var settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
            Assert.Equal("pass-1", settings[Constant.NamePasswordWEBserver].Value);
            Assert.Equal("true", settings[Constant.NameLoging].Value);
        }

        [Fact]
        public void UploadsTheMarkedBatchFromTheWindow()
        {
            ContextService.SetValue(Constant.NameAddressWEBserver, _service.Address);
            ContextService.SetValue(Constant.NameLoginWEBserver, EgissoService.Login);
            ContextService.SetValue(Constant.NamePasswordWEBserver, EgissoService.Password);
            ContextService.SetValue(Constant.NamePakageSender, "OSZ2");
            // Each row's Tag holds the batch id as a long. Only the row for batch 2 gets its mark
            // checkbox set.
            Grid.Rows.Cast<DataGridViewRow>().Single(r => (long)r.Tag == 2).Cells["columnMark"].Value = true;

            Find<Button>(_form, "buttonUpload").PerformClick();

            var messages = Find<ListBox>(_form, "listBoxMessages");
            // Once the upload completes, the batch 2 row is gone and only the OSZ1 row is left in
            // the grid.
            WaitFor(() => Column("agnabbr").SequenceEqual(new[] { "OSZ1" }));
            Assert.Contains("[End] Загрузка завершена успешно. (Rn 2)", messages.Items.Cast<string>());
            Assert.Equal("Ожидание", Find<StatusStrip>(_form, "statusStrip").Items["labelState"].Text);
            Assert.StartsWith("Подключение: Open", Find<StatusStrip>(_form, "statusStrip").Items["labelConnect"].Text);
        }

        [Fact]
        public void ChecksTheRuntimeRelease()
        {
            var messages = new List<string>();
            // This collects the message of each exception raised through
            // Application.ThreadException while the checks run.
            ThreadExceptionEventHandler handler = (sender, e) => messages.Add(e.Exception.Message);
            Application.ThreadException += handler;
            // Opened as Program opens it, so that both share one key
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32)
                       .OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\", true))
                try
                {
                    // With the registry as it was found, the check passes.
                    Assert.True(Program.CheckEnvironment());
                    // A lower Release value makes the check fail.
                    key.SetValue("Release", 461808);
                    Assert.False(Program.CheckEnvironment());
                    // A missing Release value also makes the check fail.
                    key.DeleteValue("Release");
                    Assert.False(Program.CheckEnvironment());
                }
                finally
                {
                    // A Release value is written back even if an assert above throws, and the
                    // handler is removed.
                    key.SetValue("Release", 528040);
                    Application.ThreadException -= handler;
                }
            // The messages arrive in the order of the two failed checks: first the low value, then
            // the missing value.
            Assert.Contains("4.7.2", messages[0]);
            Assert.StartsWith(".NET Framework Version 4.5 или выше не обнаружены", messages[1]);
        }
    }
}
