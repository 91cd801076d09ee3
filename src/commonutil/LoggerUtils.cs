/*
 * Wraps a single log4net logger for the whole program and prunes old log files once per process.
 * The static constructor configures log4net from LogSettings.config beside the executable when
 * that file exists, and otherwise from the LogSettings resource text. It then starts a background
 * thread that deletes dated log files and crash files older than outdate_days. Error, Debug,
 * DebugThread and Info all go through the shared logger and check its level first, and Debug and
 * Info prefix each message with the calling type's name.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using SmartCastStudio.Properties;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace SmartCastStudio.velvilix.commonutil
{
    public sealed class LoggerUtils
    {
        /// <summary>
        /// Compared against TimeSpan.Days, so a file counts as old only after that many complete
        /// days. The cleanup thread may change it while it runs.
        /// </summary>
        private static int outdate_days = 7; // 默认保留7天
        private static readonly ILog log;
        public static bool RecordLog = false;

        /// <summary>
        /// Runs once, before the first use of any member, so every logging method sees a configured
        /// logger.
        /// </summary>
        static LoggerUtils()
        {
            log = LogManager.GetLogger("SmartCastStudio");
            // Initialize log4net configuration
            GlobalContext.Properties["ProcessID"] = Process.GetCurrentProcess().Id;

            // ConfigureAndWatch reloads the file when it changes on disk, so edits to the external
            // config take effect without a restart; the resource fallback is read only once.
            string logConfigFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogSettings.config");
            if (File.Exists(logConfigFilePath))
            {
                XmlConfigurator.ConfigureAndWatch(new FileInfo(logConfigFilePath));
            }
            else
            {
                using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(Resources.LogSettings)))
                {
                    XmlConfigurator.Configure(stream);
                }
            }

            // Cleanup must come after configuration because it reads the appenders that
            // configuration creates.
            DeleteOutdatedFiles();
        }
        /// <summary>
        /// The file check is repeated here so the worker knows whether it receives a file path or
        /// raw XML text. It runs on a background thread, so the directory scan does not delay
        /// startup or keep the process alive at exit.
        /// </summary>
        private static void DeleteOutdatedFiles()
        {
            string cfgfile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LogSettings.config");
            bool isPath = File.Exists(cfgfile);  // 这里判断路径是否存在

            // 启动新线程删除过期文件
            new Thread(() =>
            {
                try
                {
                    DeleteOutdatedLogFiles(log, isPath ? cfgfile : Resources.LogSettings,isPath);
                }
                catch (Exception ex)
                {
                    Error("An error occurred while deleting outdated log files: " + ex.Message);
                }
            })
            { IsBackground = true }.Start();
        }

        /// <summary>
        /// Returns without doing anything when the logger is missing or when Info or Error logging
        /// is off, so cleanup happens only when both levels are enabled.
        /// </summary>
        private static void DeleteOutdatedLogFiles(ILog log, string cfgfile, bool isPath)
        {
            if (log == null || !log.IsInfoEnabled || !log.IsErrorEnabled)
            {
                return;
            }
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // cfgfile holds either a path or the resource's XML itself, so isPath decides
                // between loading a file and parsing the string.
                if(isPath)
                    xmlDoc.Load(cfgfile);
                else
                    xmlDoc.LoadXml(cfgfile);
                XmlNode configNode = xmlDoc.SelectSingleNode("log4net");
                if (configNode != null)
                {
                    XmlAttributeCollection attributes = configNode.Attributes;
                    if (attributes != null && attributes.Count > 0)
                    {
                        outdate_days = 10;
                    }
                }
                // Only RollingFileAppender instances are pruned, each within the directory of its
                // own file; other appender types are skipped.
                IAppender[] appenders = ((ILoggerWrapper)log).Logger.Repository.GetAppenders();
                if (appenders.Length == 0)
                {
                    return;
                }
                DateTime now = DateTime.Now;
                foreach (IAppender appender in appenders)
                {
                    if (appender is RollingFileAppender rollingFileAppender)
                    {
                        string directoryName = Path.GetDirectoryName(rollingFileAppender.File);
                        string[] files = Directory.GetFiles(directoryName, "*.log.*");
                        // Used only for its length of 12 characters, the minimum name length
                        // before the first eight characters are tried as a date.
                        string pattern = "yyyymmdd.log";

                        foreach (string file in files)
                        {
                            string fileName = Path.GetFileName(file);
                            if (fileName.Length >= pattern.Length)
                            {
                                // Names that do not start with a valid yyyyMMdd date fail
                                // TryParseExact and are kept.
                                string datePart = fileName.Substring(0, 8); // yyyyMMdd
                                if (DateTime.TryParseExact(datePart, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result))
                                {
                                    TimeSpan difference = now - result;
                                    // result is midnight of the file's date, and Days drops the
                                    // fraction. With a limit of 7 at 10:00 today, a file dated 7
                                    // days ago gives 7 and is deleted, while one dated 6 days ago
                                    // gives 6 and is kept.
                                    int daysDifference = difference.Days;
                                    if (daysDifference >= outdate_days)
                                    {
                                        File.Delete(file);
                                    }
                                }
                            }
                        }

                        string[] directories = Directory.GetDirectories(directoryName);
                        foreach (string directory in directories)
                        {
                            // Only an immediate subdirectory named exactly crash (a case-sensitive
                            // compare) is pruned, and there age is taken from each file's creation
                            // time rather than from its name.
                            if (Path.GetFileName(directory).Equals("crash"))
                            {
                                Debug("Delete directs direct:" + Path.GetFileName(directory));
                                string[] filesCrash = Directory.GetFiles(directory);
                                for (int i = 0; i < filesCrash.Length; i++)
                                {
                                    DateTime filesCreate = File.GetCreationTime(filesCrash[i]);
                                    TimeSpan difference = now - filesCreate;
                                    int daysDifference = difference.Days;
                                    if (daysDifference >= outdate_days)
                                    {
                                        File.Delete(filesCrash[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any I/O or XML failure stops the rest of the cleanup and is logged instead of
                // thrown, so it does not end the cleanup thread with an unhandled exception.
                Error("An error occurred while deleting outdated log files: " + ex.Message);
            }
        }

        public static void Error(string message)
        {
            if (log.IsErrorEnabled)
            {
                log.Error(message);
            }
        }

        public static void Error(string message, Exception err)
        {
            if (log.IsErrorEnabled)
            {
                log.Error(message, err);
            }
        }

        /// <summary>
        /// GetFrame(1) is the method that called Debug, so a call from a class named Foo logs
        /// "[Foo] message". The stack trace is built only when Debug is enabled.
        /// </summary>
        public static void Debug(string message)
        {
            if (log.IsDebugEnabled)
            {
                StackFrame stackFrame = new StackTrace().GetFrame(1);
                string declaringTypeName = stackFrame.GetMethod().DeclaringType?.Name;
                log.Debug("[" + declaringTypeName + "] " + message);
            }
        }

        public static void DebugThread()
        {
            if (log.IsDebugEnabled)
            {
                int managedThreadId = Thread.CurrentThread.ManagedThreadId;
                // Name is null for unnamed threads and concatenates as empty text, giving output
                // such as "currentThread:5,".
                string name = Thread.CurrentThread.Name;
                log.Debug("currentThread:" + managedThreadId + "," + name + "");
            }
        }

        public static void Info(string message)
        {
            if (log.IsInfoEnabled)
            {
                // Uses the same caller-type prefix as Debug, gated on the Info level.
                StackFrame stackFrame = new StackTrace().GetFrame(1);
                string declaringTypeName = stackFrame.GetMethod().DeclaringType?.Name;
                log.Info("[" + declaringTypeName + "] " + message);
            }
        }
    }
}
