/*
 * Lists and downloads update files from a fixed FTP folder on the update server. CheckForUpdates
 * returns the raw name listing, and getUpdate fetches one named file into a local folder. Each
 * call builds its own FtpWebRequest with the same credentials, so the two methods share no state
 * and can be called in any order.
 */
using System;
using System.IO;
using System.Net;

namespace AMP1_8_M.Class
{
    /// <summary>
    /// Checks the update server for new files and downloads them.
    /// </summary>
    public class CheckFtpUpdate
    {
        /// <summary>
        /// Lists the files available on the update server.
        /// </summary>
        /// <returns>The file names, one per line.</returns>
        public string CheckForUpdates()
        {
            FtpWebRequest Request = (FtpWebRequest)WebRequest.Create("ftp://updates.example/ProdUpdate/AMP1-8-M/");
            Request.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
            Request.Method = "NLST";

            // NLST returns bare names, one per line, so the result can be split and each name
            // passed to getUpdate.
            StreamReader Reader = new StreamReader(Request.GetResponse().GetResponseStream());
            string Listing = Reader.ReadToEnd();
            Reader.Close();
            return Listing;
        }

        /// <summary>
        /// Downloads a file from the update server into the programming
        /// or resource folder, depending on its extension.
        /// </summary>
        /// <param name="file">Name or path of the file to download.</param>
        public void getUpdate(string file)
        {
            string TargetPath;
            // The check is case-sensitive. "dir/a.wcfg" goes to ProgrammingPath as "a.wcfg", while
            // "a.WCFG" or "b.bin" goes to ResourcePath.
            if (file.EndsWith(".woh") || file.EndsWith(".wcfg"))
            {
                TargetPath = Path.Combine(cProgrammingFiles.ProgrammingPath, Path.GetFileName(file));
            }
            else
            {
                TargetPath = Path.Combine(cProgrammingFiles.ResourcePath, Path.GetFileName(file));
            }

            // Only the file name part is used, so any directory part of the argument is dropped
            // from both the remote and the local path.
            string SourceUri = string.Concat("ftp://updates.example/ProdUpdate/AMP1-8-M/", "/", Path.GetFileName(file));
            FtpWebRequest Request = (FtpWebRequest)WebRequest.Create(SourceUri);
            Request.Credentials = new NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
            Request.Method = "RETR";

            // FileMode.CreateNew throws if the target file already exists, so an earlier download
            // is never overwritten.
            using (StreamReader Reader = new StreamReader(Request.GetResponse().GetResponseStream()))
            using (FileStream Target = new FileStream(TargetPath, FileMode.CreateNew))
            {
                Reader.BaseStream.CopyTo(Target);
            }
        }
    }
}
