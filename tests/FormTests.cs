/*
 * Drives a live Form1 on the test thread and looks up its controls by name. A Windows Forms
 * synchronization context is installed before the form is created, so work posted back to the UI
 * runs on this thread while the polling loop pumps messages with Application.DoEvents. The tests
 * cover reading the input into the grid, refusing bad output names, and a full run that writes the
 * output, the log and a parameter file beside the input.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DfsReverse;
using Xunit;

public class FormTests : IDisposable
{
    // Two items, three steps; the second value of item 1 at step 1 is the delete value.
    public const string Input = "DeleteValue 1e-35\nTimeAxis 0 60\nItem Level\nItem Flow\n"
        + "1 2\n10\n3 1e-35\n20\n5 6\n30\n";

    readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    readonly Form1 _form;

    public FormTests()
    {
        Directory.CreateDirectory(_folder);
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        _form = new Form1();
        _form.Show();
    }

    public void Dispose()
    {
        _form.Dispose();
        Directory.Delete(_folder, true);
    }

    string Status
    {
        // The string indexers find controls and status items by their Name.
        get { return ((StatusStrip)_form.Controls["statusStrip1"]).Items["toolStripStatusLabel1"].Text; }
    }

    DataGridView Grid
    {
        get { return (DataGridView)_form.Controls["GrdMultipliers"]; }
    }

    string WriteInput()
    {
        string input = Path.Combine(_folder, "flow.dfs0");
        File.WriteAllText(input, Input);
        return input;
    }

    [Fact]
    public void InputFileFillsTheGridOrGivesItsStatus()
    {
        Assert.Equal("DFS Reverse", _form.Text);
        Assert.Equal("Ready.", Status);

        string input = WriteInput();
        _form.Controls["InputFilename"].Text = input;
        Assert.Equal("Reading " + input + " successful.", Status);
        // The grid has one row per item, with the 1-based item number and a default multiplier of
        // 1.
        Assert.Equal(2, Grid.Rows.Count);
        Assert.Equal("Flow", Grid.Rows[1].Cells["ItemName"].Value);
        Assert.Equal(2, Grid.Rows[1].Cells["ItemNumber"].Value);
        Assert.Equal(1f, Grid.Rows[0].Cells["ItemMultiplier"].Value);
        _form.Controls["OutputFilename"].Text = "result";

        // The .txt file does not exist, yet the message is about its type, so the extension is
        // checked before the file is opened. A missing .dfs2 file gets the exception text in
        // parentheses instead.
        _form.Controls["InputFilename"].Text = Path.Combine(_folder, "flow.txt");
        Assert.Equal("Read input file error - Not a valid DFS file.", Status);
        _form.Controls["InputFilename"].Text = Path.Combine(_folder, "missing.dfs2");
        Assert.StartsWith("Read input file error. (", Status);
        Assert.False(_form.Controls["BtnRun"].Enabled);
        // A name made only of whitespace counts as no file selected.
        _form.Controls["InputFilename"].Text = " ";
        Assert.Equal("Read input file error - No input file is selected.", Status);
    }

    [Fact]
    public void RunRefusesAnOutputOfAnotherTypeOrTheInputItself()
    {
        string input = WriteInput();
        _form.Controls["InputFilename"].Text = input;
        // A .dfs2 output does not match the .dfs0 input, so the run is refused.
        _form.Controls["OutputFilename"].Text = Path.Combine(_folder, "result.dfs2");
        ((Button)_form.Controls["BtnRun"]).PerformClick();
        Assert.Equal("Input and output file must have the same type!", Status);

        _form.Controls["OutputFilename"].Text = input;
        ((Button)_form.Controls["BtnRun"]).PerformClick();
        Assert.Equal("Input and output file must be different!", Status);
        // A refused run writes no parameter file.
        Assert.False(File.Exists(Path.Combine(_folder, "flow_dfsreverse.pfs")));
    }

    [Fact]
    public void RunWritesReversedScaledOutputBesideTheInput()
    {
        // As under a debugger: the worker may not touch the controls.
        Control.CheckForIllegalCrossThreadCalls = true;
        string input = WriteInput();
        _form.Controls["InputFilename"].Text = input;
        _form.Controls["OutputFilename"].Text = "result";
        // Only Flow gets a multiplier of 2, and Level keeps 1.
        Grid.Rows[1].Cells["ItemMultiplier"].Value = 2f;
        ((Button)_form.Controls["BtnRun"]).PerformClick();
        // A second click while the run goes on is ignored: it changes neither output nor settings.
        Grid.Rows[1].Cells["ItemMultiplier"].Value = 3f;
        ((Button)_form.Controls["BtnRun"]).PerformClick();

        Stopwatch watch = Stopwatch.StartNew();
        // The loop waits up to 30 seconds and pumps messages so the worker's status updates
        // arrive. It stops early on an error status so that the assert below shows it.
        while (Status != "Process completed." && !Status.StartsWith("Error") && watch.Elapsed.TotalSeconds < 30)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.Equal("Process completed.", Status);

        // Reading the steps backwards gives step 2, step 1 and then step 0. With Flow times 2, the
        // values 30, 20 and 10 become 60, 40 and 20, and the delete value stays as it is. The
        // output name "result" takes the input's .dfs0 extension and the input's folder.
        Assert.Equal(new[] { "DeleteValue 1e-35", "TimeAxis 0 60", "Item Level", "Item Flow", "5 6", "60", "3 1E-35", "40", "1 2", "20" },
            File.ReadAllLines(Path.Combine(_folder, "result.dfs0")));
        Assert.True(File.Exists(Path.Combine(_folder, "flow_dfsreverse.log")));
        // A multiplier of 2 rather than 3 shows that the ignored second click did not change the
        // saved settings.
        DataClass parameters = new PfsUtil().ReadPFS(Path.Combine(_folder, "flow_dfsreverse.pfs"));
        Assert.Equal(input, parameters.inputFileName);
        Assert.Equal(new[] { 1, 2 }, parameters.itemNumberList);
        Assert.Equal(new[] { 1f, 2f }, parameters.multiplierList);
    }
}
