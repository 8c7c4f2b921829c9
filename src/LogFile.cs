/*
 * Writes comma-separated log entries to a timestamped .sil file in a configured folder, and rolls
 * over to a newly named file when the file reaches a size limit. Callers set Path, Filename and
 * the filters, then call StartLogging to open the writer, Log for each entry, and StopLogging to
 * close it. Log writes nothing until StartLogging has opened the file. StartLogging reports any
 * failure as false, including an exception.
 */
using System;
using System.IO;

namespace UpdateService
{
    public class LogFile
    {
        public bool Enabled = true;
        public string Filename;
        /// <summary>
        /// Name of the file on disk: Filename, then the open time's year-month-day and
        /// hour-minute-second without zero padding, then the .sil extension. Log reuses it to find
        /// the file and check its size.
        /// </summary>
        private string iFilename;
        public string Path;
        /// <summary>
        /// Minimum level written; Log drops entries whose EventLevel is below it.
        /// </summary>
        public int LogLevel = 0;
        /// <summary>
        /// Byte size that triggers a rollover. Log checks the size after each write, so at the
        /// default of 0 every written entry rolls over.
        /// </summary>
        public long MaxSize = 0;
        private StreamWriter TheFile = null;

        public LogFile() { }

        public bool StartLogging()
        {
            try
            {
                if (Enabled)
                {
                    if (Path != string.Empty)
                    {
                        if (Filename != string.Empty)
                        {
                            iFilename = Filename +  " " + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString()
                                + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() +  ".sil";
                            TheFile = new StreamWriter(Path + "\\" + iFilename);
                            // AutoFlush pushes each write to disk, so the FileInfo length read in
                            // Log includes the entry just written.
                            TheFile.AutoFlush = true;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Any exception while creating the writer is swallowed and reported as false, for
                // example a folder that does not exist.
                return false;
            }
        }

        public void StopLogging()
        {
            // TheFile stays null until StartLogging succeeds, so calling this first does nothing.
            if (TheFile != null)
            {
                TheFile.Close();
            }
        }

        public void Log(DateTime EntryTime, int EventLevel, string module, string Function, string Message)
        {
            
            if (Enabled == true)
            {
                if (TheFile != null)
                {
                    if (EventLevel >= LogLevel)
                    {
                        TheFile.Write(EntryTime.ToString() + ",");
                        TheFile.Write(EventLevel.ToString() + ",");
                        TheFile.Write(module + ",");
                        TheFile.Write(Function + ",");
                        TheFile.WriteLine(Message);
                        FileInfo f = new FileInfo(Path + "\\" + iFilename);
                        // At or past the limit, Log writes a level-0 note that the size was
                        // reached and closes the file. It then opens a file named from the current
                        // time in append mode and writes a level-0 continuation note, which links
                        // the two files.
                        if (f.Length >= MaxSize)
                        {
                            TheFile.Write(EntryTime.ToString() + ",");
                            TheFile.Write("0, ");
                            TheFile.Write(module + ",");
                            TheFile.Write(Function + ",");
                            TheFile.WriteLine("Max File Size Reached.....");
                            TheFile.Close();
                            iFilename = Filename + " " + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString()
                                + " " + DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" + DateTime.Now.Second.ToString() +  ".sil";
                            TheFile = new StreamWriter(Path + "\\" + iFilename, true);
                            TheFile.AutoFlush = true;
                            TheFile.Write(EntryTime.ToString() + ",");
                            TheFile.Write("0, ");
                            TheFile.Write(module + ",");
                            TheFile.Write(Function + ",");
                            TheFile.WriteLine("......File Continued");
                        }
                    }
                }
            }
        }
    }
}
