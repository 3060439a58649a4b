/*
 * Holds a genre's numeric ID, name and description as mutable fields, and orders genres by name
 * alone, so sorting a list of them follows the name's string comparison.
 */
namespace alraFen.liveChord.liveLib.Classes {
    using System;

    public class Genre : IComparable<Genre> {

        #region Fields
        private int iGenreID;
        private string sGenreName;
        private string sGenreDesc;
        #endregion

        #region Constructors
        public Genre(){ }

        /// <summary>
        /// Neither name-taking constructor sets the ID, so it stays 0 until GenreID is assigned;
        /// this one leaves nothing else unset.
        /// </summary>
        public Genre(string name, string desc) {
            this.sGenreName = name;
            this.sGenreDesc = desc;
        }

        public Genre(string genreName) {
            this.sGenreName = genreName;
        }
        #endregion

        #region Properties
        public int GenreID {
            get {
                return this.iGenreID;
            }
            set {
                this.iGenreID = value;
            }
        }

        public string GenreName {
            get {
                return this.sGenreName;
            }
            set {
                this.sGenreName = value;
            }
        }

        public string GenreDesc {
            get {
                return this.sGenreDesc;
            }
            set {
                this.sGenreDesc = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the name, so string formatting shows it; null when the parameterless constructor
        /// was used and no name was set.
        /// </summary>
        public override string ToString() {
            return this.sGenreName;
        }

        /// <summary>
        /// Uses culture-sensitive string.CompareTo on the names only, so genres with equal names
        /// compare as 0 whatever their IDs. A null name here or a null other throws; a null name on
        /// other makes this one sort after it.
        /// </summary>
        public int CompareTo(Genre other) {
            return this.sGenreName.CompareTo(other.sGenreName);
        }
        #endregion

    }
}
