using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Windows.Forms;

namespace SoaScapeLib {
    /// <summary>
    /// Log of the programs: every line goes to the output sink (the TextBox set by SET_TEXTBOX)
    /// and, while an operation log is open (OPEN_LOG .. CLOSE_LOG), to that operation's file in
    /// the log directory.
    /// </summary>
    public static class OutputLog {
        public enum LOG_TYPE { STANDARD, INFO, INFO_WITH_TIME, STATUS, WARNING, ERROR, ERRORLOG, INTERNAL_ERROR, FATAL, LT_SEV1 }

        private static LogTextBoxOutput s_output = new LogTextBoxOutput();
        private static TextBox s_textBox;
        private static string s_logDirectory;
        private static StreamWriter s_logFile;
        private static readonly object s_lock = new object();

        /// <summary>Lets the *_NOTIFY variants show a message box.</summary>
        public static bool AllowMessageBox { get; set; }

        internal static TextBox TextBox => s_textBox;

        public static void Initialize(LogTextBoxOutput output) {
            s_output = output;
        }

        public static void SET_TEXTBOX(TextBox box) {
            s_textBox = box;
        }

        /// <summary>Folder of the files opened by OPEN_LOG.</summary>
        public static void SetLogDirectoryPath(string dir) {
            s_logDirectory = dir;
        }

        public static void LOG(string message, LOG_TYPE type = LOG_TYPE.STANDARD) {
            write(format(message, type, type == LOG_TYPE.INFO_WITH_TIME));
        }

        /// <summary>Same as LOG, with a time stamp.</summary>
        public static void LOG_TIME(string message, LOG_TYPE type = LOG_TYPE.STANDARD) {
            write(format(message, type, true));
        }

        /// <summary>Logs, and tells the user in a message box owned by owner when AllowMessageBox is set.</summary>
        public static void LOG_NOTIFY(string message, LOG_TYPE type = LOG_TYPE.STANDARD, Form owner = null) {
            LOG(message, type);
            notify(message, type, owner);
        }

        /// <summary>
        /// Logs the context, the exception's messages and, when withStack, one line per stack
        /// frame. Returns the message text (with the inner exception's message).
        /// </summary>
        public static string PROCESS_EXCEPTION(string context, Exception ex, bool withStack = true) {
            var message = ex.Message;
            if (ex.InnerException != null) {
                message += " " + ex.InnerException.Message;
            }
            var text = new StringBuilder(context + ": " + message);
            if (withStack) {
                var stackTrace = new StackTrace(ex, true);
                for (int i = 0; i < stackTrace.FrameCount; i++) {
                    var frame = stackTrace.GetFrame(i);
                    text.Append("\r\n>>   " + frame.GetMethod() + (frame.GetFileName() == null ? "" : " File: " + frame.GetFileName() + " at: " + frame.GetFileLineNumber()));
                }
            }
            LOG(text.ToString(), LOG_TYPE.ERROR);
            return message;
        }

        /// <summary>PROCESS_EXCEPTION plus a message box to the user.</summary>
        public static string PROCESS_EXCEPTION_NOTIFY(string context, Exception ex) {
            var message = PROCESS_EXCEPTION(context, ex);
            notify(context + "\r\n\r\n" + message, LOG_TYPE.ERROR, null);
            return message;
        }

        /// <summary>
        /// Opens the log file "logName.log" for one operation, in logDirectory or else in the
        /// folder given to SetLogDirectoryPath (no file without either), starting with header.
        /// </summary>
        public static void OPEN_LOG(string logName, string logDirectory = null, string header = null) {
            CLOSE_LOG();
            var dir = logDirectory ?? s_logDirectory;
            if (string.IsNullOrEmpty(dir)) {
                return;
            }
            try {
                lock (s_lock) {
                    s_logFile = new StreamWriter(Path.Combine(dir, logName + ".log"), false) { AutoFlush = true };
                }
                LOG_TIME(header ?? logName);
            } catch (Exception ex) {
                PROCESS_EXCEPTION("Cannot open the log " + logName, ex, false);
            }
        }

        public static void CLOSE_LOG() {
            lock (s_lock) {
                s_logFile?.Dispose();
                s_logFile = null;
            }
        }

        /// <summary>
        /// Writes every group as a "&gt;Group" line followed by one "Name;Type;Json" line per
        /// writable property, the format FormSettings reads back.
        /// </summary>
        public static void SaveSettings(string fileName, Dictionary<string, ApplicationSettingsBase> groups) {
            try {
                using (var file = new StreamWriter(fileName, false)) {
                    foreach (var group in groups) {
                        file.WriteLine(">" + group.Key);
                        foreach (var prop in group.Value.GetType().GetProperties()) {
                            if (prop.GetIndexParameters().Length != 0 || !prop.CanWrite || prop.Name == "SettingsKey") {
                                continue;
                            }
                            // A StringCollection is written as a JSON array of strings.
                            file.WriteLine(prop.Name + ";" + prop.PropertyType + ";" + JsonSerializer.Serialize(prop.GetValue(group.Value)));
                        }
                    }
                }
                LOG("Settings saved to " + fileName, LOG_TYPE.STATUS);
            } catch (Exception ex) {
                PROCESS_EXCEPTION_NOTIFY("Cannot save the settings to " + fileName, ex);
            }
        }

        private static string format(string message, LOG_TYPE type, bool withTime) {
            var prefix = withTime ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " : "";
            if (type != LOG_TYPE.STANDARD && type != LOG_TYPE.INFO && type != LOG_TYPE.INFO_WITH_TIME && type != LOG_TYPE.STATUS) {
                prefix += type + ": ";
            }
            return prefix + message;
        }

        private static void write(string line) {
            lock (s_lock) {
                s_logFile?.WriteLine(line);
            }
            s_output?.Write(line);
        }

        private static void notify(string message, LOG_TYPE type, Form owner) {
            if (!AllowMessageBox) {
                return;
            }
            var icon = type == LOG_TYPE.WARNING ? MessageBoxIcon.Warning
                     : type == LOG_TYPE.STANDARD || type == LOG_TYPE.INFO || type == LOG_TYPE.INFO_WITH_TIME || type == LOG_TYPE.STATUS ? MessageBoxIcon.Information
                     : MessageBoxIcon.Error;
            MessageBox.Show(owner, message, Application.ProductName, MessageBoxButtons.OK, icon);
        }
    }

    /// <summary>
    /// Output sink of OutputLog: appends each line to the TextBox given to OutputLog.SET_TEXTBOX.
    /// </summary>
    public class LogTextBoxOutput {
        public void Write(string line) {
            var box = OutputLog.TextBox;
            if (box == null || box.IsDisposed) {
                return;
            }
            if (box.InvokeRequired) {
                box.BeginInvoke(new Action(() => box.AppendText(line + "\r\n")));
            } else {
                box.AppendText(line + "\r\n");
            }
        }
    }

    /// <summary>SoaScape API: imported with "using static"; its members live in the types beside it.</summary>
    public static class SoaScapeAPI {
    }
}
