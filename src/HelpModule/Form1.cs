/*
 * Resizable window showing fixed, read-only help text for the dictionary.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HelpModule
{
	public class Form1 : Form
	{
		internal TextBox HelpText;
		
		internal void InitializeComponent()
		{
			HelpText = new TextBox();
			HelpText.Multiline = true;
			HelpText.ReadOnly = true;
			HelpText.ScrollBars = ScrollBars.Vertical;
			HelpText.Dock = DockStyle.Fill;
			HelpText.Font = new Font("Times New Roman",12f);
			HelpText.Lines = new string[] {
				"Словарь технических терминов.",
				"",
				"Файл: «Создать» открывает новый словарь, «Загрузить» - словарь из файла .dict, «Сохранить» и «Сохранить как» записывают словарь текущей вкладки в файл.",
				"Изменить: «Добавить слово» - новый термин с определением, применением, сферами применения и синонимами; «Области применения» - добавить, переименовать или удалить сферу; «Переименовать словарь» - сменить имя словаря.",
				"",
				"Поиск: введите начало или часть слова и нажмите «Поиск». «Игнор. регистр» не различает большие и малые буквы; «Тип вхождения слова» - слово начинается на текст или просто содержит его; «Какие сферы применения» - любые, только термины без сферы или свой список, выбранный кнопкой «Выбрать сферы».",
				"",
				"Щелчок по найденному термину открывает статью: «Изменить» правит термин, «Удалить» убирает его из словаря, «Назад» возвращает к поиску.",
				"",
				"Вкладка словаря закрывается двойным щелчком правой кнопки мыши по её заголовку."};
			this.Controls.Add(HelpText);
			this.ClientSize = new Size(500,360);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Справка";
		}
		
		public Form1()
		{
			InitializeComponent();
		}
	}
}
