/*
 * Checks the program's batch mode, where the entry point gets a parameter file path instead of
 * opening the window. The first test writes the parameter file with PfsUtil, runs the entry point
 * and checks the output values, the log and an exit code of 0. The second test checks that a file
 * without an items section gives exit code 1 and no output. Each test works in its own temporary
 * folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DfsReverse;
using Xunit;

public class BatchTests : IDisposable
{
    readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public BatchTests()
    {
        Directory.CreateDirectory(_folder);
    }

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    static int Main(string pfs)
    {
        // The path is passed as the only element of a string array, and the result is cast to int,
        // so the entry point has to take string[] and return int.
        return (int)typeof(Form1).Assembly.EntryPoint.Invoke(null, new object[] { new[] { pfs } });
    }

    [Fact]
    public void BatchModeRunsTheParameterFile()
    {
        string input = Path.Combine(_folder, "flow.dfs1");
        File.WriteAllText(input, FormTests.Input);
        string pfs = Path.Combine(_folder, "run.pfs");
        new PfsUtil().WritePFS(new DataClass
        {
            inputFileName = input,
            outputFileName = Path.Combine(_folder, "out.dfs1"),
            itemNumberList = new List<int> { 1, 2 },
            multiplierList = new List<float> { 3, 0.5f },
        }, pfs);

        Assert.Equal(0, Main(pfs));
        // The steps come out in reverse order, with Level times 3 and Flow times 0.5. Step 2 gives
        // "15 18" and "15", step 1 gives "9" and "15" is replaced by "10", and step 0 gives "3 6"
        // and "5". The delete value is copied without scaling and is written back as "1E-35".
        Assert.Equal(new[] { "DeleteValue 1e-35", "TimeAxis 0 60", "Item Level", "Item Flow", "15 18", "15", "9 1E-35", "10", "3 6", "5" },
            File.ReadAllLines(Path.Combine(_folder, "out.dfs1")));
        Assert.True(File.Exists(Path.Combine(_folder, "flow_dfsreverse.log")));
    }

    [Fact]
    public void BatchModeFailsWithoutItemsSection()
    {
        string pfs = Path.Combine(_folder, "run.pfs");
        File.WriteAllText(pfs, "[DfsReverse]\n   Input_file_name_dfs = |flow.dfs1|\n   Output_file_name_dfs = |out.dfs1|\nEndSect  // DfsReverse\n");

        // Exit code 1 and the missing output show that the run stops before it copies the input.
        Assert.Equal(1, Main(pfs));
        Assert.False(File.Exists(Path.Combine(_folder, "out.dfs1")));
    }
}
