// Stand-in for the online music service: accounts, their uploaded songs and quota, the latest
// program version and an "unreachable" switch, all kept as plain files in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace AriaStubs
{
    /// <summary>
    /// Folders of the stand-ins: ARIA_STUB_DATA, or ~/.aria-stubs when it is not set.
    /// </summary>
    internal static class DataFolder
    {
        internal static string Root
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("ARIA_STUB_DATA");
                return String.IsNullOrEmpty(root)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".aria-stubs")
                    : root;
            }
        }

        internal static string Service { get { return Path.Combine(Root, "service"); } }
        internal static string Core { get { return Path.Combine(Root, "core"); } }
        internal static string Volumes { get { return Path.Combine(Root, "volumes"); } }
        internal static string WmpLibrary { get { return Path.Combine(Root, "libraries", "wmp"); } }
        internal static string ITunesLibrary { get { return Path.Combine(Root, "libraries", "itunes"); } }

        internal static string ReadText(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
    }

    internal static class Service
    {
        internal static bool Reachable
        {
            get { return !File.Exists(Path.Combine(DataFolder.Service, "offline")); }
        }

        internal static string ThisPC
        {
            get { return Environment.MachineName; }
        }

        private static string AccountFolder(string email)
        {
            return Path.Combine(DataFolder.Service, "accounts", email.Trim().ToLowerInvariant());
        }

        internal static bool Exists(string email)
        {
            return Directory.Exists(AccountFolder(email));
        }

        internal static string Password(string email)
        {
            return DataFolder.ReadText(Path.Combine(AccountFolder(email), "password"));
        }

        internal static string PairedPC(string email)
        {
            return DataFolder.ReadText(Path.Combine(AccountFolder(email), "pc"));
        }

        internal static void Create(string email, string password)
        {
            Directory.CreateDirectory(Path.Combine(AccountFolder(email), "songs"));
            File.WriteAllText(Path.Combine(AccountFolder(email), "password"), password);
        }

        internal static void Pair(string email)
        {
            File.WriteAllText(Path.Combine(AccountFolder(email), "pc"), ThisPC);
        }

        /// <summary>
        /// The hash of an account's credentials that the core stores as mirovia_hash.
        /// </summary>
        internal static string Hash(string email, string password)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(email.Trim().ToLowerInvariant() + "\n" + password));
                return BitConverter.ToString(hash).Replace("-", String.Empty).ToLowerInvariant();
            }
        }

        /// <summary>
        /// Quota in bytes; no quota file means no limit.
        /// </summary>
        internal static long Quota(string email)
        {
            long quota;
            return long.TryParse(DataFolder.ReadText(Path.Combine(AccountFolder(email), "quota")), out quota) ? quota : long.MaxValue;
        }

        internal static string SongsFolder(string email)
        {
            string songs = Path.Combine(AccountFolder(email), "songs");
            Directory.CreateDirectory(songs);
            return songs;
        }

        internal static string IndexFile(string email)
        {
            return Path.Combine(AccountFolder(email), "index.txt");
        }

        internal static long UsedBytes(string email)
        {
            return Directory.GetFiles(SongsFolder(email)).Sum(f => new FileInfo(f).Length);
        }

        internal static void DeleteSongs(string email)
        {
            if (!Exists(email)) return;
            foreach (string song in Directory.GetFiles(SongsFolder(email)))
                File.Delete(song);
            if (File.Exists(IndexFile(email)))
                File.Delete(IndexFile(email));
        }

        /// <summary>
        /// The latest version's line: "VERSION [required|optional] [DOWNLOAD-URL]".
        /// </summary>
        internal static string[] LatestVersion()
        {
            string line = DataFolder.ReadText(Path.Combine(DataFolder.Service, "latest_version"));
            return line == null ? null : line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
