using System;
using System.IO;

namespace DfsReverse
{
  public class Logger
  {
    public string _logFile = String.Empty;
    private string _fileName = String.Empty;

    // Constructor
    public Logger()
    {
    }

    /// <summary>
    /// Deletes any existing file of that name, so each Init starts an empty log.
    /// </summary>
    public void Init(string filename)
    {
      _fileName = filename;
      if (File.Exists(_fileName))
        File.Delete(_fileName);
    }

    /// <summary>
    /// Primary method for logging information to the log file.
    /// </summary>
    /// <param name="message"></param>
    public void Log(string message)
    {
      // Just ignore logging messages in case of any trouble (ie the log file cannot be written to)
      if (_logFile == "")
        _logFile = Path.Combine(Directory.GetCurrentDirectory(), _fileName);

      try
      {
        // Opens in append mode and closes on every call, so no handle stays open between messages.
        using (TextWriter writer = new StreamWriter(_logFile, true, System.Text.Encoding.UTF8))
        {
          writer.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " - " + message);
        }
      }
      catch
      {

      }

    }

  }
}
