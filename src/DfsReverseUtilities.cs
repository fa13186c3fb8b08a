/*
 * Reads chosen items from a DFS file through DfsUtilities, multiplies every value that is not the
 * file's delete value by a per-item factor, and writes the time steps to a new file in reverse
 * order, last step first. DataClass carries the input and output names, item numbers and
 * multipliers used by every method. For the form, Init must run on the UI thread first.
 * ProcessBackTrack then runs as the BackgroundWorker DoWork handler, feeding
 * ProcessBackTrackProgressChanged and ending in ProcessBackTrackCompleted. The overload taking
 * args does the same work synchronously, with logging only.
 */
using DHI.Generic.MikeZero.DFS;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace DfsReverse
{
    public class DfsReverseUtilities
    {
        /// <summary>
        /// Holds the latest status message; each stage overwrites it before logging it.
        /// </summary>
        public string ProcessLog;
        private Logger _logger;
        private DataClass _dataClass;
        private ToolStripProgressBar _progressBar;
        private ToolStripLabel _progressLabel;
        private SynchronizationContext _uiContext;

        /// <summary>
        /// Lists every item of the input file with a 1-based ItemNumber, the same numbering later
        /// expected in itemNumberList. Each row starts with multiplier 1 from the ItemClass
        /// constructor.
        /// </summary>
        public BindingList<ItemClass> ReadItems(DataClass dataClass)
        {
            DfsUtilities dfsUtilities = new DfsUtilities();
            dfsUtilities.ReadDfsFile(dataClass.inputFileName);
            BindingList<ItemClass> list = new BindingList<ItemClass>();
            for(int i = 0; i < dfsUtilities.Items.Length; i++)
            {
                ItemClass item = new ItemClass();
                item.ItemNumber = i + 1;
                item.ItemName = dfsUtilities.Items[i].Name;
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Must be called on the UI thread before the worker starts, because it captures that
        /// thread's SynchronizationContext for SetProgressLabel. It also sets the bar range to
        /// 0–100 to match the percentages reported while writing.
        /// </summary>
        public void Init(DataClass dataClass, ToolStripProgressBar progressBar, ToolStripLabel progressLabel)
        {
            _dataClass = dataClass;
            _logger = new Logger();
            // The log sits next to the input file, so input run.dfs0 logs to run_dfsreverse.log in
            // the same folder.
            _logger.Init(Path.Combine(Path.GetDirectoryName(dataClass.inputFileName), Path.GetFileNameWithoutExtension(dataClass.inputFileName) + "_dfsreverse.log"));
            _progressBar = progressBar;
            _progressBar.Step = 1;
            _progressBar.Minimum = 0;
            _progressBar.Maximum = 100;
            _progressLabel = progressLabel;
            _uiContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// The worker thread may not touch the label, so the text is posted to the UI thread that
        /// called Init.
        /// </summary>
        private void SetProgressLabel(string text)
        {
            _uiContext.Post(state => _progressLabel.Text = (string)state, text);
        }

        /// <summary>
        /// Batch counterpart of the worker method, with the same read, scale and reverse-write
        /// steps but no progress UI. It returns true once writing ends; an exception propagates
        /// after the output header is released.
        /// </summary>
        public bool ProcessBackTrack(DataClass dataClass, string[] args)
        {
            _dataClass = dataClass;
            _logger = new Logger();
            _logger.Init(Path.Combine(Path.GetDirectoryName(dataClass.inputFileName), Path.GetFileNameWithoutExtension(dataClass.inputFileName) + "_dfsreverse.log"));
            ProcessLog = "Running in batch mode... ";
            _logger.Log(ProcessLog);
            int argNumber = 0;
            string logText = "";
            foreach (string arg in args)
            {
                logText = String.Format("cmd-argument {0} : {1}", ++argNumber, arg);
                _logger.Log(logText);
            }
  
            DfsUtilities dfsUtilities = new DfsUtilities();
            dfsUtilities.ReadDfsFile(dataClass.inputFileName);
            ProcessLog = "Reading dfs file. " + _dataClass.inputFileName;
            _logger.Log(ProcessLog);

            // The output takes its header from a clone of the input and is created before any data
            // is read.
            DfsUtilities outputDfsUtilities = dfsUtilities.Clone();
            outputDfsUtilities.WriteToFile(dataClass.outputFileName);

            try
            {
                // Every selected item of every time step is held in memory, because the last step
                // has to be written first.
                List<List<float[]>> dfsData = new List<List<float[]>>();
                List<List<float[]>> dfsDataMultiple = new List<List<float[]>>();
                ProcessLog = "Number of items. " + _dataClass.itemNumberList.Count;
                _logger.Log(ProcessLog);

                float[] dfsDataTemp;
                double dfsTime;
                for (int nStep = 0; nStep < dfsUtilities.tAxis_nTSteps; nStep++)
                {
                    List<float[]> dynItemData = new List<float[]>();
                    for (int nItem = 0; nItem < dataClass.itemNumberList.Count; nItem++)
                    {
                        // The 1-based item number is passed as given. Arrays are added in
                        // itemNumberList order, so position nItem later pairs with
                        // multiplierList[nItem].
                        dfsUtilities.ReadDynData(nStep, dataClass.itemNumberList[nItem], out dfsDataTemp, out dfsTime);
                        dynItemData.Add(dfsDataTemp);
                    }
                    dfsData.Add(dynItemData);
                }
                ProcessLog = "Aggregating data.";
                _logger.Log(ProcessLog);
                // Both names now refer to the same lists, so the scaling below changes the read
                // arrays in place.
                dfsDataMultiple = dfsData;
                for (int nMultiple = 0; nMultiple < _dataClass.itemNumberList.Count; nMultiple++)
                {
                    // Item numbers are 1-based, so item number 3 is looked up as Items[2].
                    ProcessLog = "Item name: " + dfsUtilities.Items[_dataClass.itemNumberList[nMultiple] - 1].Name + ", multiplier: " + _dataClass.multiplierList[nMultiple].ToString();
                    _logger.Log(ProcessLog);
                }

                for (int nStep = 0; nStep < dfsUtilities.tAxis_nTSteps; nStep++)
                {
                    for (int nItem = 0; nItem < _dataClass.itemNumberList.Count; nItem++)
                    {
                        for (int nValue = 0; nValue < dfsDataMultiple[nStep][nItem].Length; nValue++)
                        {
                            // Delete values keep their marker; other values are scaled, so 2.5
                            // with multiplier 2 becomes 5. multiplierList needs an entry for each
                            // selected item.
                            if (dfsDataMultiple[nStep][nItem][nValue] != dfsUtilities.delVal)
                            {
                                dfsDataMultiple[nStep][nItem][nValue] = dfsDataMultiple[nStep][nItem][nValue] * _dataClass.multiplierList[nItem];
                            }
                            else
                            {
                                dfsDataMultiple[nStep][nItem][nValue] = dfsDataMultiple[nStep][nItem][nValue];
                            }
                        }
                    }
                }
                ProcessLog = "Writing data.";
                _logger.Log(ProcessLog);
                // Steps are written from last to first; within a step, items follow itemNumberList
                // order.
                for (int nStep = dfsUtilities.tAxis_nTSteps - 1; nStep >= 0; nStep--)
                {
                    for (int nItem = 0; nItem < _dataClass.itemNumberList.Count; nItem++)
                    {
                        outputDfsUtilities.WriteDynData(nStep, dfsDataMultiple[nStep][nItem]);
                    }
                }
            }
            finally
            {
                // Runs whether or not reading or writing throws, so the output header is released
                // in both cases.
                outputDfsUtilities.DestroyHeader();
            }
            ProcessLog = "Completed.";
            _logger.Log(ProcessLog);
            return true;
        }

        /// <summary>
        /// DoWork handler, which needs Init to have run. Cancellation is checked once, here, before
        /// the PFS file or the output is written.
        /// </summary>
        public void ProcessBackTrack(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            if (worker.CancellationPending)
            {
                e.Cancel = true;
                return;
            }
            PfsUtil pfsUtil = new PfsUtil();
            //using directory path of input file's
            string pfsFileName = Path.Combine(Path.GetDirectoryName(_dataClass.inputFileName),Path.GetFileNameWithoutExtension(_dataClass.inputFileName) + "_dfsreverse.pfs");
            // Saves the run settings as a PFS file beside the input, named like the log but ending
            // in _dfsreverse.pfs.
            pfsUtil.WritePFS(_dataClass, pfsFileName);
            ProcessLog = "Creating PFS file. " + pfsFileName;
            // This method runs on the worker thread, so the label text is posted to the UI thread
            // rather than set directly.
            SetProgressLabel(ProcessLog);
            _logger.Log(ProcessLog);

            DfsUtilities dfsUtilities = new DfsUtilities();
            dfsUtilities.ReadDfsFile(_dataClass.inputFileName);
            ProcessLog = "Reading dfs file. " + _dataClass.inputFileName;
            SetProgressLabel(ProcessLog);
            _logger.Log(ProcessLog);

            DfsUtilities outputDfsUtilities = dfsUtilities.Clone();
            outputDfsUtilities.WriteToFile(_dataClass.outputFileName);

            try
            {
                List<List<float[]>> dfsData = new List<List<float[]>>();
                List<List<float[]>> dfsDataMultiple = new List<List<float[]>>();
                ProcessLog = "Number of items. " + _dataClass.itemNumberList.Count;
                SetProgressLabel(ProcessLog);
                _logger.Log(ProcessLog);

                float[] dfsDataTemp;
                double dfsTime;
                for (int nStep = 0; nStep < dfsUtilities.tAxis_nTSteps; nStep++)
                {
                    List<float[]> dynItemData = new List<float[]>();
                    for (int nItem = 0; nItem < _dataClass.itemNumberList.Count; nItem++)
                    {
                        dfsUtilities.ReadDynData(nStep, _dataClass.itemNumberList[nItem], out dfsDataTemp, out dfsTime);
                        dynItemData.Add(dfsDataTemp);
                    }
                    dfsData.Add(dynItemData);
                }
                ProcessLog = "Aggregating data.";
                SetProgressLabel(ProcessLog);
                _logger.Log(ProcessLog);
                for (int nMultiple = 0; nMultiple < _dataClass.itemNumberList.Count; nMultiple++)
                {
                    ProcessLog = "Item name: " + dfsUtilities.Items[_dataClass.itemNumberList[nMultiple] - 1].Name + ", multiplier: " + _dataClass.multiplierList[nMultiple].ToString();
                    SetProgressLabel(ProcessLog);
                    _logger.Log(ProcessLog);
                }
                // As in the batch version, scaling now works on the read arrays themselves.
                dfsDataMultiple = dfsData;
                for (int nStep = 0; nStep < dfsUtilities.tAxis_nTSteps; nStep++)
                {
                    for (int nItem = 0; nItem < _dataClass.itemNumberList.Count; nItem++)
                    {
                        for (int nValue = 0; nValue < dfsDataMultiple[nStep][nItem].Length; nValue++)
                        {
                            if (dfsDataMultiple[nStep][nItem][nValue] != dfsUtilities.delVal)
                            {
                                dfsDataMultiple[nStep][nItem][nValue] = dfsDataMultiple[nStep][nItem][nValue] * _dataClass.multiplierList[nItem];
                            }
                            else
                            {
                                dfsDataMultiple[nStep][nItem][nValue] = dfsDataMultiple[nStep][nItem][nValue];
                            }
                        }
                    }
                }
                ProcessLog = "Writing data.";
                SetProgressLabel(ProcessLog);
                _logger.Log(ProcessLog);
                for (int nStep = dfsUtilities.tAxis_nTSteps - 1; nStep >= 0; nStep--)
                {
                    for (int nItem = 0; nItem < _dataClass.itemNumberList.Count; nItem++)
                    {
                        outputDfsUtilities.WriteDynData(nStep, dfsDataMultiple[nStep][nItem]);
                    }
                    // The percentage counts the steps already written: with 4 steps, writing step
                    // 3 reports 25 and step 0 reports 100.
                    double percentProgress = ((double)(dfsUtilities.tAxis_nTSteps - nStep) / dfsUtilities.tAxis_nTSteps) * 100;
                    worker.ReportProgress(Convert.ToInt32(percentProgress));  //using progress percents if Worker
                }
            }
            finally
            {
                // Releases the output header even when the worker method throws; the exception
                // then reaches the completed handler as e.Error.
                outputDfsUtilities.DestroyHeader();
            }
        }
        /// <summary>
        /// BackgroundWorker raises this on the thread that started it, so the label and bar can be
        /// set directly here.
        /// </summary>
        public void ProcessBackTrackCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                ProcessLog = "Canceled.";
                _logger.Log(ProcessLog);
                _progressLabel.Text = "Canceled.";
            }
            else if (e.Error != null)
            {
                ProcessLog = "Error: " + e.Error.Message;
                _logger.Log(ProcessLog);
                _progressLabel.Text = "Error: " + e.Error.Message;
            }
            else
            {
                ProcessLog = "Completed.";
                _logger.Log(ProcessLog);
                // On success the bar is hidden and left at its maximum.
                _progressBar.Visible = false;
                _progressBar.Value = _progressBar.Maximum;
                _progressLabel.Text = "Process completed.";
            }
        }

        /// <summary>
        /// The percentages come from the step count while writing and stay within the 0–100 range
        /// set in Init.
        /// </summary>
        public void ProcessBackTrackProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProcessLog = e.ProgressPercentage.ToString() + "%";
            _progressBar.Visible = true;
            _progressBar.Value = e.ProgressPercentage;
            _progressLabel.Text = "Processing... " + e.ProgressPercentage.ToString() + "%";

        }
    }

    /// <summary>
    /// Settings shared by the form, the batch run and the PFS writer; itemNumberList and
    /// multiplierList are parallel lists indexed together.
    /// </summary>
    public class DataClass
    {
        public string pfsfileName;
        public List<int> itemNumberList;
        public List<float> multiplierList;
        public string inputFileName;
        public string outputFileName;
    }

    /// <summary>
    /// One selectable row for data binding. Every setter raises PropertyChanged, even when the new
    /// value equals the old one.
    /// </summary>
    public class ItemClass : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private int _itemNumber;
        private string _itemName;
        private float _itemMultiplier;
        public ItemClass()
        {
            _itemName = "";
            _itemNumber = 0;
            _itemMultiplier = 1;
        }
        public ItemClass(int itemNumber, string itemName, float itemMultiplier)
        {
            _itemName = itemName;
            _itemNumber = itemNumber;
            _itemMultiplier = itemMultiplier;
        }
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                _itemName = value;
                NotifyPropertyChanged("ItemName"); //only for one-way bind
            }
        }

        public int ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                _itemNumber = value;
                NotifyPropertyChanged("ItemNumber"); //only for one-way bind
            }
        }

        public float ItemMultiplier
        {
            get { return _itemMultiplier; }
            set
            {
                _itemMultiplier = value;
                NotifyPropertyChanged("ItemMultiplier"); //only for one-way bind
            }
        }

        private void NotifyPropertyChanged(string name)
        {
            if (PropertyChanged != null) {
              PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }

    /// <summary>
    /// Adapts a BackgroundWorker to IProgressReporter by forwarding each progress value and status
    /// to its ReportProgress.
    /// </summary>
    public class BackgroundWorkerProgressReporter : IProgressReporter
    {
        BackgroundWorker _worker;

        public BackgroundWorkerProgressReporter(BackgroundWorker worker)
        {
            _worker = worker;
        }

        public void ReportProgress(int progress, object status)
        {
            _worker.ReportProgress(progress, status);
        }
    }
}
