// Stand-in for the DFS library (namespace DHI.Generic.MikeZero.DFS), which no registry here serves.
// It holds only what DfsReverse calls and works on a plain text layout of its own, not on the
// library's binary format:
//   DeleteValue <value>
//   TimeAxis <start> <step length>
//   Item <name>                  (one line per item, in file order)
//   <values of item 1, step 0>   (then one line per item per time step, step by step in item order)
// Numbers are in the invariant culture.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DHI.Generic.MikeZero.DFS
{
    public interface IDfsDynamicItemInfo
    {
        string Name { get; }
    }

    public interface IDfsTemporalAxis
    {
        int NumberOfTimeSteps { get; }
    }

    public interface IDfsFileInfo
    {
        float DeleteValueFloat { get; }
        IDfsTemporalAxis TimeAxis { get; }
    }

    public interface IDfsItemData
    {
        double Time { get; }
        object Data { get; }
    }

    public interface IDfsFile
    {
        IDfsFileInfo FileInfo { get; }
        IList<IDfsDynamicItemInfo> ItemInfo { get; }
        IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex);
        void WriteItemTimeStepNext(double time, float[] data);
        void Close();
    }

    public static class DfsFileFactory
    {
        public static IDfsFile DfsGenericOpen(string fileName)
        {
            return new TextDfsFile(fileName, false);
        }

        /// <summary>
        /// The values written go over the file's values in file order from the first one on; the
        /// file is saved on Close.
        /// </summary>
        public static IDfsFile DfsGenericOpenEdit(string fileName)
        {
            return new TextDfsFile(fileName, true);
        }
    }

    class TextDfsFile : IDfsFile, IDfsFileInfo, IDfsTemporalAxis
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        readonly string _fileName;
        readonly bool _edit;
        readonly List<string> _header = new List<string>();
        readonly List<float[]> _values = new List<float[]>();
        readonly List<IDfsDynamicItemInfo> _items = new List<IDfsDynamicItemInfo>();
        double _start, _step;
        float _deleteValue;
        int _next;

        public TextDfsFile(string fileName, bool edit)
        {
            _fileName = fileName;
            _edit = edit;
            foreach (string line in File.ReadAllLines(fileName))
            {
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words[0] == "DeleteValue")
                    _deleteValue = float.Parse(words[1], Invariant);
                else if (words[0] == "TimeAxis")
                {
                    _start = double.Parse(words[1], Invariant);
                    _step = double.Parse(words[2], Invariant);
                }
                else if (words[0] == "Item")
                    _items.Add(new Item(line.Trim().Substring(4).Trim()));
                else
                {
                    _values.Add(words.Select(w => float.Parse(w, Invariant)).ToArray());
                    continue;
                }
                _header.Add(line);
            }
            if (_items.Count == 0 || _values.Count % _items.Count != 0)
                throw new InvalidDataException("Not a DFS file: " + fileName);
        }

        public IDfsFileInfo FileInfo { get { return this; } }
        public IList<IDfsDynamicItemInfo> ItemInfo { get { return _items; } }
        public float DeleteValueFloat { get { return _deleteValue; } }
        public IDfsTemporalAxis TimeAxis { get { return this; } }
        public int NumberOfTimeSteps { get { return _values.Count / _items.Count; } }

        /// <summary>Item numbers count from 1, time step indexes from 0.</summary>
        public IDfsItemData ReadItemTimeStep(int itemNumber, int timestepIndex)
        {
            if (itemNumber < 1 || itemNumber > _items.Count || timestepIndex < 0 || timestepIndex >= NumberOfTimeSteps)
                throw new ArgumentOutOfRangeException("itemNumber", "No item " + itemNumber + " at time step " + timestepIndex);
            float[] data = (float[])_values[timestepIndex * _items.Count + itemNumber - 1].Clone();
            return new ItemData(_start + timestepIndex * _step, data);
        }

        /// <summary>The time axis is equidistant, so the time given is not stored.</summary>
        public void WriteItemTimeStepNext(double time, float[] data)
        {
            if (!_edit)
                throw new InvalidOperationException("File is not open for editing");
            _values[_next++] = (float[])data.Clone();
        }

        public void Close()
        {
            if (!_edit)
                return;
            IEnumerable<string> values = _values.Select(v => string.Join(" ", v.Select(x => x.ToString("R", Invariant))));
            File.WriteAllLines(_fileName, _header.Concat(values));
        }

        class Item : IDfsDynamicItemInfo
        {
            public Item(string name) { Name = name; }
            public string Name { get; private set; }
        }

        class ItemData : IDfsItemData
        {
            public ItemData(double time, object data) { Time = time; Data = data; }
            public double Time { get; private set; }
            public object Data { get; private set; }
        }
    }
}
