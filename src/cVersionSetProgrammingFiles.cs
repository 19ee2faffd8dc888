/*
 * Holds the version of each programming file, which BulkProgramming compares against unit cells
 * and copies into them.
 */
namespace AMP1_8_M
{
    /// <summary>
    /// Versions of the programming files available to the application.
    /// </summary>
    public class cVersionSetProgrammingFiles
    {
        public cVersion Graphics;
        public cVersion MainFpga;
        public cVersion PicApp;
        public cVersion PicFactorySet;
        public cVersion PicBootloader;
    }
}
