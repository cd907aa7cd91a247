using System;
using System.Linq;
using System.IO;
using NGN_3A_Control.NET;
using System.Windows.Forms;

namespace NGN_3A_Control.NET
{
    /// <summary>
    /// Handles writing into the doc file
    /// </summary>
    internal class DocWriter
    {
        private const Boolean APPEND = true;
        private static DocumentSaveState myDocumentSaveState;
        private static string tempFilePath;
        private static string savedFilePath;

        static DocWriter() 
        {
            // The state is set before the temp file is created, so WriteLine reads the temp path
            // from the first call on.
            myDocumentSaveState = DocumentSaveState.TEMP_FILE;
            
            //Default State is in TEMP_FILE
            ResetLoggerToTempDirectory();
        }//End of static Constructor

        /// <summary>
        /// Created a new temporary file
        /// </summary>
        private static void ResetLoggerToTempDirectory() 
        {
            var myTempDirectory = Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);
            myTempDirectory = Path.Combine(myTempDirectory, "Jalrobex\\NGN-2A Control.NET\\Temp");
            if (!System.IO.Directory.Exists(myTempDirectory)) 
            {
                System.IO.Directory.CreateDirectory(myTempDirectory);
            }//End of if the TEMP directory does not exist

            int myCount = 1;
            //Start Temp text file creation
            string myTempFileName = Path.Combine(myTempDirectory, "Temp NGN-2A Log "
                                             + System.DateTime.Now.Month.ToString().PadLeft(2, '0')
                                             + System.DateTime.Now.Day.ToString().PadLeft(2, '0')
                                             + System.DateTime.Now.Year.ToString().Substring(2, 2)
                                             + "(" + myCount + ").txt");
            // Probe for the first unused counter for today's date, so an earlier temp log from the
            // same day is never overwritten; for example, if "(1)" and "(2)" exist, the file gets
            // "(3)".
            while (File.Exists(myTempFileName))
            {
                myCount++;
                myTempFileName = Path.Combine(myTempDirectory, "Temp NGN-2A Log "
                                             + System.DateTime.Now.Month.ToString().PadLeft(2, '0')
                                             + System.DateTime.Now.Day.ToString().PadLeft(2, '0')
                                             + System.DateTime.Now.Year.ToString().Substring(2, 2)
                                             + "(" + myCount + ").txt");
            }//end of while file name already exists
            // The empty file is created now so the next call finds it in the File.Exists check,
            // and so WriteLine always has an existing path while in TEMP_FILE.
            StreamWriter myTemp = File.CreateText(myTempFileName);
            myTemp.Dispose();//close the new empty file.
            //End Temp text file creation
            myDocumentSaveState = DocumentSaveState.TEMP_FILE;
            tempFilePath = myTempFileName;
        }//end of ResetLoggerToTempDirectory

        /// <summary>
        /// Writes a line to the current file
        /// </summary>
        /// <param name="text"></param>
        public static void WriteLine(string text) 
        {
            string path;
            if (myDocumentSaveState == DocumentSaveState.TEMP_FILE)
            {
                //Save the data tot he temp file
                path = tempFilePath;
            }
            else
            {
                //Save the data to the Perm-Saved File
                path = savedFilePath;
            }//end of file to save into

            try
            {
                // The file is opened and closed for each line, so every line is on disk as soon as
                // it is written and no handle stays open between calls.
                using (var sw = new StreamWriter(path, APPEND))
                {
                    sw.WriteLine(text);
                    sw.Flush();
                }
            }
            catch (Exception exx)
            {
                // A failed write is reported to the user and the line is dropped; the caller is
                // not told.
                MessageBox.Show(exx.Message);
            }//end of saving the data            
        }//End of WriteLine.

