using log4net.Config;

[assembly: XmlConfigurator]

namespace TextLogger
{
    using log4net.Appender;

    /// <summary>
    /// Rolling file appender that remembers the path it was built for.
    /// </summary>
    public class TextFileAppender : RollingFileAppender
    {
        /// <summary>
        /// Gets or sets the path of the log file.
        /// </summary>
        public string FilePath { get; set; }
    }
}
