/*
 * Opens, browses and closes one DropBox connection through the SharpBox library. The storage,
 * configuration and access token live in static fields of Common, so every caller shares the same
 * session. ConnectToDropBox must run first; until Common.dropBoxStorage is set, the folder listing
 * returns null and closing does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using AppLimit.CloudComputing.SharpBox;

namespace alraFen.liveChord.liveLib.Classes.Cloud
{
    public class CloudHelper
    {
        /// <summary>
        /// Connect to the DropBox provider.
        /// </summary>
        public static void ConnectToDropBox(string securityTokenPath)
        {
            #region DROPBOX...
            // Both guards return without any error, so a caller can only tell a missing or empty
            // token path from a real connection by checking Common.dropBoxStorage afterwards.
            if (String.IsNullOrEmpty(securityTokenPath))
            {
                return;
            }

            if (!File.Exists(securityTokenPath.ToString()))
            {
                return;
            }

            Common.dropBoxStorage = new CloudStorage();
            Common.dropBoxConfig = CloudStorage.GetCloudConfigurationEasy(nSupportedCloudConfigurations.DropBox);

            // Deserialize token...
            using (FileStream fs = System.IO.File.Open(securityTokenPath.ToString(), FileMode.Open, FileAccess.Read, FileShare.None))
            {
                Common.dropBoxAccessToken = Common.dropBoxStorage.DeserializeSecurityToken(fs);
            }
            Common.dropBoxStorage.Open(Common.dropBoxConfig, Common.dropBoxAccessToken);
            #endregion
        }

        /// <summary>
        /// Gets a cloud folder...
        /// </summary>
        /// <param name="path">The folder path.</param>
        public static List<string> GetDropBoxFolder(string path)
        {
            List<string> retList = null;

            // Null means not connected here, and it is also what any exception in the listing
            // below produces, since the catch swallows it.
            if (Common.dropBoxStorage == null)
            {
                return null;
            }

            if (String.IsNullOrEmpty(path))
            {
                // A null or empty path lists the root folder.
                path = "/";
            }

            try
            {
                ICloudDirectoryEntry dictEntryList = Common.dropBoxStorage.GetFolder(path);
                // Only entry names are returned; files and subfolders are not told apart.
                IEnumerable<string> test = dictEntryList.Select(f => f.Name);
                retList = test.ToList<string>();
            }
            catch (Exception) { }

            return retList;
        }

        /// <summary>
        /// Closes the drop box connection.
        /// </summary>
        public static void CloseDropBox()
        {
            if (Common.dropBoxStorage == null)
            {
                return;
            }

            Common.dropBoxStorage.Close();
        }
    }
}
