/*
 * Wraps a log4net logger so each message carries a user name: each logging method stores the name
 * under the "log_user" MDC key, where a layout can read it, then forwards the message and optional
 * exception at its level. The XML configuration loads through Init or on the first construction
 * that finds the file.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using System;
using System.IO;
namespace DorreFen
{
    public class DorreFen
    {
        /// <summary>
        /// Set only once the config file has been found and loaded; while it stays false, each new
        /// instance checks for the file again.
        /// </summary>
        private static bool loadConfig = false;
        public static DorreFen getDorreFen(Type classType)
        {
            return new DorreFen(classType);
        }
        /// <summary>
        /// Runs setup without checking the flag, so calling it again reloads the configuration.
        /// </summary>
        public static void Init()
        {
            setup();
        }
        private static void setup()
        {
            // A relative path, so it resolves against the process's current directory, not the
            // assembly's folder.
            FileInfo fileInfo = new FileInfo("DorreFen.dll.config");
            if (fileInfo.Exists)
            {
                loadConfig = true;
                XmlConfigurator.Configure(fileInfo);
            }
        }
        ILog _Log = null;
        public DorreFen(Type classType)
        {
            if (!loadConfig) setup();
            _Log = LogManager.GetLogger(classType);
        }
        public void Debug(string username, string message)
        {
            // The MDC value is per thread and is not cleared afterward, so later log calls on this
            // thread keep it until it is replaced.
            log4net.MDC.Set("log_user", username);
            _Log.Debug(message);
        }
        public void Debug(string username, string message, Exception ex)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Debug(message, ex);
        }
        public void Info(string username, string message)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Info(message);
        }
        public void Info(string username, string message, Exception ex)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Info(message, ex);
        }
        public void Warn(string username, string message)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Warn(message);
        }
        public void Warn(string username, string message, Exception ex)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Warn(message, ex);
        }
        public void Error(string username, string message)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Error(message);
        }
        public void Error(string username, string message, Exception ex)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Error(message, ex);
        }
        public void Fatal(string username, string message)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Fatal(message);

        }
        public void Fatal(string username, string message, Exception ex)
        {
            log4net.MDC.Set("log_user", username);
            _Log.Fatal(message, ex);
        }
    }
}
