// Stand-in for the runtime library of the language this code was first written in (PABCSystem):
// no registry serves it, so this small replacement holds only the members the program calls.
// Text files are read and written as UTF-8 lines.
using System.IO;
using System.Text;

namespace PABCSystem
{
	public class Text
	{
		internal string path;
		internal StreamReader reader;
		internal StreamWriter writer;

		// The file stays open until Close.
		public void Reset() { reader = new StreamReader(path, Encoding.UTF8); }
		public void Rewrite() { writer = new StreamWriter(path, false, new UTF8Encoding(false)); }
		public void Write(string s) { writer.Write(s); }
		public void Writeln() { writer.WriteLine(); }
		public void Close() { reader?.Close(); writer?.Close(); }
	}

	public static class PABCSystem
	{
		public static void TextFileInit(ref Text f) { f = new Text(); }
		public static void Assign(Text f, string path) { f.path = path; }
		public static void Readln(Text f, ref string s) { s = f.reader.ReadLine(); }
		public static bool Eof(Text f) { return f.reader.EndOfStream; }
	}
}
