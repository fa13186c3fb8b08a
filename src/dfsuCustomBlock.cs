/*
 * Holds mesh totals and derives per-layer node and element counts by dividing each total by the
 * layer count.
 */
namespace DfsReverse
{
    public class dfsuCustomBlock
    {
        public int NoNodesTot;
        public int NoElemTot;
        public int Dim;
        public int NoLayers;

        public int NoNodesInEachLayer
        {
            get
            {
                // Fewer than one layer counts as one layer. Otherwise integer division applies, so
                // 300 nodes in 3 layers gives 100.
                if (NoLayers < 1)
                    return NoNodesTot;
                return NoNodesTot / NoLayers;
            }
        }

        public int NoElemInEachLayer
        {
            get
            {
                if (NoLayers < 1)
                    return NoElemTot;
                return NoElemTot / NoLayers;
            }
        }
    }
}
