/*
 * Describes one file format the program works with: long and short names, description, version,
 * extension, and whether it can be imported or exported. Filter builds a file-dialog filter string
 * from the long name and the extension.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class FileFormat
    {
        // Properties
        public string LongName { get; set; }
        public string ShortName { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public string FileExtension { get; set; }
        public bool CanImport { get; set; }
        public bool CanExport { get; set; }

        /// <summary>
        /// Strings start empty rather than null, and both capability flags start false.
        /// </summary>
        public FileFormat()
        {
            //Set the defaults.
            this.LongName = "";
            this.ShortName = "";
            this.Description = "";
            Version = "";
            this.FileExtension = "";
            this.CanExport = false;
            this.CanImport = false;
        }

        public FileFormat(string longName, string shortName, string description, string version, string fileExtension, bool canImport, bool canExport)
        {
            this.LongName = longName;
            this.ShortName = shortName;
            this.Description = description;
            this.Version = version;
            this.FileExtension = fileExtension;
            this.CanImport = canImport;
            this.CanExport = canExport;
        }

        /// <summary>
        /// Returns the file format(s) suitable for use as a file Filter
        /// in the OpenFileDialog or SaveFileDialog.
        /// </summary>
        public string Filter
        {
            // Joins the display text and the pattern with a vertical bar. LongName Rich Text with
            // FileExtension rtf gives "Rich Text (*.rtf)|*.rtf". The extension must be stored
            // without a leading dot, or the pattern becomes *..rtf.
            get
            {
                return this.LongName + " (*." + this.FileExtension + ")|*." + this.FileExtension;
            }
        }
    }
}