        /// <summary>
        /// Saves the document in the current state to the file names <paramref name="fullPath"/>
        /// </summary>
        /// <param name="fullPath"></param>
        public static void SaveDocumentAs(string fullPath)
        {
            // Saving again to the file that is already being logged into returns early; without
            // this, the file's own text would be appended to itself and every line would be
            // doubled.
            if ((myDocumentSaveState == DocumentSaveState.SAVED_FILE) && (fullPath == savedFilePath)) 
            {
                return;
            }//end of if the file is already saved
            var myText = "";
            string path;
            if (myDocumentSaveState == DocumentSaveState.TEMP_FILE)
            {
                //Read the data from the temp file
                path = tempFilePath;
            }
            else
            {
                //Read the data from the saved file
                path = savedFilePath;
            }//end of file to read from

            // The source is whichever file is current, so Save As from a saved file copies that
            // saved file's contents.
            using (var mySR = new StreamReader(path))
            {
                myText = mySR.ReadToEnd();
            }//end of reading the data
            // This appends rather than overwrites, so choosing an existing file adds the current
            // log after its contents.
            System.IO.File.AppendAllText(fullPath, myText);
            // From here on WriteLine appends to the saved file, while the temp file is left in
            // place on disk.
            savedFilePath = fullPath;
            // The folder is remembered so the next save dialog can start there through
            // DefaultSaveFileDirectory.
            Properties.Settings.Default.DefaultSaveDir = 
                                Path.GetDirectoryName(fullPath);
            Properties.Settings.Default.Save();

            myDocumentSaveState = DocumentSaveState.SAVED_FILE;
        }//end of SaveDocumet


        /// <summary>
        /// Gets the directory of the default save file.
        /// </summary>
        public static string DefaultSaveFileDirectory
        {
            get
            {
                // An empty setting means nothing has been saved yet, so the Logged Data folder
                // under the application data folder is used and created if needed. This fallback
                // is not stored in the settings.
                if (Properties.Settings.Default.DefaultSaveDir == "") 
                {
                    //Make one.  Before I return it
                    var myFolder = Environment.GetFolderPath(
                        Environment.SpecialFolder.ApplicationData);
                    var myPath = Path.Combine(myFolder, "Jalrobex\\NGN-2A Control.NET\\Logged Data");
                    if (!System.IO.Directory.Exists(myPath))
                    {
                        System.IO.Directory.CreateDirectory(myPath);
                    }//end of logged data directory in the appdata folder
                    return myPath;
                }//end of if the value is empty
                else
                {
                    return Properties.Settings.Default.DefaultSaveDir;
                }//end of else the value is not empty


            }//End of get
        }//End of DefaultSaveFileDirectory



        /// <summary>
        /// The TEMP FILE Logging directory.
        /// </summary>
        public static string TempLogFileDirectory
        {
            get
            {                
                return Path.GetDirectoryName(tempFilePath);
            }//End of get Directory name of the tempfile
        }//End of TempLogFileDirectory

        /// <summary>
        /// Sets a new file to save the DATA to, and will save the DATA to the file.
        /// </summary>
        /// <param name="filename"></param>
        internal static void OpenDataFile(string filename)
        {
            // The extension check only looks for "txt" anywhere in the extension, in any case, so
            // ".TXT" opens too.
            if (!Path.GetExtension(filename).ToLowerInvariant().Contains("txt")) {
                throw new ApplicationException("File must be .txt");
            }
            // No text is copied here; lines logged before this call stay in the temp file, and new
            // lines are appended to the opened file.
            savedFilePath = filename;
            myDocumentSaveState = DocumentSaveState.SAVED_FILE;
            Properties.Settings.Default.DefaultSaveDir = Path.GetDirectoryName(filename);
            Properties.Settings.Default.Save();
        }//end of OpenDataFile for append saving.

        /// <summary>
        /// Will close the file.
        /// </summary>
        internal static void CloseFile()
        {            
            // Closing always starts a fresh temp file instead of going back to the previous one.
            ResetLoggerToTempDirectory();
        }//end of closing the logging file.

        /// <summary>
        /// Gets the CURRENT logging file.
        /// </summary>
        /// <returns></returns>
        internal static string GetCurrentLoggingFile()
        {
            if (myDocumentSaveState == DocumentSaveState.SAVED_FILE) {
                return savedFilePath;
            }
            return tempFilePath;
        }//End of GetCurrentLoggingFile


        internal static bool FileHasBeenSaved
        {
            get
            {
                if (myDocumentSaveState == DocumentSaveState.SAVED_FILE) {
                    return true;
                }
                else {
                    return false;
                }
            }
            
        }//end of file has been saved.

    }//End of Doc Writer.
}//End of namespace
