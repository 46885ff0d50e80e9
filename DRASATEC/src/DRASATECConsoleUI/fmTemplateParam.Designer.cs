namespace DRASATECConsoleUI
{
    partial class fmTemplateParam
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelParam = new System.Windows.Forms.Panel();
            this.addressLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.loginLabel = new System.Windows.Forms.Label();
            this.loginTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.pakagesenderLabel = new System.Windows.Forms.Label();
            this.pakagesenderTextBox = new System.Windows.Forms.TextBox();
            this.logingLabel = new System.Windows.Forms.Label();
            this.logingCheckBox = new System.Windows.Forms.CheckBox();
            this.logingFolderLabel = new System.Windows.Forms.Label();
            this.logingFolderTextBox = new System.Windows.Forms.TextBox();
            this.panelParam.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelParam
            // 
            this.panelParam.Controls.Add(this.addressLabel);
            this.panelParam.Controls.Add(this.addressTextBox);
            this.panelParam.Controls.Add(this.loginLabel);
            this.panelParam.Controls.Add(this.loginTextBox);
            this.panelParam.Controls.Add(this.passwordLabel);
            this.panelParam.Controls.Add(this.passwordTextBox);
            this.panelParam.Controls.Add(this.pakagesenderLabel);
            this.panelParam.Controls.Add(this.pakagesenderTextBox);
            this.panelParam.Controls.Add(this.logingLabel);
            this.panelParam.Controls.Add(this.logingCheckBox);
            this.panelParam.Controls.Add(this.logingFolderLabel);
            this.panelParam.Controls.Add(this.logingFolderTextBox);
            this.panelParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelParam.Name = "panelParam";
            this.panelParam.TabIndex = 0;
            // 
            // addressLabel
            // 
            this.addressLabel.AutoSize = true;
            this.addressLabel.Location = new System.Drawing.Point(10, 15);
            this.addressLabel.Name = "addressLabel";
            this.addressLabel.TabIndex = 0;
            this.addressLabel.Text = "Адрес WEB сервиса";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(140, 12);
            this.addressTextBox.Size = new System.Drawing.Size(260, 20);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.TabIndex = 1;
            // 
            // loginLabel
            // 
            this.loginLabel.AutoSize = true;
            this.loginLabel.Location = new System.Drawing.Point(10, 45);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.TabIndex = 2;
            this.loginLabel.Text = "Логин";
            // 
            // loginTextBox
            // 
            this.loginTextBox.Location = new System.Drawing.Point(140, 42);
            this.loginTextBox.Size = new System.Drawing.Size(260, 20);
            this.loginTextBox.Name = "loginTextBox";
            this.loginTextBox.TabIndex = 3;
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(10, 75);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "Пароль";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(140, 72);
            this.passwordTextBox.Size = new System.Drawing.Size(260, 20);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.UseSystemPasswordChar = true;
            // 
            // pakagesenderLabel
            // 
            this.pakagesenderLabel.AutoSize = true;
            this.pakagesenderLabel.Location = new System.Drawing.Point(10, 105);
            this.pakagesenderLabel.Name = "pakagesenderLabel";
            this.pakagesenderLabel.TabIndex = 6;
            this.pakagesenderLabel.Text = "Отправитель пакетов";
            // 
            // pakagesenderTextBox
            // 
            this.pakagesenderTextBox.Location = new System.Drawing.Point(140, 102);
            this.pakagesenderTextBox.Size = new System.Drawing.Size(260, 20);
            this.pakagesenderTextBox.Name = "pakagesenderTextBox";
            this.pakagesenderTextBox.TabIndex = 7;
            // 
            // logingLabel
            // 
            this.logingLabel.AutoSize = true;
            this.logingLabel.Location = new System.Drawing.Point(10, 135);
            this.logingLabel.Name = "logingLabel";
            this.logingLabel.TabIndex = 8;
            this.logingLabel.Text = "Логирование";
            // 
            // logingCheckBox
            // 
            this.logingCheckBox.Location = new System.Drawing.Point(140, 132);
            this.logingCheckBox.Size = new System.Drawing.Size(260, 20);
            this.logingCheckBox.Name = "logingCheckBox";
            this.logingCheckBox.TabIndex = 9;
            this.logingCheckBox.Text = "Сохранять запросы и ответы";
            // 
            // logingFolderLabel
            // 
            this.logingFolderLabel.AutoSize = true;
            this.logingFolderLabel.Location = new System.Drawing.Point(10, 165);
            this.logingFolderLabel.Name = "logingFolderLabel";
            this.logingFolderLabel.TabIndex = 10;
            this.logingFolderLabel.Text = "Каталог логирования";
            // 
            // logingFolderTextBox
            // 
            this.logingFolderTextBox.Location = new System.Drawing.Point(140, 162);
            this.logingFolderTextBox.Size = new System.Drawing.Size(260, 20);
            this.logingFolderTextBox.Name = "logingFolderTextBox";
            this.logingFolderTextBox.TabIndex = 11;
            // 
            // fmTemplateParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 200);
            this.Controls.Add(this.panelParam);
            this.Name = "fmTemplateParam";
            this.Text = "fmTemplateParam";
            this.panelParam.ResumeLayout(false);
            this.panelParam.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelParam;
        private System.Windows.Forms.Label addressLabel;
        private System.Windows.Forms.TextBox addressTextBox;
        private System.Windows.Forms.Label loginLabel;
        private System.Windows.Forms.TextBox loginTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label pakagesenderLabel;
        private System.Windows.Forms.TextBox pakagesenderTextBox;
        private System.Windows.Forms.Label logingLabel;
        private System.Windows.Forms.CheckBox logingCheckBox;
        private System.Windows.Forms.Label logingFolderLabel;
        private System.Windows.Forms.TextBox logingFolderTextBox;
    }
}
