using System;

namespace SphEditor
{
partial class Form1
{
    private System.ComponentModel.IContainer components = null;
    internal System.Windows.Forms.ListBox SphList;
    internal System.Windows.Forms.Button BackBtn;
    internal System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    internal System.Windows.Forms.Button AddBtn;
    internal System.Windows.Forms.Button RenameBtn;
    internal System.Windows.Forms.Button delbtn;
        
    internal void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.SphList = new System.Windows.Forms.ListBox();
            this.BackBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.AddBtn = new System.Windows.Forms.Button();
            this.RenameBtn = new System.Windows.Forms.Button();
            this.delbtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
			// 
			// SphList
			// 
            this.SphList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SphList.BackColor = System.Drawing.Color.White;
            this.SphList.FormattingEnabled = true;
            this.SphList.Location = new System.Drawing.Point(1, 1);
            this.SphList.Name = "SphList";
            this.SphList.Size = new System.Drawing.Size(418, 394);
            this.SphList.TabIndex = 0;
			// 
			// BackBtn
			// 
            this.BackBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom)));
            this.BackBtn.Location = new System.Drawing.Point(333, 406);
            this.BackBtn.Name = "BackBtn";
            this.BackBtn.Size = new System.Drawing.Size(75, 23);
            this.BackBtn.TabIndex = 1;
            this.BackBtn.Text = "Назад";
            this.BackBtn.UseVisualStyleBackColor = true;
            this.BackBtn.Click += new System.EventHandler(this.BackBtn_Click);
			// 
			// tableLayoutPanel1
			// 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.02128F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.97872F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.Controls.Add(this.AddBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.RenameBtn, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.delbtn, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 401);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(259, 28);
            this.tableLayoutPanel1.TabIndex = 2;
			// 
			// AddBtn
			// 
            this.AddBtn.Location = new System.Drawing.Point(3, 3);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(73, 22);
            this.AddBtn.TabIndex = 0;
            this.AddBtn.Text = "Добавить";
            this.AddBtn.UseVisualStyleBackColor = true;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
			// 
			// RenameBtn
			// 
            this.RenameBtn.Location = new System.Drawing.Point(82, 3);
            this.RenameBtn.Name = "RenameBtn";
            this.RenameBtn.Size = new System.Drawing.Size(103, 22);
            this.RenameBtn.TabIndex = 1;
            this.RenameBtn.Text = "Переименовать";
            this.RenameBtn.UseVisualStyleBackColor = true;
            this.RenameBtn.Click += new System.EventHandler(this.RenameBtn_Click);
			// 
			// delbtn
			// 
            this.delbtn.Location = new System.Drawing.Point(191, 3);
            this.delbtn.Name = "delbtn";
            this.delbtn.Size = new System.Drawing.Size(65, 22);
            this.delbtn.TabIndex = 2;
            this.delbtn.Text = "Удалить";
            this.delbtn.UseVisualStyleBackColor = true;
            this.delbtn.Click += new System.EventHandler(this.delbtn_Click);
			// 
			// Form1
			// 
            this.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.ClientSize = new System.Drawing.Size(420, 441);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.BackBtn);
            this.Controls.Add(this.SphList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Редактор сфер использования";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
    }
    
    protected internal Form1()
    {
    }
    
}
}
