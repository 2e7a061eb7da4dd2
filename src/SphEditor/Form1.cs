/*
 * Shows the usage spheres of a TechDict passed to the constructor and lets the user add, rename or
 * delete them. Add and rename read a name through a GetText dialog, validate it and then call the
 * dictionary; delete calls it directly. After each change the list box is rebound to a new
 * getspheres() result, because that method returns a clone and the previously bound array never
 * sees the change.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SphEditor
{
public partial class Form1 : Form
{
    /// <summary>
    /// Dictionary shared with the caller: edits made here change it directly and raise its own
    /// events.
    /// </summary>
    internal techdictmodule.TechDict d;
    internal void BackBtn_Click(object sender, EventArgs e)
    {
        Close();
    }
    
    
    internal void AddBtn_Click(object sender, EventArgs e)
    {
        using var gt=new GetText.Form1("Введите имя новой сферы","");
        if(gt.ShowDialog() != DialogResult.OK) return;
        // A name of only spaces trims to length 0 and is rejected, as is any name IsStringCorrect
        // refuses; duplicates are checked separately below.
        if(gt.usertext.Trim(' ').Length==0||
        !techdictmodule.techdictmodule.IsStringCorrect(gt.usertext))
        {
            MessageBox.Show("Имя сферы использования не может быть пустым(в т.ч содержать одни пробелы)или включать служебные ASCII символы","Ошибочка", MessageBoxButtons.OK);
        }
        else if(d.getspheres().Contains(gt.usertext))
        {
            MessageBox.Show(this, "Такая сфера уже есть в словаре","Ошибочка", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else
        {
            d.addsphere(gt.usertext);
            SphList.DataSource=d.getspheres();
        }
    }
    
    internal void RenameBtn_Click(object sender, EventArgs e)
    {
        // Returning on an empty list or no selection keeps SelectedIndex from being -1 when Items
        // is indexed below.
        if(SphList.Items.Count==0||SphList.SelectedIndex==-1) return;
        // The dialog is prefilled with the selected sphere's current name.
        using var gt=new GetText.Form1("Введите новое имя сферы",SphList.Items[SphList.SelectedIndex].ToString());
        if (gt.ShowDialog() != DialogResult.OK) return;
        if(gt.usertext.Trim(' ').Length==0||!techdictmodule.techdictmodule.IsStringCorrect(gt.usertext))
{
    MessageBox.Show("Имя сферы использования не может быть пустым(в т.ч содержать одни пробелы)или включать служебные ASCII символы","Ошибочка", MessageBoxButtons.OK);
}
else if (d.getspheres().Contains(gt.usertext))
{
    MessageBox.Show("Такая сфера уже есть в словаре","Ошибочка", MessageBoxButtons.OK);
}
else
{
d.editsph(SphList.Items[SphList.SelectedIndex].ToString(),gt.usertext);
SphList.DataSource=d.getspheres();
    }
    
    
}
    internal void delbtn_Click(object sender, EventArgs e)
    {
        if(SphList.Items.Count==0||SphList.SelectedIndex==-1) return;
        d.dellsphere(SphList.Items[SphList.SelectedIndex].ToString());
        SphList.DataSource=d.getspheres();
    }
    
    
    /// <summary>
    /// SphList exists only after InitializeComponent has run, so binding must come after it.
    /// </summary>
    public Form1(techdictmodule.TechDict d)
    {
        this.d=d;
        InitializeComponent();
        SphList.DataSource=d.getspheres();
    }
}
}
