/*
 * Records four names for one font (full, short, file and system) as mutable strings, and orders
 * fonts by full name only, so sorting a list of them goes by FullName.
 */
namespace alraFen.liveChord.liveLib.Classes {
    using System;

    public class SystemFont : IComparable<SystemFont> {

        private string fullName;
        private string shortName;
        private string fileName;
        private string systemName;
        
        #region Constructors
        public SystemFont() { }

        /// <summary>
        /// Stores the arguments in the order given with no checks, so null or empty names pass
        /// straight through.
        /// </summary>
        public SystemFont(string fullName, string shortName, string fileName, string systemName) {
            this.fullName   = fullName;
            this.shortName  = shortName;
            this.fileName   = fileName;
            this.systemName = systemName;
        }
        #endregion

        #region Properties
        public string FullName {
            get {
                return fullName;
            }
            set {
                fullName = value;
            }
        }
        public string ShortName {
            get {
                return shortName;
            }
            set {
                shortName = value;
            }
        }
        public string FileName {
            get {
                return fileName;
            }
            set {
                fileName = value;
            }
        }
        public string SystemName {
            get {
                return systemName;
            }
            set {
                systemName = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the full name, so string formatting of a font shows FullName, or null if it was
        /// never set.
        /// </summary>
        public override string ToString() {
            return fullName;
        }

        /// <summary>
        /// Uses culture-sensitive string.CompareTo on the full names; the other three names are
        /// ignored, so fonts with equal full names compare as 0. A null FullName here or a null
        /// argument throws, while a null FullName on the argument sorts it before this one.
        /// </summary>
        public int CompareTo(SystemFont systemFont) {
            return FullName.CompareTo(systemFont.FullName);
        }
        #endregion

    }
}
