/*
 * Builds the version text shown for the running assembly from its file version information.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace easySET
{
    public static class EasySetVersion
    {    
        public static string GetVersion()
        {           
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            // A major part of 0 marks a developer build labelled "Entwicklerversion"; otherwise
            // file version 2.3 gives "2.3".
            if (myFileVersionInfo.FileMajorPart == 0)
            {
                return myFileVersionInfo.FileMajorPart + "." + myFileVersionInfo.FileMinorPart + " Entwicklerversion";
            }
            else
            {
                return myFileVersionInfo.FileMajorPart + "." + myFileVersionInfo.FileMinorPart;
            } 
        }

        public static string GetFullVersion()
        {
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);

            if (myFileVersionInfo.FileMajorPart == 0)
            {
                return myFileVersionInfo.FileMajorPart + "." + myFileVersionInfo.FileMinorPart + " Entwicklerversion";
            }
            else
            {
                // Released builds show "Version " followed by the product version string, which
                // may differ from the file version.
                return "Version " + myFileVersionInfo.ProductVersion;
            }
        }
    }
}
