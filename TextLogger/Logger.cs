namespace TextLogger
{
    using System;
    using System.IO;
    using log4net;

    /// <summary>
    /// The logger class for logging
    /// </summary>
    public class Logger
    {
        #region Static Fields

        /// <summary>
        /// The log4net logger used for writing entries.
        /// </summary>
        private static ILog log;

        /// <summary>
        /// The text log appender that provides the logger.
        /// </summary>  
        private static TextLogAppender logApender;

        #endregion

        /// <summary>
        /// Initializes static members of the <see cref="Logger"/> class.
        /// </summary>
        static Logger()
        {
            // Runs once per AppDomain before the first use of any member, so the default log sits
            // in the application base directory as "App.log".
            string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App.log");
            Logger.Initialize(filePath);
        }

        /// <summary>
        /// Initializes the specified file path.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        public static void Initialize(string filePath)
        {
            try
            {
                // The first successful call builds the appender; a later call builds it again
                // when it asks for another path.
                if (Logger.log == null || Logger.logApender.FilePath != filePath)
                {
                    // Set before the appender is built so that configuration patterns that read
                    // the "LogFileName" global property see it.
                    log4net.GlobalContext.Properties["LogFileName"] = "Solsalor";
                    Logger.logApender = new TextLogAppender(filePath);
                    Logger.log = Logger.logApender.Writer;
                }
            }
            catch (Exception ex)
            {
                // A failed setup leaves log null; every write method then throws inside its own
                // try and is silently dropped.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Used for writing to log the stack trace for exceptions as a fatal error
        /// </summary>
        /// <param name="ex">Exception object</param>
        public static void WriteFatal(Exception ex)
        {
            try
            {
                // A store location of 0 is passed when the caller has none; the value is never
                // written to the log.
                WriteFatal(ex, "Fatal Error", 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used for writing to log the stack trace for exceptions as a fatal error
        /// </summary>
        /// <param name="ex">Exception object</param>
        public static void WriteFatal(Exception ex, long storeLocationID)
        {
            try
            {
                WriteFatal(ex, "Fatal Error", storeLocationID);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used for writing to log the stack trace for exceptions as a fatal error
        /// </summary>
        /// <param name="ex">Exception object</param>
        /// <param name="point">Point values as string to the stack trace</param>
        public static void WriteFatal(Exception ex, string point, long storeLocationID)
        {
            try
            {

                // The point text becomes the message and the exception is handed to log4net, which
                // renders it according to the layout.
                Logger.log.Fatal(point, ex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Used for writing to log the stack trace for exceptions as a fatal error
        /// </summary>
        /// <param name="ex">Exception object</param>
        /// <param name="point">Point values as string to the stack trace</param>
        public static void WriteFatal(Exception ex, string point)
        {
            try
            {
                Logger.WriteFatal(ex, point, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes a break for new day log entries
        /// </summary>
        public static void WriteBreak()
        {
            try
            {
                // Written at Info level, so it appears only where Info is enabled for this logger.
                Logger.log.Info("_________________________________________________________________________________________________________________");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes a break for new day log entries
        /// </summary>
        public static void WriteBreak(bool isUploadLog)
        {
            try
            {
                // The flag has no effect; this produces the same line as the overload without it.
                Logger.log.Info("_________________________________________________________________________________________________________________");
            }
            catch
            {
            }
        }

        /// <summary>
        /// It is used to log all the message either info, error or warning etc.
        /// </summary>
        /// <param name="message">Message to be logged as string</param>
        public static void WriteMessage(string message)
        {
            try
            {
                Logger.WriteMessage(message, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// It is used to log all the message either info, error or warning etc.
        /// </summary>
        /// <param name="message">Message to be logged as string</param>
        public static void WriteMessage(string message, long storeLocationID)
        {
            try
            {
                // storeLocationID is accepted but not included in the entry.
                Logger.log.Info(message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs the message as an information entry.
        /// </summary>
        /// <param name="message"></param>
        public static void WriteMessageOptional(string message)
        {
            try
            {
                // Identical to WriteMessage, kept as a separate entry point for callers.
                Logger.WriteMessage(message, 0);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Logs the message as an information entry.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="storelocationID"></param>
        public static void WriteMessageOptional(string message, long storelocationID)
        {
            try
            {
                Logger.WriteMessage(message, storelocationID);
            }
            catch
            {
            }
        }

        /// <summary>
        /// It is used to log all the message either info, error or warning etc with statuscode and stacktrace
        /// </summary>
        /// <param name="message">Message to be logged as string</param>
        /// <param name="statusCode">Status code to be logged as string</param>   
        /// <param name="stackTrace">StackTrace to be logged as string</param>  
        public static void WriteNotificationMessage(string message, string statusCode, string stackTrace, long storelocationID)
        {
            try
            {
                // A null part becomes empty in string concatenation, so the hyphens still appear,
                // e.g. "Timeout-504-" when the stack trace is null.
                Logger.WriteMessage(message + "-" + statusCode + "-" + stackTrace, storelocationID);
            }
            catch
            {
            }
        }
    }
}
