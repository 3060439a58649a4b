/*
 * Pairs a Key with an array of twelve Chord objects and lets callers find a chord's position in
 * that array, fetch a chord by position, or turn the array into a comma-separated string. The
 * string constructor parses a key name and a comma list, leaving fields null when its input is too
 * short. Ordering compares the key names with the same weighting as Key.CompareTo.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class Scale : IComparable<Scale>
    {
        private Key _key;
        /// <summary>
        /// Holds the scale's chords by position. It is null until a constructor or the Chords
        /// setter provides them.
        /// </summary>
        private Chord[] _chords;

        public Scale()
        { 
        }

        public Scale(Key key, Chord[] chords)
        {
            _key = key;
            _chords = chords;
        }

        /// <summary>
        /// Returns early on a null or empty key or chord list, leaving both fields null.
        /// </summary>
        public Scale(String key, String chords) 
        {            
            if (String.IsNullOrEmpty(key)) return;
            if (String.IsNullOrEmpty(chords)) return;

            // A parsed key gets order 0 and uses its name as its full name.
            _key = new Key(key, "", 0, key);

            String[] sc = chords.Split(',');
            // More than 12 entries passes this check; only the first 12 fill the array below.
            if (sc == null || sc.Length < 12) return;

            // With a valid key but fewer than 12 entries, _key is set and _chords stays null.
            _chords = new Chord[12];            

            for(Int32 i = 0; i < _chords.Length; i++)
            {
                // Each entry is trimmed before parsing, so "C, D" and "C,D" give the same chords.
                _chords[i] = new Chord(sc[i].Trim());
            }
        }

        public Key Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public Chord[] Chords
        {
            get
            {
                return _chords;
            }
            set
            {
                _chords = value;
            }
        }

        /// <summary>
        /// A linear search that returns the first position whose RootChord or Enharmonic exactly
        /// equals the given text. It is case-sensitive, and yields -1 when there is no match.
        /// </summary>
        public Int32 getChordIndex(String chord)
        {
            Boolean blFound = false;
            Int32 iChord = 0;
            
            if(_chords != null && _chords.Length > 0)
            {
                while(!blFound && iChord < _chords.Length)
                {
                    if (chord == _chords[iChord].RootChord || chord == _chords[iChord].Enharmonic)
                        blFound = true;
                    else iChord++;
                }
                if (!blFound) iChord = -1;
            }

            return iChord;
        }

        /// <summary>
        /// Returns null when the scale has no chords. The index is not range-checked, so a value
        /// outside 0..Length-1 throws IndexOutOfRangeException.
        /// </summary>
        public Chord getChordAt(Int32 index)
        {
            Chord ch = null;

            if (_chords != null && _chords.Length > 0)
                ch = _chords[index];

            return ch;
        }

        /// <summary>
        /// Joins each chord's ToPrettyString with commas and no trailing comma, so three chords
        /// give "x,y,z". With no chords it returns an empty string.
        /// </summary>
        public String getChordString()
        {
            String sChords = "";

            if (_chords != null && _chords.Length > 0)
            {
                for (Int32 i = 0; i < _chords.Length; i++)
                {
                    sChords += _chords[i].ToPrettyString();
                    if (i < _chords.Length - 1) sChords += ",";
                }
            }

            return sChords;
        }

        public override String ToString()
        {
            // Without a key, the default object text is returned.
            if (_key != null)
            {
                return _key.KeyName;
            }
            else return base.ToString();
        }

        /// <summary>
        /// Throws when either scale's _key is null.
        /// </summary>
        public Int32 CompareTo(Scale other)
        {            
            if(String.IsNullOrEmpty(_key.KeyName) || String.IsNullOrEmpty(other._key.KeyName)) 
                return _key.KeyName.CompareTo(other._key.KeyName);

            String first;
            String secondFirst;
            String second;
            String secondSecond; 

            Int32 resultFirst;
            Int32 resultSecond;
            Int32 result;
            Int32 resultString; 

            first = _key.KeyName[0].ToString();
            secondFirst = "";
            second = other._key.KeyName[0].ToString();
            secondSecond = "";            
            
            if(_key.KeyName.Length >1) secondFirst = _key.KeyName[1].ToString();
            if(other._key.KeyName.Length >1) secondSecond = other._key.KeyName[1].ToString(); 
            
            if(first == second) 
            {
                resultFirst = 0;
                resultSecond = 0;
                if(secondFirst == "b") resultFirst -=5;
                if(secondFirst == "#") resultFirst +=5;
                if(_key.KeyName.ToLower().Contains("min")) resultFirst++;
                if(secondSecond == "b") resultSecond -=5;
                if(secondSecond == "#") resultSecond +=5;
                if(other._key.KeyName.ToLower().Contains("min")) resultSecond++;
                
                result = resultFirst.CompareTo(resultSecond);                
                return result;
            }
            else 
            {
                resultString = first.CompareTo(second);
                return resultString;
            }
        }
    }
}
