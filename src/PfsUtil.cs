/*
 * Converts a DataClass to and from a PFS parameter file under a DfsReverse target. WritePFS writes
 * the input and output dfs file names as keywords, then an Items section holding one Item_Number_N
 * subsection with a Multipler value per item; ReadPFS walks the same layout back into a new
 * DataClass. Both methods must use the same keyword and section names, or a written file will not
 * read back.
 */
using System.Collections.Generic;

using DHI.PFS;

namespace DfsReverse
{
    public class PfsUtil
    {
        public void WritePFS(DataClass dataClass, string newFilePath)
        {

            PFSBuilder pfsBuild = new PFSBuilder();
            // the first target is a start
            pfsBuild.AddTarget("DfsReverse");
            // add arguments

            pfsBuild.AddKeyword("Input_file_name_dfs");  // group 1 argument
            pfsBuild.AddFileName(dataClass.inputFileName);
            pfsBuild.AddKeyword("Output_file_name_dfs"); // group 2 argument
            pfsBuild.AddFileName(dataClass.outputFileName);

            // add the "Items" section
            pfsBuild.AddSection("Items");

            // add one section per item
            for (int i = 0; i < dataClass.itemNumberList.Count; i++)
            {
                pfsBuild.AddSection("Item_Number_" + (i + 1).ToString());
                // Indexes multiplierList by position in itemNumberList, so the multiplier list
                // must be at least as long; the item numbers themselves are not written, only the
                // 1-based section name.
                pfsBuild.AddKeywordValues("Multipler", dataClass.multiplierList[i]);
                pfsBuild.EndSection();
            }
            // we are done with the Items
            pfsBuild.EndSection();
            // we are done with the first target
            pfsBuild.EndSection();
            // write the whole thing to a file
            pfsBuild.Write(newFilePath);

        }
        public DataClass ReadPFS(string pfsFilePath)
        {
            DataClass dataClass = new DataClass();
        

            PFSFile pfsFile = new PFSFile(pfsFilePath, false);
            // Takes the first DfsReverse target; target, section and parameter indices in this
            // library are 1-based.
            PFSSection DfsReverseSection = pfsFile.GetTarget("DfsReverse", 1);
         
            PFSKeyword InputFileKeyword = DfsReverseSection.GetKeyword("Input_file_name_dfs");
            dataClass.inputFileName = InputFileKeyword.GetParameter(1).ToFileNamePath();
            PFSKeyword OutputFileKeyword = DfsReverseSection.GetKeyword("Output_file_name_dfs");
            dataClass.outputFileName = OutputFileKeyword.GetParameter(1).ToFileNamePath();
            PFSSection ItemsSection = DfsReverseSection.GetSection("Items", 1);

            dataClass.itemNumberList = new List<int>();
            dataClass.multiplierList = new List<float>();

            for (int i = 0; i < ItemsSection.GetSectionsCount(); i++)
            {
                PFSSection ItemSection = ItemsSection.GetSection(i + 1);
                // Item numbers come from each subsection's position, not its name, so three
                // subsections always read back as items 1, 2 and 3.
                dataClass.itemNumberList.Add(i + 1);
                dataClass.multiplierList.Add((float)ItemSection.GetKeyword("Multipler").GetParameter(1).ToDouble());
            }


            return dataClass;
        }

    }

      
    
}
