using DHI.Generic.MikeZero.DFS;
using System.IO;
using System.Linq;

namespace DfsReverse
{
    /// <summary>
    /// Reads a DFS file's header and dynamic values, and writes a copy of it with new values.
    /// </summary>
    public class DfsUtilities
    {
        public float delVal;
        public int tAxis_nTSteps;
        public IDfsDynamicItemInfo[] Items;
        private string _fileName;
        private IDfsFile _dfsFile;

        public void ReadDfsFile(string fileName)
        {
            _fileName = fileName;
            _dfsFile = DfsFileFactory.DfsGenericOpen(fileName);
            delVal = _dfsFile.FileInfo.DeleteValueFloat;
            tAxis_nTSteps = _dfsFile.FileInfo.TimeAxis.NumberOfTimeSteps;
            Items = _dfsFile.ItemInfo.ToArray();
        }

        /// <summary>
        /// Copies the header only; the copy has no file open until WriteToFile.
        /// </summary>
        public DfsUtilities Clone()
        {
            DfsUtilities clone = new DfsUtilities();
            clone._fileName = _fileName;
            clone.delVal = delVal;
            clone.tAxis_nTSteps = tAxis_nTSteps;
            clone.Items = Items;
            return clone;
        }

        /// <summary>
        /// Creates the file as a copy of the source file and opens it for editing, so that
        /// WriteDynData replaces its values from the first one on.
        /// </summary>
        public void WriteToFile(string fileName)
        {
            File.Copy(_fileName, fileName, true);
            _dfsFile = DfsFileFactory.DfsGenericOpenEdit(fileName);
        }

        /// <summary>
        /// Steps count from 0, item numbers from 1.
        /// </summary>
        public void ReadDynData(int step, int itemNumber, out float[] data, out double time)
        {
            IDfsItemData itemData = _dfsFile.ReadItemTimeStep(itemNumber, step);
            data = (float[])itemData.Data;
            time = itemData.Time;
        }

        /// <summary>
        /// Writes the next item of the next time step in file order, whatever the step given.
        /// The time axis is equidistant, so the time written is not used.
        /// </summary>
        public void WriteDynData(int step, float[] data)
        {
            _dfsFile.WriteItemTimeStepNext(0, data);
        }

        /// <summary>
        /// Closes the file, which saves an edited output.
        /// </summary>
        public void DestroyHeader()
        {
            _dfsFile.Close();
        }
    }
}
