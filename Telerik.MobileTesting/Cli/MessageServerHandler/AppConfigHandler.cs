/*
 * Reads the message-server settings from the application's appSettings and turns them into values
 * and paths. Each property reads its key again on every access. Relative paths are resolved
 * against the entry assembly's directory, not the working directory.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace Telerik.MobileTesting.Cli.MessageServerHandler
{
    static internal class AppConfigHandler
    {
        #region constants

        const string MESSAGE_SERVER = "MessageServer";
        const string TM_TEST = "tmtest.js";
        const string WAIT_TO_START = "MessageStartUpWait";
        const string CONNECT_COMMAND_HOST = "ConnectCommandHost";
        const string NODE_PATH = "NodePath";

        #endregion

        #region properties

        public static string ConnectCommandHost 
        { 
            get 
            {
                return GetKeyValue(CONNECT_COMMAND_HOST); 
            } 
        }
        public static int MessageStartUpWait 
        { 
            get 
            { 
                // A missing key gives null, which Convert.ToInt32 turns into 0. Text that is not a
                // number throws FormatException.
                return Convert.ToInt32(GetKeyValue(WAIT_TO_START)); 
            } 
        }
        public static string MessageServerPath 
        { 
            get 
            { 
                return Path.Combine(GetMessageServerPath(), TM_TEST); 
            } 
        }
        public static string NodePath 
        { 
            get 
            {
                var node = GetKeyValue(NODE_PATH);
                // Only a relative value ending in "exe" is placed under the message server folder.
                // For example, "node.exe", with a MessageServer value of "MessageServer" and the
                // entry assembly in C:\app, gives C:\app\MessageServer\node.exe. A value like
                // "node" is returned unchanged.
                if (!Path.IsPathRooted(node) && node.EndsWith("exe"))
                {
                    return Path.Combine(GetMessageServerPath(), node);
                }

                return node;
            } 
        }

        #endregion

        #region methods

        /// <summary>
        /// A key absent from appSettings returns null. Only an exception while reading the
        /// configuration yields the empty string.
        /// </summary>
        static string GetKeyValue(string key)
        {
            try
            {
                return ConfigurationManager.AppSettings[key];
            }
            catch
            {
                return string.Empty;
            }
        }
        static string GetMessageServerPath()
        {
            try
            {
                string path = GetKeyValue(MESSAGE_SERVER);
                if (Path.IsPathRooted(path))
                {
                    return path;
                }

                string currentDirectory = GetCurrentDirectory();
                return Path.Combine(currentDirectory, path);
            }
            catch
            {
                // Any failure gives the empty string, so MessageServerPath then falls back to the
                // bare "tmtest.js".
                return string.Empty;
            }
        }

        static string GetCurrentDirectory()
        {
            return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        }

        #endregion
    }
}
