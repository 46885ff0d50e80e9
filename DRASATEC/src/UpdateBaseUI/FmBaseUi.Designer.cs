namespace UpdateBaseUI
{
    partial class FmBaseUi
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
            this.labelHeadGrid = new System.Windows.Forms.Label();
            this.panelTools = new System.Windows.Forms.Panel();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.buttonParameters = new System.Windows.Forms.Button();
            this.labelFilter = new System.Windows.Forms.Label();
            this.comboBoxFilter = new System.Windows.Forms.ComboBox();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.columnMark = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.listBoxMessages = new System.Windows.Forms.ListBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.labelState = new System.Windows.Forms.ToolStripStatusLabel();
            this.labelConnect = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHeadGrid
            // 
            this.labelHeadGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelHeadGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelHeadGrid.Name = "labelHeadGrid";
            this.labelHeadGrid.Size = new System.Drawing.Size(900, 28);
            this.labelHeadGrid.TabIndex = 0;
            this.labelHeadGrid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelTools
            // 
            this.panelTools.Controls.Add(this.buttonRefresh);
            this.panelTools.Controls.Add(this.buttonUpload);
            this.panelTools.Controls.Add(this.buttonParameters);
            this.panelTools.Controls.Add(this.labelFilter);
            this.panelTools.Controls.Add(this.comboBoxFilter);
            this.panelTools.Controls.Add(this.textBoxFilter);
            this.panelTools.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTools.Name = "panelTools";
            this.panelTools.Size = new System.Drawing.Size(900, 36);
            this.panelTools.TabIndex = 1;
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(6, 6);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(90, 23);
            this.buttonRefresh.TabIndex = 0;
            this.buttonRefresh.Text = "Обновить";
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonUpload
            // 
            this.buttonUpload.Location = new System.Drawing.Point(102, 6);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(90, 23);
            this.buttonUpload.TabIndex = 1;
            this.buttonUpload.Text = "Выгрузить";
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // buttonParameters
            // 
            this.buttonParameters.Location = new System.Drawing.Point(198, 6);
            this.buttonParameters.Name = "buttonParameters";
            this.buttonParameters.Size = new System.Drawing.Size(90, 23);
            this.buttonParameters.TabIndex = 2;
            this.buttonParameters.Text = "Параметры";
            this.buttonParameters.Click += new System.EventHandler(this.buttonParameters_Click);
            // 
            // labelFilter
            // 
            this.labelFilter.AutoSize = true;
            this.labelFilter.Location = new System.Drawing.Point(310, 11);
            this.labelFilter.Name = "labelFilter";
            this.labelFilter.TabIndex = 3;
            this.labelFilter.Text = "Фильтр:";
            // 
            // comboBoxFilter
            // 
            this.comboBoxFilter.DisplayMember = "Caption";
            this.comboBoxFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilter.Location = new System.Drawing.Point(370, 7);
            this.comboBoxFilter.Name = "comboBoxFilter";
            this.comboBoxFilter.Size = new System.Drawing.Size(150, 21);
            this.comboBoxFilter.TabIndex = 4;
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Location = new System.Drawing.Point(526, 7);
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Size = new System.Drawing.Size(200, 20);
            this.textBoxFilter.TabIndex = 5;
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnMark});
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.TabIndex = 2;
            this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            // 
            // columnMark
            // 
            this.columnMark.HeaderText = "";
            this.columnMark.Name = "columnMark";
            this.columnMark.Width = 30;
            // 
            // listBoxMessages
            // 
            this.listBoxMessages.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listBoxMessages.Name = "listBoxMessages";
            this.listBoxMessages.Size = new System.Drawing.Size(900, 121);
            this.listBoxMessages.TabIndex = 3;
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelState,
            this.labelConnect});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 4;
            // 
            // labelState
            // 
            this.labelState.Name = "labelState";
            this.labelState.Text = "Ожидание";
            // 
            // labelConnect
            // 
            this.labelConnect.Name = "labelConnect";
            this.labelConnect.Text = "Подключение: Closed";
            // 
            // FmBaseUi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 500);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.listBoxMessages);
            this.Controls.Add(this.panelTools);
            this.Controls.Add(this.labelHeadGrid);
            this.Controls.Add(this.statusStrip);
            this.Name = "FmBaseUi";
            this.Text = "FmBaseUi";
            this.panelTools.ResumeLayout(false);
            this.panelTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        protected System.Windows.Forms.Label labelHeadGrid;
        private System.Windows.Forms.Panel panelTools;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.Button buttonParameters;
        private System.Windows.Forms.Label labelFilter;
        private System.Windows.Forms.ComboBox comboBoxFilter;
        private System.Windows.Forms.TextBox textBoxFilter;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnMark;
        private System.Windows.Forms.ListBox listBoxMessages;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel labelState;
        private System.Windows.Forms.ToolStripStatusLabel labelConnect;
    }
}
