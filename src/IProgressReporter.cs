/*
 * Declares the callback used to pass a progress value and status object.
 */
namespace DfsReverse
{
    public interface IProgressReporter
    {
        void ReportProgress(int progress, object status);
    }
}
