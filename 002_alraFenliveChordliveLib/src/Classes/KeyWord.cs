/*
 * Describes a keyword by ID, name, and a start and an end value held as strings; the
 * three-argument constructor fills everything but the ID, which stays 0 until set.
 */
namespace alraFen.liveChord.liveLib.Classes {
    public class KeyWord {

        #region Properties
        public int KeyWordID { get; set; }
        public string KeyWordName { get; set; }
        public string KeyWordStartValue { get; set; }
        public string KeyWordEndValue { get; set; }

        #endregion

        
        #region Constructors
        public KeyWord(){}

        public KeyWord(string name, string startValue, string endValue) {
            this.KeyWordName       = name;
            this.KeyWordStartValue = startValue;
            this.KeyWordEndValue   = endValue;
        }
        #endregion

    }
}
