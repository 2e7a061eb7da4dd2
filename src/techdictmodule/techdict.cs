/*
 * Holds a terminology dictionary: a map from term to article, a list of usage spheres and a name,
 * loaded from and saved to a text file through PABCSystem text routines. Sphere edits are applied
 * both to the dictionary's sphere list and to every article's spheres, then reported through
 * dictchange and, for rename and removal, through sphrenamed or sphremoved. findwords scans the
 * term keys by substring position and filters them by spheres. save writes the same line layout
 * that load reads back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PT=PABCSystem.PABCSystem;
using static techdictmodule.techdictmodule;
namespace techdictmodule
{
//W.T.D общий обьект-словарь
public class TechDict
{
    //F.Типы вхождения слова для findwords
    public static class findtype
    {
        public const int EngOrRusStart=1;
        public const int ExpandedEntry=3;
    }
    /// <summary>
    /// Term to article map; AddWord stores copies and find returns copies.
    /// </summary>
    internal Dictionary<string,article> d;
    /// <summary>
    /// Dictionary-level sphere list; getspheres hands out clones, so callers never hold this array
    /// itself.
    /// </summary>
    internal string[] spheres;
    internal string name;
        public void initname()
        {
            if(string.IsNullOrEmpty(name)) name="";
        }
public TechDict()
{
    initname();
    d=new Dictionary<string,article>();
            // Array.Resize on a null reference creates a zero-length array, so spheres starts
            // empty rather than null.
            Array.Resize(ref spheres,0);
        }
//W.Загружать ранее созданный словарь.
public void load(string path)
{
    PABCSystem.Text sw=null;
    var s="";
    PT.TextFileInit(ref sw);
    spheres=new string[0];
    PT.Assign(sw,path);
    sw.Reset();
    // The first line holds the name and the sphere list separated by grdiv; spheres inside are
    // split by wrddiv, and an empty field keeps the empty array set above.
    PT.Readln(sw,ref s);
    var n=s.Split(grdiv);
    name=n[0];
    if(n[1]!="") spheres=n[1].Split(wrddiv);
    d=new Dictionary<string,article>();
    // Each further line is one term: key, define, use, spheres and synonyms, in the order save
    // writes them.
    while(!PT.Eof(sw))
    {
    PT.Readln(sw,ref s);
    n=s.Split(grdiv);
    var art=new article();
        art.define=n[1];
        art.use=n[2];
        if(n[3]!="") art.spheres=n[3].Split(wrddiv);
        art.synonims=n[4];
    // A key repeated in the file overwrites the earlier entry.
    d[n[0]]=art;
    }
    sw.Close();
}
//SS Имя словаря
public string dictname
{
    get
    {
        return this.name;
    }
    set
    {
            setname(value);
    }
}
public event dictchanged dictchange;
internal void setname(string newname)
{
    this.name=newname;
    if(dictchange!=null) dictchange();
}
//W.Удалить термин из словаря
public void dellword(string wrd)
{
    if (d.ContainsKey(wrd))
    {
        d.Remove(wrd);
        if(dictchange!=null) dictchange();
    }
}
//F.Проверяет, есть ли термин в словаре
public bool indict(string wrd)
{
    return d.ContainsKey(wrd);
}
//W.Добавить термин
public void AddWord(string wrd, article art)
{
        // The key, text fields and spheres all pass through dellServiseSymb, and a copy is stored,
        // so later changes to art do not reach the dictionary.
        wrd=dellServiseSymb(wrd);
        d[wrd]=art.GetCopy();
        d[wrd].define=dellServiseSymb(d[wrd].define);
        d[wrd].use=dellServiseSymb(d[wrd].use);
        d[wrd].synonims=dellServiseSymb(d[wrd].synonims);
        for(var i=0;i<=d[wrd].spheres.Length-1;++i)
        {
            d[wrd].spheres[i]=dellServiseSymb(d[wrd].spheres[i]);
        }
    if(dictchange!=null) dictchange();
}
 public string[] getspheres()
 {
   return (string[])spheres.Clone();
}
//F.Получить термин со всеми полями
public article find(string wrd)
{
    // Throws KeyNotFoundException for a missing term; indict can be checked first. On the copy,
    // perenos characters in use and define become CRLF line breaks.
    var res=d[wrd].GetCopy();
    res.use=res.use.Replace(char.ToString(perenos),"\r\n");
    res.define=res.define.Replace(char.ToString(perenos),"\r\n");
return res;
}
public event sphrmvd sphremoved;
public event sphrnm sphrenamed;
 //F Найти термины по подстроке и области определения
public List<string> findwords(string subword,int entrytype, string[] userspheres, bool nosph=false, bool ignorreg=false)
{
    List<string> li;
    var wrd="";
    li=new List<string>();
    // With ignorreg both the search text and each key are lowercased, but the original key s is
    // what goes into the result.
    if(ignorreg) subword=subword.ToLower();
    Dictionary<string,article>.KeyCollection keys=d.Keys;
    string s="";
    foreach(string key in keys)
    {
        s=key;
        if(ignorreg) wrd=s.ToLower();
        else   wrd=s;
        // EngOrRusStart needs a position result of 1, ExpandedEntry any nonzero one, and case 2
        // matches nothing. With nosph only terms with no spheres qualify; otherwise issubset on
        // userspheres and the term's spheres decides.
        switch(entrytype)
        {
            case findtype.EngOrRusStart://поиск в начале строки
        if(position(subword,wrd)==1)
        {
            if (nosph)
            {
                if(d[s].spheres.Length==0) li.Add(s);
            }
            else
            {
                if(issubset(userspheres, d[s].spheres)) li.Add(s);
            }
        }
            break;
            case 2:
            break;
            case findtype.ExpandedEntry://поиск по подстроке
            if(position(subword,wrd)!=0)
            {
                if (nosph)
                    {
                    if(d[s].spheres.Length==0) li.Add(s);
                    }
                    else
                {
                    if(issubset(userspheres, d[s].spheres)) li.Add(s);
                    }
            }
            break;
        }
    }
    return li;
}
//W.Сохранить словарь в файл
public void save(string path)
{
    PABCSystem.Text sw=null;
    var s="";
    var l="";
    PT.TextFileInit(ref sw);
    PT.Assign(sw,path);
    sw.Rewrite();
    // Spheres are joined with wrddiv between them and none after the last, so two spheres a and b
    // give a, wrddiv, b.
    for(var i = 0; i <= spheres.Length-1; ++i)
        {
            l += spheres[i];
            if (i != spheres.Length-1) l += wrddiv;
        }
    s=name+grdiv+l;
    sw.Write(s);
    Dictionary<string,article>.KeyCollection keys=d.Keys;
    string wrd="";
    foreach(string key in keys)
    {
        wrd=key;
        // The line break is written before each term rather than after, so the file ends without
        // one and load's Eof loop meets no empty last line.
        sw.Writeln();
        s="";
        l="";
        s += wrd + grdiv + d[wrd].define + grdiv + d[wrd].use + grdiv;
        for(var i = 0; i <= d[wrd].spheres.Length-1; ++i)
        {
            l += d[wrd].spheres[i];
            if (i != d[wrd].spheres.Length-1) l += wrddiv;
        }
        s += l+grdiv;
       s += d[wrd].synonims;
        sw.Write(s);
    }
    sw.Close();
}
//W.добавить сферу исп
public bool addsphere(string sphere)
{
    // Separator characters are removed so the name cannot break the file layout; the duplicate
    // check then uses the stripped name.
    sphere=sphere.Replace(char.ToString(grdiv),"");
    sphere=sphere.Replace(char.ToString(wrddiv),"");
    sphere=sphere.Replace(char.ToString(perenos),"");
    bool res;
    if(!spheres.Contains(sphere))
        {
            Array.Resize(ref spheres,spheres.Length+1);
        spheres[spheres.Length-1]=sphere;
        res=true;
        if(dictchange!=null) dictchange();
        }
            else res=false;
    return res;
}
 //W.переименовать заданную сферу исп
public bool editsph(string oldsph, string newsph)
{
    newsph=newsph.Replace(char.ToString(grdiv),"");
    newsph=newsph.Replace(char.ToString(wrddiv),"");
    newsph=newsph.Replace(char.ToString(perenos),"");
    bool res;
    // Fails if the new name is taken or the old one is absent.
    if(!spheres.Contains(newsph) && spheres.Contains(oldsph))
    {
        for(var i=0; i<spheres.Length;++i)
        {
            if (spheres[i]==oldsph)
            {
                spheres[i]=newsph;
                break;
            }
        }
        Dictionary<string,article>.KeyCollection keys=d.Keys;
        string wrd="";
        foreach(string key in keys)
        {
            wrd=key;
        // Only the first matching entry in each article is renamed, just as the loop above
        // replaces one entry in spheres.
        for(var i=0; i<d[wrd].spheres.Length;++i)
        {
            if (d[wrd].spheres[i]==oldsph)
            {
                d[wrd].spheres[i]=newsph;
                break;
            }
        }
    }
    // dictchange fires before sphrenamed, and both only on success.
    res=true;
    if(dictchange!=null) dictchange();
    if(sphrenamed!=null) sphrenamed(oldsph, newsph);
    }
    else res=false;
    return res;
}
//W.удалить указанную сферу исп
public void dellsphere(string sphere)
{
    if(spheres.Contains(sphere))
    {
        // The arrays returned by dellFirstEntry replace the spheres fields of the dictionary and
        // of each affected article; the dictionary entries themselves are not reassigned while
        // keys are enumerated.
        spheres=dellFirstEntry(sphere,spheres);
    Dictionary<string,article>.KeyCollection keys=d.Keys;
        string wrd="";
        foreach(string key in keys)
        {
            wrd=key;
                if(d[wrd].spheres.Contains(sphere))
                {
                    d[wrd].spheres=dellFirstEntry(sphere,d[wrd].spheres);
                }
        }
       if(dictchange!=null) dictchange();
       if(sphremoved!=null) sphremoved(sphere);
    }
}
}
}
