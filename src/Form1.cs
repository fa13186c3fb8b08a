/*
 * Lets the user choose an input and an output DFS-family file, shows the items read from the input
 * in an editable multiplier grid, and runs the reversal in the background. The browse buttons and
 * text boxes store checked names in the shared newData and turn the Run button off until a name
 * passes. Run re-checks newData and completes the output name. It then copies the grid rows into
 * newData, passes newData, the progress bar and the status label to newBtUtil.Init, and starts a
 * BackgroundWorker whose three handlers are newBtUtil methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

namespace DfsReverse
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared settings object: the file names come from the browse and text-change handlers,
        /// and the item numbers and multipliers come from the grid at Run time.
        /// </summary>
        DataClass newData;
        /// <summary>
        /// Reads the items of the input file and does the background work; it gets this run's
        /// newData through Init before each run.
        /// </summary>
        DfsReverseUtilities newBtUtil;
        /// <summary>
        /// Data source of the grid, whose rows hold the multipliers the user edits; a new list
        /// replaces it on every successful read of an input file.
        /// </summary>
        BindingList<ItemClass> itemList;

        public Form1()
        {
            InitializeComponent();
            newData = new DataClass();
            newBtUtil = new DfsReverseUtilities();
            toolStripStatusLabel1.Text = "Ready.";
        }

        /// <summary>
        /// Kinds of file this form accepts; any other name maps to E_FT_UNKNOWN.
        /// </summary>
        private enum EFileType { E_FT_UNKNOWN, E_FT_DFS0, E_FT_DFS1, E_FT_DFS2, E_FT_DFS3, E_FT_DFSU };

        /// <summary>
        /// Decides the kind from the name's ending alone, without opening the file; the match is
        /// case-sensitive, so "a.DFS2" gives E_FT_UNKNOWN.
        /// </summary>
        private EFileType GetFileType(string Filename)
        {
            EFileType ft = EFileType.E_FT_UNKNOWN;
            if (Filename.EndsWith(".dfs0"))
            {
                ft = EFileType.E_FT_DFS0;
            }
            else if (Filename.EndsWith(".dfs1"))
            {
                ft = EFileType.E_FT_DFS1;
            }
            else if (Filename.EndsWith(".dfs2"))
            {
                ft = EFileType.E_FT_DFS2;
            }
            else if (Filename.EndsWith(".dfs3"))
            {
                ft = EFileType.E_FT_DFS3;
            }
            else if (Filename.EndsWith(".dfsu"))
            {
                ft = EFileType.E_FT_DFSU;
            }
            return ft;
        }

        private void BtnBrowse4Input_Click(object sender, EventArgs e)
        { 
            BtnRun.Enabled = false;
            // The dialog result is not checked: on Cancel, FileName keeps its last value, which at
            // first is "Dfs file" from the designer, and that has no DFS ending, so the status
            // reports an invalid file.
            openFileDialog1.ShowDialog();
            InputFilename.Text = openFileDialog1.FileName;
            try
            {
                if (string.IsNullOrWhiteSpace(InputFilename.Text))
                {
                    toolStripStatusLabel1.Text = "Read input file error - No input file is selected.";
                    return;
                }
                if (GetFileType(InputFilename.Text) == EFileType.E_FT_UNKNOWN)
                {
                    toolStripStatusLabel1.Text = "Read input file error - Not a valid DFS file.";
                    return;
                }
                newData.inputFileName = InputFilename.Text;
                toolStripStatusLabel1.Text = "Reading " + InputFilename.Text;
                // ReadItems opens the file; if it throws, the catch reports the message and the
                // grid keeps its previous list, because the assignments below are skipped.
                itemList = this.newBtUtil.ReadItems(newData);
                GrdMultipliers.DataSource = itemList;
                toolStripStatusLabel1.Text = "Reading " + InputFilename.Text + " successful.";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Read input file error. (" + ex.Message + ")";
            }
        }

        private void BtnBrowse4Output_Click(object sender, EventArgs e)
        {
            BtnRun.Enabled = false;
            try
            {
                // Run stays off until the chosen name passes every check below; for example, input
                // a.dfs2 with output b.dfs0 stops at the type test.
                saveFileDialog1.ShowDialog();
                OutputFilename.Text = saveFileDialog1.FileName;
                if (string.IsNullOrWhiteSpace(OutputFilename.Text))
                {
                    toolStripStatusLabel1.Text = "Set output file error - No output file is selected.";
                    return;
                }
                if (GetFileType(OutputFilename.Text) == EFileType.E_FT_UNKNOWN)
                {
                    toolStripStatusLabel1.Text = "Set output file error - Not a valid DFS file.";
                    return;
                }
                if (GetFileType(OutputFilename.Text) != GetFileType(InputFilename.Text))
                {
                    toolStripStatusLabel1.Text = "Input and output file must have the same type!";
                    return;
                }
                // This is a plain string compare, so two spellings of one path, such as names
                // differing only in case, count as different.
                if (InputFilename.Text == OutputFilename.Text)
                {
                    toolStripStatusLabel1.Text = "Input and output filename must be different!";
                    return;
                }
                newData.outputFileName = OutputFilename.Text;
                BtnRun.Enabled = true;
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Output file error. ("+ex.Message+")";
            }
        }

        private void BtnRun_Click(object sender, EventArgs e)
        {
            try
            {
                // A run is still going on newData and newBtUtil, which must not change under it.
                if (backgroundWorker1.IsBusy)
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(newData.outputFileName))
                {
                    toolStripStatusLabel1.Text = "Set output file error - No output file is selected.";
                    return;
                }
                if (string.IsNullOrWhiteSpace(newData.inputFileName))
                {
                    toolStripStatusLabel1.Text = "Read input file error - No input file is selected.";
                    return;
                }
                if (GetFileType(newData.inputFileName) == EFileType.E_FT_UNKNOWN)
                {
                    toolStripStatusLabel1.Text = "Read input file error - Not a valid DFS file.";
                    return;
                }
                //Add file ext if not added.
                if (GetFileType(newData.outputFileName) == EFileType.E_FT_UNKNOWN)
                {
                    // The output takes the input's ending when it has none of its own; for
                    // example, input "C:\d\in.dfs2" with output "result" gives "result.dfs2". Only
                    // newData changes, and the text box keeps what was typed.
                    switch (GetFileType(newData.inputFileName))
                    {
                        case EFileType.E_FT_DFS0:
                            newData.outputFileName = newData.outputFileName + ".dfs0";
                            break;
                        case EFileType.E_FT_DFS1:
                            newData.outputFileName = newData.outputFileName + ".dfs1";
                            break;
                        case EFileType.E_FT_DFS2:
                            newData.outputFileName = newData.outputFileName + ".dfs2";
                            break;
                        case EFileType.E_FT_DFS3:
                            newData.outputFileName = newData.outputFileName + ".dfs3";
                            break;
                        case EFileType.E_FT_DFSU:
                            newData.outputFileName = newData.outputFileName + ".dfsu";
                            break;
                    }
                }
                //Find path
                string path = Path.GetDirectoryName(newData.outputFileName);
                // A bare name has an empty directory, so it is placed in the input's folder:
                // "result.dfs2" becomes "C:\d\result.dfs2".
                if (string.IsNullOrWhiteSpace(path))
                {
                    string path2 = Path.GetDirectoryName(newData.inputFileName);
                    newData.outputFileName = path2 + @"\" + newData.outputFileName;
                }
                
                // These checks run again here because the text-change handler stores any non-blank
                // output name without checking it, and the name may have changed above.
                if (GetFileType(newData.outputFileName) != GetFileType(newData.inputFileName))
                {
                    toolStripStatusLabel1.Text = "Input and output file must have the same type!";
                    return;
                }
                if (newData.outputFileName == newData.inputFileName)
                {
                    toolStripStatusLabel1.Text = "Input and output file must be different!";
                    return;
                }
                toolStripStatusLabel1.Text = "Processing...";
                toolStripProgressBar1.Visible = true;
                // The bar has three positions and starts at the first; newBtUtil, which receives
                // this bar in Init, moves it forward.
                toolStripProgressBar1.Minimum = 1;
                toolStripProgressBar1.Maximum = 3;
                toolStripProgressBar1.Step = 1;
                toolStripProgressBar1.Value = 1;

                // New lists are built on each run, so multipliers edited in the grid since the
                // read are picked up; index i of both lists refers to the same grid row.
                newData.itemNumberList = new List<int>();
                newData.multiplierList = new List<float>();

                for (int i = 0; i < itemList.Count; i++) {
                    newData.itemNumberList.Add(itemList[i].ItemNumber);
                    newData.multiplierList.Add(itemList[i].ItemMultiplier);
                }
                // This call must come before RunWorkerAsync so the handlers see this run's names
                // and lists.
                this.newBtUtil.Init(this.newData, toolStripProgressBar1, toolStripStatusLabel1);

                // Each run gets a new worker, so each handler is attached once;
                // WorkerReportsProgress must be true for ProgressChanged to be raised.
                backgroundWorker1 = new BackgroundWorker();
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.DoWork += newBtUtil.ProcessBackTrack;
                backgroundWorker1.ProgressChanged += newBtUtil.ProcessBackTrackProgressChanged;
                backgroundWorker1.RunWorkerCompleted += newBtUtil.ProcessBackTrackCompleted;
                backgroundWorker1.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Processing... Error " + ex.Message;
            }
        }

        private void InputFilename_TextChanged(object sender, EventArgs e)
        {
            // This handler is raised on each keystroke and when a browse sets the text. A partly
            // typed name is refused, and once the name ends in a DFS ending it is read at once.
            BtnRun.Enabled = false;
            try
            {
                if (string.IsNullOrWhiteSpace(InputFilename.Text))
                {
                    toolStripStatusLabel1.Text = "Read input file error - No input file is selected.";
                    return;
                }
                if (GetFileType(InputFilename.Text) == EFileType.E_FT_UNKNOWN)
                {
                    toolStripStatusLabel1.Text = "Read input file error - Not a valid DFS file.";
                    return;
                }
                newData.inputFileName = InputFilename.Text;
                toolStripStatusLabel1.Text = "Reading " + InputFilename.Text;
                itemList = this.newBtUtil.ReadItems(newData);
                GrdMultipliers.DataSource = itemList;
                // Run needs both names and the items of this input. The output name itself is only
                // checked when Run is clicked.
                BtnRun.Enabled = !string.IsNullOrWhiteSpace(OutputFilename.Text);
                toolStripStatusLabel1.Text = "Reading " + InputFilename.Text + " successful.";
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Read input file error. (" + ex.Message + ")";
            }
        }

        private void OutputFilename_TextChanged(object sender, EventArgs e)
        {
            // Any non-blank text is stored and turns Run on; type, sameness and folder are checked
            // only in BtnRun_Click.
            BtnRun.Enabled = false;
            try
            {
                if (string.IsNullOrWhiteSpace(OutputFilename.Text))
                {
                    toolStripStatusLabel1.Text = "Set output file error - No output file is selected.";
                    return;
                }
                newData.outputFileName = OutputFilename.Text;
                BtnRun.Enabled = true;
            }
            catch (Exception ex)
            {
                toolStripStatusLabel1.Text = "Output file error. (" + ex.Message + ")";
            }
        }
    }
}
