/*
 * Wraps one integer font size in a mutable holder; the parameterless constructor leaves the size
 * at 0 until Size is set.
 */
namespace alraFen.liveChord.liveLib.Classes {
    public class FontSize {
        private int iFontSize;

        public FontSize() { }
        public FontSize(int fontSize) {
            this.iFontSize = fontSize;
        }

        public int Size {
            get {
                return this.iFontSize;
            }
            set {
                this.iFontSize = value;
            }
        }
    }
}
