/*
 * Modal prompt for one line of text. Enter or OK copies the box into usertext, while Escape or
 * Cancel leaves usertext empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GetText
{
	public class Form1 : Form
	{
		internal Label PromptLabel;
		internal TextBox TextBox1;
		internal Button OkBtn;
		internal Button CancelBtn;
		public string usertext = "";
		
		internal void InitializeComponent()
		{
			PromptLabel = new Label();
			TextBox1 = new TextBox();
			OkBtn = new Button();
			CancelBtn = new Button();
			PromptLabel.AutoSize = true;
			PromptLabel.Location = new Point(10,10);
			TextBox1.Location = new Point(10,32);
			TextBox1.Width = 300;
			OkBtn.Text = "OK";
			OkBtn.Location = new Point(154,64);
			OkBtn.Click+= OkBtn_Click;
			CancelBtn.Text = "Отмена";
			CancelBtn.Location = new Point(235,64);
			CancelBtn.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] {PromptLabel,TextBox1,OkBtn,CancelBtn});
			this.AcceptButton = OkBtn;
			this.CancelButton = CancelBtn;
			this.ClientSize = new Size(320,98);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Словарь";
		}
		
		public Form1(string prompt, string text)
		{
			InitializeComponent();
			PromptLabel.Text = prompt;
			TextBox1.Text = text;
		}
		
		internal void OkBtn_Click(System.Object sender, EventArgs e)
		{
			usertext = TextBox1.Text;
			this.DialogResult = DialogResult.OK;
		}
	}
}
