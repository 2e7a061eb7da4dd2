using System;
using System.Linq;
namespace techdictmodule
{
public delegate void dictchanged();
public delegate void sphrmvd(string sphere);
public delegate void sphrnm(string oldsph, string newsph);
//W.T.D статья словаря: определение, применение, сферы и синонимы термина
public class article
{
    public string define="";
    public string use="";
    public string synonims="";
    public string[] spheres=new string[0];
    //F.Копия статьи со своим массивом сфер
    public article GetCopy()
    {
        var a=(article)MemberwiseClone();
        a.spheres=(string[])spheres.Clone();
        return a;
    }
}
public static class techdictmodule
{
    // grdiv divides the fields of a line of a .dict file, wrddiv the spheres, and perenos stands
    // for a line break inside a definition or use.
    public const char grdiv='\x1D';
    public const char wrddiv='\x1F';
    public const char perenos='\x1E';
    //F.Нет ли в строке служебных ASCII символов
    public static bool IsStringCorrect(string s)
    {
        return !s.Any(c => c<' ');
    }
    //F.Строка без символов, ломающих разметку файла; perenos остаётся
    public static string dellServiseSymb(string s)
    {
        return new string(s.Where(c => c!=grdiv && c!=wrddiv && c!='\r' && c!='\n').ToArray());
    }
    //F.Место первого вхождения sub в s с 1, 0 если нет
    public static int position(string sub, string s)
    {
        return s.IndexOf(sub, StringComparison.Ordinal)+1;
    }
    //F.Все ли элементы a есть в b
    public static bool issubset(string[] a, string[] b)
    {
        return a.All(b.Contains);
    }
    //F.Новый массив без первого элемента, равного x
    public static string[] dellFirstEntry(string x, string[] arr)
    {
        var i=Array.IndexOf(arr, x);
        return arr.Where((s, k) => k!=i).ToArray();
    }
}
}
