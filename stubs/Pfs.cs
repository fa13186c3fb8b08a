// Stand-in for the PFS library (namespace DHI.PFS), which no registry here serves. It holds only
// what DfsReverse calls, and writes and reads PFS text: "[Name]" opens a section, "EndSect  // Name"
// closes it, "Keyword = value, value" lines, file names between | bars, numbers in the invariant
// culture. Indexes count from 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DHI.PFS
{
    public class PFSParameter
    {
        readonly string _text;
        readonly string _folder;

        internal PFSParameter(string text, string folder)
        {
            _text = text;
            _folder = folder;
        }

        internal string Text { get { return _text; } }

        /// <summary>A relative name is resolved against the folder of the .pfs file.</summary>
        public string ToFileNamePath()
        {
            string path = _text.Trim('|');
            return _folder == null || Path.IsPathRooted(path) ? path : Path.GetFullPath(Path.Combine(_folder, path));
        }

        public double ToDouble()
        {
            return double.Parse(_text, CultureInfo.InvariantCulture);
        }
    }

    public class PFSKeyword
    {
        internal readonly string Name;
        internal readonly List<PFSParameter> Parameters = new List<PFSParameter>();

        internal PFSKeyword(string name) { Name = name; }

        public PFSParameter GetParameter(int index)
        {
            return Parameters[index - 1];
        }
    }

    public class PFSSection
    {
        internal readonly string Name;
        internal readonly List<PFSKeyword> Keywords = new List<PFSKeyword>();
        internal readonly List<PFSSection> Sections = new List<PFSSection>();

        internal PFSSection(string name) { Name = name; }

        public PFSKeyword GetKeyword(string name)
        {
            PFSKeyword keyword = Keywords.FirstOrDefault(k => k.Name == name);
            if (keyword == null)
                throw new KeyNotFoundException("Section " + Name + " has no keyword " + name);
            return keyword;
        }

        public PFSSection GetSection(string name, int index)
        {
            return Nth(Sections.Where(s => s.Name == name), index, name);
        }

        public PFSSection GetSection(int index)
        {
            return Nth(Sections, index, "number " + index);
        }

        public int GetSectionsCount()
        {
            return Sections.Count;
        }

        internal static PFSSection Nth(IEnumerable<PFSSection> sections, int index, string what)
        {
            PFSSection section = index < 1 ? null : sections.Skip(index - 1).FirstOrDefault();
            if (section == null)
                throw new KeyNotFoundException("No section " + what + " (" + index + ")");
            return section;
        }

        internal void Write(StringBuilder text, string indent)
        {
            text.AppendLine(indent + "[" + Name + "]");
            foreach (PFSKeyword keyword in Keywords)
                text.AppendLine(indent + "   " + keyword.Name + " = " + string.Join(", ", keyword.Parameters.Select(p => p.Text)));
            foreach (PFSSection section in Sections)
                section.Write(text, indent + "   ");
            text.AppendLine(indent + "EndSect  // " + Name);
            text.AppendLine();
        }
    }

    public class PFSFile
    {
        readonly PFSSection _root = new PFSSection("");

        /// <summary>Reads the file; the flag is not used by this stand-in.</summary>
        public PFSFile(string fileName, bool build)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Stack<PFSSection> open = new Stack<PFSSection>();
            open.Push(_root);
            foreach (string raw in File.ReadAllLines(fileName))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("//"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    PFSSection section = new PFSSection(line.Substring(1, line.Length - 2));
                    open.Peek().Sections.Add(section);
                    open.Push(section);
                }
                else if (line.StartsWith("EndSect") && open.Count > 1)
                    open.Pop();
                else if (line.Contains("="))
                {
                    int equals = line.IndexOf('=');
                    PFSKeyword keyword = new PFSKeyword(line.Substring(0, equals).Trim());
                    foreach (string value in SplitValues(line.Substring(equals + 1)))
                        keyword.Parameters.Add(new PFSParameter(value, folder));
                    open.Peek().Keywords.Add(keyword);
                }
                else
                    throw new InvalidDataException("Unexpected line in " + fileName + ": " + line);
            }
            if (open.Count > 1)
                throw new InvalidDataException("Section " + open.Peek().Name + " has no EndSect in " + fileName);
        }

        public PFSSection GetTarget(string name, int index)
        {
            return PFSSection.Nth(_root.Sections.Where(s => s.Name == name), index, name);
        }

        /// <summary>Splits on commas outside | bars and ' quotes.</summary>
        static IEnumerable<string> SplitValues(string text)
        {
            char quote = '\0';
            int start = 0;
            for (int i = 0; i <= text.Length; i++)
            {
                if (i == text.Length || (text[i] == ',' && quote == '\0'))
                {
                    yield return text.Substring(start, i - start).Trim();
                    start = i + 1;
                }
                else if (text[i] == quote)
                    quote = '\0';
                else if (quote == '\0' && (text[i] == '|' || text[i] == '\''))
                    quote = text[i];
            }
        }
    }

    public class PFSBuilder
    {
        readonly PFSSection _root = new PFSSection("");
        readonly Stack<PFSSection> _open = new Stack<PFSSection>();
        PFSKeyword _keyword;

        public PFSBuilder()
        {
            _open.Push(_root);
        }

        public void AddTarget(string name)
        {
            AddSection(name);
        }

        public void AddSection(string name)
        {
            PFSSection section = new PFSSection(name);
            _open.Peek().Sections.Add(section);
            _open.Push(section);
            _keyword = null;
        }

        public void EndSection()
        {
            _open.Pop();
            _keyword = null;
        }

        public void AddKeyword(string name)
        {
            _keyword = new PFSKeyword(name);
            _open.Peek().Keywords.Add(_keyword);
        }

        public void AddFileName(string fileName)
        {
            AddParameter("|" + fileName + "|");
        }

        public void AddKeywordValues(string name, params object[] values)
        {
            AddKeyword(name);
            foreach (object value in values)
                AddParameter(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        public void Write(string fileName)
        {
            StringBuilder text = new StringBuilder();
            foreach (PFSSection target in _root.Sections)
                target.Write(text, "");
            File.WriteAllText(fileName, text.ToString());
        }

        void AddParameter(string text)
        {
            _keyword.Parameters.Add(new PFSParameter(text, null));
        }
    }
}
