/*
 * Tests of the dictionary model with no window. They cover a save and load round trip, findwords
 * by entry type, case and spheres, and sphere edits together with the events they raise. Each test
 * builds its own dictionary from Sample. The assembly attribute turns off parallel runs for every
 * test class here, the window tests included.
 */
using System.IO;
using System.Linq;
using techdictmodule;
using Xunit;
using static techdictmodule.techdictmodule;
using findtype = techdictmodule.TechDict.findtype;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TechDict.Tests
{
	public class DictTests
	{
		/// <summary>
		/// A dictionary of four terms: two in "Электроника", one in "Механика", one with no sphere.
		/// </summary>
		internal static techdictmodule.TechDict Sample()
		{
			var d = new techdictmodule.TechDict();
			d.dictname = "Словарь электрика";
			d.addsphere("Электроника");
			d.addsphere("Механика");
			// The definition holds a perenos, so the round trip can check how a line break inside
			// a definition comes back.
			d.AddWord("Резистор", new article { define = "Элемент цепи" + perenos + "с сопротивлением", use = "Схемы", spheres = new[] { "Электроника" }, synonims = "Сопротивление" });
			d.AddWord("Транзистор", new article { spheres = new[] { "Электроника", "Механика" } });
			d.AddWord("Редуктор", new article { spheres = new[] { "Механика" } });
			d.AddWord("реле", new article());
			return d;
		}

		[Fact]
		public void SavedDictionaryLoadsAgainWithTheSameTermsAndSpheres()
		{
			var path = Path.GetTempFileName();
			Sample().save(path);
			var d = new techdictmodule.TechDict();
			d.load(path);
			Assert.Equal("Словарь электрика", d.dictname);
			Assert.Equal(new[] { "Электроника", "Механика" }, d.getspheres());
			var a = d.find("Резистор");
			// The perenos written in the definition is returned by find as \r\n.
			Assert.Equal("Элемент цепи\r\nс сопротивлением", a.define);
			Assert.Equal("Схемы", a.use);
			Assert.Equal("Сопротивление", a.synonims);
			Assert.Equal(new[] { "Электроника" }, a.spheres);
			Assert.Equal(new[] { "Электроника", "Механика" }, d.find("Транзистор").spheres);
			// An empty text with true as the fourth argument finds only реле, the one term with no
			// sphere.
			Assert.Equal(new[] { "реле" }, d.findwords("", findtype.EngOrRusStart, new string[0], true));
		}

		[Fact]
		public void FindwordsMatchesByEntryTypeCaseAndSpheres()
		{
			var d = Sample();
			var none = new string[0];
			// Case counts by default, so Ре misses реле. The next call passes true as its fifth
			// argument and also finds реле.
			Assert.Equal(new[] { "Редуктор", "Резистор" }, d.findwords("Ре", findtype.EngOrRusStart, none).OrderBy(x => x));
			Assert.Equal(new[] { "Редуктор", "Резистор", "реле" }, d.findwords("ре", findtype.EngOrRusStart, none, false, true).OrderBy(x => x));
			Assert.Equal(new[] { "Резистор", "Транзистор" }, d.findwords("зистор", findtype.ExpandedEntry, none).OrderBy(x => x));
			Assert.Empty(d.findwords("зистор", findtype.EngOrRusStart, none));
			// An entry type of 2, outside the two named ones, finds nothing here.
			Assert.Empty(d.findwords("Ре", 2, none));
			// A sphere list keeps only terms that have every sphere in it. Транзистор is the one
			// sample term in both Механика and Электроника.
			Assert.Equal(new[] { "Транзистор" }, d.findwords("", findtype.ExpandedEntry, new[] { "Механика", "Электроника" }));
			// With true as the fourth argument the result is реле alone, even though a sphere list
			// is given.
			Assert.Equal(new[] { "реле" }, d.findwords("", findtype.ExpandedEntry, new[] { "Механика" }, true));
		}

		[Fact]
		public void SphereEditsReachEveryTermAndRaiseTheirEvents()
		{
			var d = Sample();
			var log = "";
			d.dictchange += () => log += "change;";
			d.sphrenamed += (o, n) => log += "rename " + o + ">" + n + ";";
			d.sphremoved += s => log += "remove " + s + ";";
			// Adding an existing sphere returns false and raises no event, which the final log
			// confirms.
			Assert.False(d.addsphere("Механика"));
			// The grdiv inside the name is dropped, so the sphere is stored as Химия; the next
			// line depends on this.
			Assert.True(d.addsphere("Хим" + grdiv + "ия"));
			// Renaming onto an existing sphere and renaming a missing sphere both return false and
			// log nothing.
			Assert.False(d.editsph("Химия", "Механика"));
			Assert.False(d.editsph("Физика", "Оптика"));
			Assert.True(d.editsph("Электроника", "Радио"));
			d.dellsphere("Механика");
			// Радио takes the place of Электроника in the list. Removing Механика drops it from
			// the list and from every term, which empties Редуктор's spheres.
			Assert.Equal(new[] { "Радио", "Химия" }, d.getspheres());
			Assert.Equal(new[] { "Радио" }, d.find("Транзистор").spheres);
			Assert.Empty(d.find("Редуктор").spheres);
			// Three changes in all: one from the add, one before the rename event, and one before
			// the remove event.
			Assert.Equal("change;change;rename Электроника>Радио;change;remove Механика;", log);
		}
	}
}
