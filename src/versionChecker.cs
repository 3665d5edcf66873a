using System;
using System.Net;

namespace MiraRex
{
    /// <summary>
    /// This class will check the default version of the driver, against the latest released version.
    /// </summary>
    public static class versionChecker
    {
        private static string _link;
        private static string _version;

        /// <summary>
        /// Setter for the version.
        /// </summary>
        public static string Version { set => _version = value; }

        static versionChecker()
        {
            // A version set through the Version property before Check is called means this address
            // is never fetched.
            _link = "http://updates.example/driver/version.php"; /* Will read the last version from this url. */
        }

        /// <summary>
        /// Checks the version with currentVersion.
        /// </summary>
        /// <param name="currentVersion">Version that should be checked. Format: 0.0.0.0</param>
        /// <returns>True if a newer version is available, else returns false.</returns>
        public static bool Check(string currentVersion)
        {
            // Network or parse failures from IsNewer are not caught here and reach the caller.
            return IsNewer(currentVersion);
        }
        
        /// <summary>
        /// Gets the latest version from the server and split it.
        /// </summary>
        private static void GetVersion()
        {
            string data;
            using (WebClient webClient = new WebClient())
                data = webClient.DownloadString(_link);

            // An empty response leaves _version null, so the Remove call in IsNewer then throws.
            if (data.Length > 0)
            {
                // Only the text before the first '#' is kept as the version.
                string[] arr = data.Split('#');
                _version = arr[0];
            }
        }

        /// <summary>
        /// Check whether the version is newer than this version. 
        /// </summary>
        /// <param name="currentVersion">Version that should be checked. Format: 0.0.0.0</param>
        /// <returns>True if the version is newer than the previous version, else returns false.</returns>
        private static bool IsNewer(string currentVersion)
        {
            // Current version.
            string[] currentVersionNumbers = currentVersion.Split('.');
            // Only the first two dot-separated parts are compared; a third or fourth part never
            // affects the result.
            int localMinor = int.Parse(currentVersionNumbers[1]);
            int localMajor = int.Parse(currentVersionNumbers[0]);

            // New (on the server/virtual) version.
            if (_version == null) GetVersion();
            // The first character of the fetched version is dropped before parsing, so the server
            // string must carry one leading character before the major number.
            string fetchedVersion = _version.Remove(0,1);
            string[] fetchedVersionNumbers = fetchedVersion.Split('.');
            int fetchedMinor = int.Parse(fetchedVersionNumbers[1]);
            int fetchedMajor = int.Parse(fetchedVersionNumbers[0]);

            // Checking the version.
            if (localMajor == fetchedMajor)
            {
                if (localMinor < fetchedMinor)
                {
                    return true; // New version is available.
                }
            }
            else if (localMajor < fetchedMajor)
            {
                return true; // New major version.
            }
            // Equal versions, or a local version ahead of the fetched one, give false.
            return false; // There is no new version.
        }
    }
}
