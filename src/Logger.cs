using System;

namespace Simpler.Championships.Service
{
    /// <summary>
    /// Writes the service's messages to the console, each with its time and LogLevel.
    /// </summary>
    public class Logger
    {
        public void Log(LogLevel level, string message)
        {
            Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, level, message);
        }

        public void Information(string message)
        {
            Log(LogLevel.Information, message);
        }

        public void Error(string message)
        {
            Log(LogLevel.Error, message);
        }

        public void Error(Exception exception)
        {
            Log(LogLevel.Error, exception.ToString());
        }
    }
}
