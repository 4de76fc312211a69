/*
 * Appends debug text to a log file, but only when Initialize was given the path of a file that
 * already exists. Otherwise, and before Initialize is called, every Write and WriteLine does
 * nothing. All state is static, so one Initialize call sets the destination for every caller.
 */
using System.IO;

namespace SettingTool.Log
{
    public class DebugLogger
    {
        private enum Destination
        {
            None,
            Debug,
            File
        }

        private static Destination destination;
        static DebugLogger()
        {
            destination = Destination.None;
        }

        private static DebugLogger debugLogger;

        /// <summary>
        /// Sets static fields, not instance ones, so a later Initialize with a missing file turns
        /// logging off again.
        /// </summary>
        private DebugLogger(string logFilePath)
        {
            if (System.IO.File.Exists(logFilePath))
            {
                destination = Destination.File;
                DebugLogger.logFilePath = logFilePath;
            }
            else
            {
                destination = Destination.None;
            }
        }

        public static void Initialize(string logFilePath)
        {
            debugLogger = new DebugLogger(logFilePath);
        }

        private static string logFilePath;

        public static void Write(char text)
        {
            if (destination == Destination.None)
            {
                return;
            }

            if (destination == Destination.File)
            {
                // The file is opened in append mode and closed on each call, so nothing stays
                // buffered between writes.
                using (StreamWriter writer = new StreamWriter(logFilePath, true))
                {
                    writer.Write(text);
                }
            }
        }

        public static void WriteLine(string text)
        {
            if (destination == Destination.None)
            {
                return;
            }

            if (destination == Destination.File)
            {
                using (StreamWriter writer = new StreamWriter(logFilePath, true))
                {
                    writer.WriteLine(text);
                }
            }
        }
    }
}
