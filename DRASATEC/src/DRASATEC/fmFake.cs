/*
 * Hosts the main exchange-register grid form and adds a connection settings tab to the inherited
 * parameters dialog. The constructor borrows the first control of a fmTemplateParam form and
 * places it on a new tab of SFParam. It then registers six grid columns and fills the tab's fields
 * from appSettings through InitParamForm. When the dialog closes with OK, SfParamOnClosed reads
 * the same named fields back and pushes them into ContextService. It then writes them to the
 * executable's config file, with the appSettings section protected. Both directions find controls
 * by name, so the template must keep those control names.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DRASATECConsoleMU;
using DRASATECConsoleUI;
using UpdateBaseConsole;
using UpdateBaseUI;

namespace DRASATEC
{
    public partial class fmFake : FmBaseUi
    {
        private readonly Control m_parentControl;

        public fmFake()
        {

            #region Объявление компонентов
            labelHeadGrid.Text = "ЕГИССО. Реестр обмена";
            Update = new Update();
            Assembly = Assembly.GetExecutingAssembly();
            // Only the first top-level control of the template form is taken; adding it to the tab
            // below re-parents it, so it leaves the template form's collection.
            m_parentControl = new fmTemplateParam().Controls[0];
            TabPage tab= new TabPage { Text = "Дополнительная" , BorderStyle= BorderStyle.FixedSingle};
            tab.Controls.Add(m_parentControl);

            // Only the status column is marked for sorting and filtering; the other five are plain
            // added columns keyed by their storage field names.
            columnsService.AddColumn(new DescriptionColumn { Caption = "Статус", FieldStorage = "status", IsAddColumn = true, IsSortingColumn = true,IsFilter=true});
            columnsService.AddColumn(new DescriptionColumn { Caption = "Период С", FieldStorage = "dperiod_from", IsAddColumn = true });
            columnsService.AddColumn(new DescriptionColumn { Caption = "Период ПО", FieldStorage = "dperiod_to", IsAddColumn = true });
            columnsService.AddColumn(new DescriptionColumn { Caption = "Количество", FieldStorage = "NCNT_IN", IsAddColumn = true });
            columnsService.AddColumn(new DescriptionColumn { Caption = "Сумма", FieldStorage = "NSUM_IN", IsAddColumn = true });
            columnsService.AddColumn(new DescriptionColumn { Caption = "Дата выгрузки", FieldStorage = "dDATEEXPORT", IsAddColumn = true });
            // Runs only after all six descriptions have been registered with columnsService.
            AddColumns();

            
            SFParam.Closed += SfParamOnClosed;
            SFParam.Shown += SfParamOnShown;
            SFParam.mainTabControl.TabPages.Add(tab);

            // Must follow the assignment of m_parentControl, because InitParamForm searches that
            // control's tree for the named fields.
            InitParamForm();


            #endregion
        }

        private void SfParamOnShown(object sender, EventArgs e)
        {
     
        }


        private void SfParamOnClosed(object sender, EventArgs e)
        {
            // The sender is cast to fmParameters; any result other than OK, such as Cancel, leaves
            // both the context and the config file unchanged.
            if (((fmParameters)sender).DialogResult == DialogResult.OK)
            {
                // Controls.Find searches recursively and the first match is used; if a named
                // control is absent, indexing with [0] throws.
                string address = ((TextBox)m_parentControl.Controls.Find("addressTextBox", true)[0]).Text;
                string login = ((TextBox)m_parentControl.Controls.Find("loginTextBox", true)[0]).Text;
                string password = ((TextBox)m_parentControl.Controls.Find("passwordTextBox", true)[0]).Text;
                string pakagesender = ((TextBox)m_parentControl.Controls.Find("pakagesenderTextBox", true)[0]).Text;
                // The checkbox becomes the string "true" or "false", so the config file holds text
                // while ContextService gets the bool below.
                string loging = ((CheckBox)m_parentControl.Controls.Find("logingCheckBox", true)[0]).Checked ? "true" : "false";
                string logingFolder = ((TextBox)m_parentControl.Controls.Find("logingFolderTextBox", true)[0]).Text;

                ContextService.SetValue(Constant.NameAddressWEBserver, address); 
                ContextService.SetValue(Constant.NameLoginWEBserver, login);
                ContextService.SetValue(Constant.NamePasswordWEBserver, password);
                ContextService.SetValue(Constant.NamePakageSender, pakagesender);
                ContextService.SetValue(Constant.NameLoging, loging=="true");
                ContextService.SetValue(Constant.NameLogingFolder, logingFolder);

                // Opens the configuration file of the running executable rather than a per-user
                // file.
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = config.AppSettings.Settings;
                // Each setting is updated in place when its key exists and added otherwise, so a
                // first save on an empty appSettings creates all six keys.
                if (settings.AllKeys.Any(t => t == Constant.NameAddressWEBserver))
                    settings[Constant.NameAddressWEBserver].Value=address;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NameAddressWEBserver, address));


                if (settings.AllKeys.Any(t => t == Constant.NameLoginWEBserver))
                    settings[Constant.NameLoginWEBserver].Value = login;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NameLoginWEBserver, login));

                if (settings.AllKeys.Any(t => t == Constant.NamePasswordWEBserver))
                    settings[Constant.NamePasswordWEBserver].Value= password;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NamePasswordWEBserver, password));
                if (settings.AllKeys.Any(t => t == Constant.NamePakageSender))
                    settings[Constant.NamePakageSender].Value = pakagesender;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NamePakageSender, pakagesender));

                if (settings.AllKeys.Any(t => t == Constant.NameLoging))
                    settings[Constant.NameLoging].Value = loging;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NameLoging, loging));
                if (settings.AllKeys.Any(t => t == Constant.NameLogingFolder))
                    settings[Constant.NameLogingFolder].Value = logingFolder;
                else
                    settings.Add(new KeyValueConfigurationElement(Constant.NameLogingFolder, logingFolder));
                var appSettingsSection = config.AppSettings;
                // The appSettings section is encrypted with the DPAPI-based provider when it is
                // not yet protected; an already protected section is left as it is.
                if (!appSettingsSection.SectionInformation.IsProtected)
                    appSettingsSection.SectionInformation.ProtectSection("DataProtectionConfigurationProvider");
                // Modified mode writes only changed entries; RefreshSection then drops the cached
                // appSettings, so later ConfigurationManager.AppSettings reads see the new values.
                config.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }

        private void InitParamForm()
        {
            // A missing key yields null; the text box then shows empty text and ContextService
            // receives null.
            string address = ConfigurationManager.AppSettings[Constant.NameAddressWEBserver];
            ((TextBox)m_parentControl.Controls.Find("addressTextBox", true)[0]).Text = address;
            ContextService.SetValue(Constant.NameAddressWEBserver, address);

            string login = ConfigurationManager.AppSettings[Constant.NameLoginWEBserver];
            ((TextBox)m_parentControl.Controls.Find("loginTextBox", true)[0]).Text = login;
            ContextService.SetValue(Constant.NameLoginWEBserver, login);

            string password = ConfigurationManager.AppSettings[Constant.NamePasswordWEBserver];
            ((TextBox)m_parentControl.Controls.Find("passwordTextBox", true)[0]).Text = password;
            ContextService.SetValue(Constant.NamePasswordWEBserver, password);
            string pakagesender = ConfigurationManager.AppSettings[Constant.NamePakageSender];
            ((TextBox)m_parentControl.Controls.Find("pakagesenderTextBox", true)[0]).Text = pakagesender;
            ContextService.SetValue(Constant.NamePakageSender, pakagesender);

            // Only the exact lowercase string "true" checks the box, which matches what
            // SfParamOnClosed writes; a missing key or any other text reads as false.
            string loging = ConfigurationManager.AppSettings[Constant.NameLoging];
            ((CheckBox)m_parentControl.Controls.Find("logingCheckBox", true)[0]).Checked = (loging == "true");
            ContextService.SetValue(Constant.NameLoging, loging == "true");
            string logingFolder = ConfigurationManager.AppSettings[Constant.NameLogingFolder];
            ((TextBox)m_parentControl.Controls.Find("logingFolderTextBox", true)[0]).Text = logingFolder;
            ContextService.SetValue(Constant.NameLogingFolder, logingFolder);

        }
    }
}
