/*
 * Formats a logcat record as a text block of title, level and size headers followed by the raw
 * data, and writes it to a timestamped .log file. LogcatContent holds the fields, the
 * LogcatToSerialize constructor builds the text, and SerializeLogcat picks the file name and
 * writes it. DeSerializeLogcat reads a fixed relative file name and prints its contents to the
 * console.
 */
using System;
using System.IO;

namespace Nokia.Braretix.Product.Information
{
    [Serializable()]
    public class LogcatContent
    {
        public string strTitle;
        public int nLevel;
        public int nOrderNum;
        public int nSize;
        public string strData;

        public LogcatContent()
        {
        }
    }

    [Serializable()]
    public class LogcatToSerialize
    {
        public string logcatData;

        public LogcatToSerialize()
        {
        }

        public LogcatToSerialize(LogcatContent dataContent)
        {
            // nOrderNum is not included in the text, and each header starts on its own
            // CRLF-separated line.
            logcatData = "\r\n[Title]: " + dataContent.strTitle + "\r\n[LogLevel]: "
                            + dataContent.nLevel.ToString() + "\r\n[LogSize]: " + dataContent.nSize.ToString() + "\r\n"
                            + dataContent.strData;
        }
    }

    public class SerialLogcat
    {
        public SerialLogcat()
        {
        }

        public void SerializeLogcat(LogcatToSerialize saveLogcat, string logPath, byte logType)
        {
            string fileName = "";
            // Type 1 adds "\logcat" to the folder path and type 2 adds "\dmesg", while any other
            // value uses logPath itself as the name prefix.
            if (logType == 1)
            {
                fileName = logPath + "\\logcat";
            }
            else if (logType == 2)
            {
                fileName = logPath + "\\dmesg";
            }
            else
            {
                fileName = logPath;
            }

            DateTime dateTime = DateTime.Now;
            // The millisecond part keeps names distinct within one second, but WriteAllText
            // replaces any existing file with the same name.
            string tempLogCatTimeStr = dateTime.ToString("yyyyMMdd_HHmmss_fff");
            fileName = fileName + "_" + tempLogCatTimeStr + "." + "log";

            System.IO.File.WriteAllText(fileName, saveLogcat.logcatData);
        }

        public void DeSerializeLogcat()
        {
            LogcatToSerialize logcat = new LogcatToSerialize();
            FileStream inFile = new FileStream("logcat.log",
                                      FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader reader = new StreamReader(inFile);
            logcat.logcatData = reader.ReadToEnd();
            Console.WriteLine(logcat.logcatData);
            inFile.Close();
        }
    }
}
