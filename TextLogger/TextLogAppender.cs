namespace TextLogger
{
    using System;
    using System.Linq;
    using log4net;
    using log4net.Appender;

    /// <summary>
    /// Custom text logger to create log4net logger instance.
    /// </summary>
    public class TextLogAppender
    {
        /// <summary>
        /// The _writer.
        /// </summary>
        private ILog _writer;

        /// <summary>
        /// Stores the date time which specifies the current date in the log file.
        /// </summary>
        private DateTime _lastUsedDateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextLogAppender" /> class.
        /// </summary>
        /// <param name="fileLocation">
        /// The file location.
        /// </param>
        public TextLogAppender(string fileLocation)
        {
            // The cast assumes the default log4net repository is a Hierarchy.
            log4net.Repository.Hierarchy.Hierarchy hierarchy = (log4net.Repository.Hierarchy.Hierarchy)LogManager.GetRepository();
            // With an empty path no appender is built and the named logger uses whatever the
            // configuration already gives it.
            if (fileLocation != "")
            {
                var appenders = hierarchy.GetAppenders();
                // Requires a configured appender named "TextLogAppender" that is a
                // RollingFileAppender; without one the property reads below throw, and Logger
                // catches that.
                var oRollingFileAppender = appenders.FirstOrDefault(iApp => iApp.Name == "TextLogAppender") as RollingFileAppender;

                // The new appender reuses the configured one's name and rolling settings, writing
                // to fileLocation instead.
                TextFileAppender iAppender = new TextFileAppender();
                iAppender.Name = "TextLogAppender";
                iAppender.File = fileLocation;
                iAppender.AppendToFile = true;
                iAppender.MaxSizeRollBackups = oRollingFileAppender.MaxSizeRollBackups;
                iAppender.MaximumFileSize = oRollingFileAppender.MaximumFileSize;
                iAppender.RollingStyle = oRollingFileAppender.RollingStyle;
                iAppender.CountDirection = oRollingFileAppender.CountDirection;
                iAppender.DatePattern = oRollingFileAppender.DatePattern;
                iAppender.ImmediateFlush = oRollingFileAppender.ImmediateFlush;
                iAppender.MaxFileSize = oRollingFileAppender.MaxFileSize;
                // False lets the rolled file name take the date pattern rather than staying fixed.
                iAppender.StaticLogFileName = false;
                // Filtering is left to the logger's level; the appender itself drops nothing.
                iAppender.Threshold = log4net.Core.Level.All;
                iAppender.Layout = oRollingFileAppender.Layout;
                // MinimalLock opens and closes the file on each write, so other processes can read
                // or move it between entries at the cost of slower writes.
                iAppender.LockingModel = new FileAppender.MinimalLock(); //Change to MinimalLock so that "We Don't Lock" the log file permanently in Production Mode
                // Must follow all property assignments, since log4net applies the settings only on
                // activation.
                iAppender.ActivateOptions();
                iAppender.FilePath = fileLocation;
                this.FilePath = fileLocation;
                // The new appender takes the place of the logger's appenders, which are closed.
                this.Writer = LogManager.GetLogger("TextLogAppender");
                var logger = (log4net.Repository.Hierarchy.Logger)this.Writer.Logger;
                logger.RemoveAllAppenders();
                logger.AddAppender(iAppender);
            }
            else
            {
                this.Writer = LogManager.GetLogger("TextLogAppender");
            }
        }

        /// <summary>
        /// Gets or sets the Interface reference to Text Log Writer.
        /// </summary>
        /// <value>The writer.</value>
        public ILog Writer
        {
            get
            {
                return this._writer;
            }

            set
            {
                this._writer = value;
            }
        }

        /// <summary>
        /// Gets or sets the date time which specifies the current date in the log file.
        /// </summary>
        public DateTime LastUsedDateTime
        {
            get
            {
                return this._lastUsedDateTime;
            }

            set
            {
                this._lastUsedDateTime = value;
            }
        }

        public string FilePath { get; set; }

    }
}
