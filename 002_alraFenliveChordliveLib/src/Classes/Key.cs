/*
 * Describes a musical key by name, scale, order and full name. Keys are shown by name and sorted
 * by their first letter, then by a flat, sharp and minor weighting.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class Key : IComparable<Key>
    {
        private String sKeyName;
        private String sKeyScale;
        private Int32 nOrder;
        private String sFullName;
        public Int32 KeyIndex { get; set; }

        /// <summary>
        /// Keys made without an explicit order get -1.
        /// </summary>
        public Key() : this("","",-1,"")
        {
        }

        /// <summary>
        /// The full name defaults to the short key name.
        /// </summary>
        public Key(String keyName) : this(keyName, "", -1, keyName)
        {            
        }

        public Key(String keyName, String keyScale)
            : this(keyName, keyScale, -1, keyName)
        {            
        }

        public Key(String keyName, String keyScale, Int32 order, String fullName)
        {
            this.sKeyName = keyName;
            this.sKeyScale = keyScale;
            this.nOrder = order;
            this.sFullName = fullName;
        }

        public String KeyName
        {
            get
            {
                return sKeyName;
            }
            set
            {
                sKeyName = value;
            }
        }

        public String KeyScale
        {
            get
            {
                return sKeyScale;
            }
            set
            {
                sKeyScale = value;
            }
        }

        public Int32 Order
        {
            get
            {
                return nOrder;
            }
            set
            {
                nOrder = value;
            }
        }

        public String FullName
        {
            get
            {
                return sFullName;
            }
            set
            {
                sFullName = value;
            }
        }

        public override String ToString()
        {
            return sKeyName;
        }

        /// <summary>
        /// Only the first letter, the second character and whether the name contains "min" (in any
        /// case) decide the order. Other spellings tie: "Cm" and "C" compare equal.
        /// </summary>
        public Int32 CompareTo(Key other)
        {
            // When either name is null or empty, a plain string comparison decides the order. It
            // throws if this key's name is null.
            if (String.IsNullOrEmpty(sKeyName) || String.IsNullOrEmpty(other.sKeyName)) return sKeyName.CompareTo(other.sKeyName);

            String first;
            String secondFirst;
            String second;
            String secondSecond;

            Int32 resultFirst;
            Int32 resultSecond;
            Int32 result;
            Int32 resultString;

            first = sKeyName[0].ToString();
            secondFirst = "";
            second = other.sKeyName[0].ToString();
            secondSecond = "";

            if (sKeyName.Length > 1) secondFirst = sKeyName[1].ToString();
            if (other.sKeyName.Length > 1) secondSecond = other.sKeyName[1].ToString();

            // With the same letter, a flat scores -5, a sharp +5 and "min" adds 1. So "Bb" (-5)
            // sorts before "B" (0), and "C#" (5) before "C#min" (6).
            if (first == second)
            {
                resultFirst = 0;
                resultSecond = 0;
                if (secondFirst == "b") resultFirst -= 5;
                if (secondFirst == "#") resultFirst += 5;
                if (sKeyName.ToLower().Contains("min")) resultFirst++;
                if (secondSecond == "b") resultSecond -= 5;
                if (secondSecond == "#") resultSecond += 5;
                if (other.sKeyName.ToLower().Contains("min")) resultSecond++;

                result = resultFirst.CompareTo(resultSecond);
                return result;
            }
            else
            {
                // Different first letters are compared as one-character strings with
                // culture-sensitive ordering, so "A" comes before "G".
                resultString = first.CompareTo(second);
                return resultString;
            }
        }
    }
}
