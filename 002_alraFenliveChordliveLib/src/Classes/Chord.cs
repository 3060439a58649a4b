using System;


namespace alraFen.liveChord.liveLib.Classes
{
    /// <summary>
    /// Splits a chord name into root (letter plus an optional '#' or 'b' in second place) and the
    /// remaining modifier; sorts by root only.
    /// </summary>
    public class Chord : IComparable<Chord>
    {
        #region Private Variables

        private string sName = "";
        private string sRootChord = "";
        private string sChordModifier = "";
        private string sEnharmonic = "";

        #endregion

        #region Constructors

        public Chord() {}

        public Chord(string chord)
        {
            // An empty name leaves all parts as "" rather than null.
            if (String.IsNullOrEmpty(chord)) {
                return;
            }
            
            sName = chord;

            parseChord(chord);

            sEnharmonic = Utils.getStringValue(ChordPro.GetEnharmonic(sName));
        }

        #endregion
        
        #region Public Methods / Properties

        /// <summary>
        /// Reads sName, not the chord argument, so it parses whatever the constructor stored.
        /// </summary>
        public void parseChord(string chord)
        {
            // Check for single character
            //
            if (sName.Length == 1) {
                sRootChord = sName;
                return;
            }

            // Check for notes
            //
            sRootChord = sName[0].ToString();

            string c;

            // Check for "#" or "b" within modifier portion of the string
            //
            // This only should occur if we know that the root chord is NOT "b" or "#"
            for (int i = 1; i < sName.Length; i++) 
            {
                c = sName[i].ToString();

                // Only a '#' or 'b' right after the letter joins the root; later ones stay in the
                // modifier, e.g. "Bb7b9" gives root "Bb", modifier "7b9".
                if (c == "b" || c == "#") {
                    if (i == 1) {
                        sRootChord = sRootChord + sName[i];
                        continue;
                    }
                }

                sChordModifier = sChordModifier + c;
            }
        }

        public string RootChord
        {
            get { return sRootChord; }
        }

        public string ChordModifier
        {
            get { return sChordModifier; }
        }

        public string Enharmonic
        {
            get { return sEnharmonic; }
        }

        /// <summary>
        /// Upper-cases only an ASCII a-z first letter; "bm7" becomes "Bm7". An empty chord throws
        /// on chord[0].
        /// </summary>
        public string ToPrettyString()
        {
            string chord = sRootChord + sChordModifier;
            
            // Get the first Character.
            char c = chord[0];

            // Check to see if chord begins with a lower-case letter
            int asc = Convert.ToInt16(c);
            if (asc >= 97 && asc <= 122)
            {
                // Ajust to Upper-Case ASCII value
                asc = asc - 32;

                // re-assemble chord
                chord = Convert.ToChar(asc) + chord.Substring(1, chord.Length - 1);
            }
            
            return chord;
        }

        #endregion

        #region IComparable<Chord> Members

        public int CompareTo(Chord other)
        {
            // Ordinal-free culture comparison of roots, so "A#" and "A" differ while modifiers are
            // ignored.
            return sRootChord.CompareTo(other.sRootChord);
        }

        #endregion
    }
}
