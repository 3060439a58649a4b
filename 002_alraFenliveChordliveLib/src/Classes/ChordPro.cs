/*
 * Converts song text, with chords in [..] and directives in {..}, into HTML, plain text with chord
 * lines and printable text, and transposes chords between keys. To transpose a chord, it finds the
 * root's position in the source key's Scale from Common.Scales (Common.NNS for "NN") and takes the
 * chord at the same position in the target scale, then adds back the modifier and any slash bass.
 * Chord groups in parentheses are split and each member is transposed. ToHTML and ToRTF walk
 * song.Body one line at a time and split each line on '[' into chord/lyric pairs. ToTxt wraps the
 * body with SplitLine and renders it through ToRTF. Scales, keywords, colours, regexes and display
 * flags all live in the static Common class.
 */
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;


namespace alraFen.liveChord.liveLib.Classes
{
	/// <summary>
	/// The conversions read their settings from Common, not from this instance. getChords goes back
	/// through Common.chordPro, so that shared instance must exist before chord lines are parsed.
	/// </summary>
	public class ChordPro
	{
		#region Local Variables
		/// <summary>
		/// Only the SongText property reads or writes this field; no other method in this class
		/// uses it.
		/// </summary>
		private string sSongText;
		/// <summary>
		/// Cached platform line terminator. The HTML and text output is built with it, and
		/// IsChordsOnly strips it before looking for lyric text.
		/// </summary>
		private string NewLine = Environment.NewLine;
		#endregion

        #region Constructor
        public ChordPro()
		{

		}
        #endregion Constructor

        #region Chord Transpose Methods		

		/// <summary>
		/// Swaps the sharp and flat spellings of the five black-key letter names and of the
		/// numbered degrees 1 to 7. Any other string comes back unchanged: "C#" gives "Db", "Db"
		/// gives "C#", and "E" or "Am" stay as they are. The numbered pairs wrap around the octave,
		/// so "7#" and "1b" map to each other.
		/// </summary>
		public static string GetEnharmonic(string chord)
		{
            string enharmonic = chord;
            if (chord == "A#") { enharmonic = "Bb"; }
            else if (chord == "C#") { enharmonic = "Db"; }
            else if (chord == "D#") { enharmonic = "Eb"; }
            else if (chord == "F#") { enharmonic = "Gb"; }
            else if (chord == "G#") { enharmonic = "Ab"; }
            else if (chord == "Bb") { enharmonic = "A#"; }
            else if (chord == "Db") { enharmonic = "C#"; }
            else if (chord == "Eb") { enharmonic = "D#"; }
            else if (chord == "Gb") { enharmonic = "F#"; }
            else if (chord == "Ab") { enharmonic = "G#"; }
            else if (chord == "1b") { enharmonic = "7#"; }
            else if (chord == "1#") { enharmonic = "2b"; }
            else if (chord == "2b") { enharmonic = "1#"; }
            else if (chord == "2#") { enharmonic = "3b"; }
            else if (chord == "3b") { enharmonic = "2#"; }
            else if (chord == "3#") { enharmonic = "4b"; }
            else if (chord == "4b") { enharmonic = "3#"; }
            else if (chord == "4#") { enharmonic = "5b"; }
            else if (chord == "5b") { enharmonic = "4#"; }
            else if (chord == "5#") { enharmonic = "6b"; }
            else if (chord == "6b") { enharmonic = "5#"; }
            else if (chord == "6#") { enharmonic = "7b"; }
            else if (chord == "7b") { enharmonic = "6#"; }
            else if (chord == "7#") { enharmonic = "1b"; }
			return enharmonic;
		}

		/// <summary>
		/// Builds the array in Common.Scales order, so index i here is the same index that
		/// getKeyIndex returns. When no scales are loaded it returns null, not an empty array.
		/// </summary>
		public Key[] Keys
		{
			get
			{
				Key[] keys = null;
				if (Common.Scales != null && Common.Scales.Count > 0)
				{
					keys = new Key[Common.Scales.Count];
					for (int i = 0;i<Common.Scales.Count;i++)
					{
						Scale sc = (Scale)Common.Scales[i];
						keys[i] = sc.Key;
					}
				}
				return keys;
			}
		}

		/// <summary>
		/// Linear search that compares KeyName exactly and is case-sensitive. If the second scale's
		/// KeyName is "D", then "D" returns 1 but "d" returns -1. It also returns -1 when
		/// Common.Scales is null or empty.
		/// </summary>
		public int getKeyIndex(string key)
		{
			int keyIndex = 0;
			bool bFound = false;
			if (Common.Scales != null && Common.Scales.Count > 0)
			{
				while (bFound==false && keyIndex < Common.Scales.Count)
				{
					if (key == Common.Scales[keyIndex].Key.KeyName) 
					{
						bFound = true;
					} 
					else
					{
						keyIndex++;
					}
				}
			}
			// If the loop ends without a match, keyIndex equals Scales.Count, so it is replaced
			// with -1 here.
			if (bFound == false)
				keyIndex = -1;
			return keyIndex;
		}

		/// <summary>
		/// Any casing of "NN" returns Common.NNS before the key list is searched. A null, empty or
		/// unknown key returns null, and TransposeChord then gives back the chord unchanged.
		/// </summary>
		private Scale getScale(string key)
		{
			Scale sc = null;
			if (!String.IsNullOrEmpty(key))
			{
				if (key.ToUpper()=="NN")
					return Common.NNS;
				if (Common.Scales != null && Common.Scales.Count > 0)
				{
					int keyIndex = getKeyIndex(key);
					if (keyIndex != -1)
					{
						sc = (Scale) Common.Scales[keyIndex];
					}
				}
			}
			return sc;
		}

        /// <summary>
        /// Strips the surrounding parentheses and splits on '-' if one is present, otherwise on
        /// ','. The delimiter is passed back in Message so TransponseChordGroup can rejoin the
        /// parts with the same separator. Example: "(A-B-C)" gives {"A","B","C"} with Message "-".
        /// In "(A,B-C)" the '-' is checked first, so the parts are "A,B" and "C".
        /// </summary>
        private AppResult explodeChordGroup(string chordGroup)
        {
            AppResult ar = new AppResult();
            string[] chords = null;
            string delimiter = "";
            // On a validation failure this text goes to the caller in Message, and
            // TransponseChordGroup shows it in a message box.
            string message = "Invalid chord group format " + chordGroup + "." + System.Environment.NewLine + "Correct format is (A-B-C-D) or (A,B,C,D).";

            if (String.IsNullOrEmpty(chordGroup))
            {
                ar.Successful = false;
                ar.Message = message;
                return ar;
            }

            // Common.IsChordGroup decides what counts as a group; the same check guards every
            // caller before this method runs.
            if (!Common.IsChordGroup(chordGroup))
            {
                ar.Successful = false;
                ar.Message = message;
                return ar;
            }

            char[] chars ={'(', ')'};
            // Trim removes every leading and trailing parenthesis, so "((A-B))" becomes "A-B".
            string chord = chordGroup.Trim(chars);

            if (chord.Contains("-"))
            {
                chords = chord.Split('-');
                delimiter = "-";
            }
            else if (chord.Contains(","))
            {
                chords = chord.Split(',');
                delimiter = ",";
            }
            else
            {
                ar.Successful = false;
                ar.Message = message;
            }
            if (chords == null || chords.Length < 1)
            {
                ar.Successful = false;
                ar.ResultValue = message;
            }
            ar.Successful = true;
            ar.ResultValue = chords;
            ar.Message = delimiter;
            return ar;
        }

		/// <summary>
		/// Works on one chord, optionally with a slash bass. The root of each part is mapped by
		/// position: its index in the old scale picks the chord at the same index in the new scale,
		/// and ChordModifier is appended after it. Example: if "A" sits at index 5 of the source
		/// scale, the root becomes the chord at index 5 of the target scale. Returns null for a
		/// null or empty chord. When the root is found but the target scale has no chord at that
		/// index, the result can also be null.
		/// </summary>
		public string TransposeChord(string chord, string fromKey, string toKey)
		{
			string chordResult = null;
			Scale oldScale = null;
			Scale newScale = null;

			if (!String.IsNullOrEmpty(chord))
			{
				chord = chord.Trim();

				// A leading "7#" is rewritten as "1" and a leading "1b" as "7", because those
				// sharp and flat degrees fall on another degree. For example, "7#m" becomes "1m".
				// This happens before the same-key check, so it also applies when the key does not
				// change.
				if (chord.StartsWith("7#"))
				{
					chord = "1" + chord.Substring(2, chord.Length - 2);
				}
				else
				{
					if (chord.StartsWith("1b"))
						chord = "7" + chord.Substring(2, chord.Length - 2);
				}

				// When the keys are the same, the trimmed chord is returned without any scale
				// lookup.
				if (fromKey == toKey)
				{
					chordResult = chord;
				}
				else
				{
					oldScale = getScale(fromKey);
					
					// The "NN" test here is case-sensitive, while getScale also accepts lower-case
					// "nn".
					if (toKey == "NN")
					{
						newScale = Common.NNS;
					}
					else
					{
						newScale = getScale(toKey);
					}
					// If either key is unknown, the trimmed chord is returned untransposed instead
					// of null.
					if (oldScale == null || newScale == null)
						return chord;

					// The part before '/' is the chord and the part after it is the bass. With
					// three or more parts, only the first part goes into the result.
					string[] tokens = chord.Split(new char[] { '/' });
					if (tokens.Length >= 1)
					{
						Chord ch1 = new Chord(tokens[0]);
						if (ch1 != null)
						{
							int cIndex1 = oldScale.getChordIndex(ch1.RootChord);
							if (cIndex1 != -1)
							{
								Chord nc = newScale.getChordAt(cIndex1);
								if (nc != null)
								{
									chordResult = nc.RootChord;
									// When the target key's name ends in '#', the root goes
									// through GetEnharmonic, so a scale entry "Bb" is shown as
									// "A#".
									if (newScale.Key.KeyName.EndsWith("#"))
									{
										chordResult = GetEnharmonic(chordResult);
									}
									if (!String.IsNullOrEmpty(chordResult))
									{
										chordResult = chordResult + ch1.ChordModifier;
									}
								}
							}
							else
							{
								// A root that is not in the source scale (a number, text or a
								// symbol) keeps the whole original chord string.
								chordResult = chord;
							}
						}
						// The bass is transposed only when there are exactly two parts. It uses
						// the same index lookup and the same sharp-key respelling as the main
						// root.
						if (tokens.Length > 1)
						{
							ch1 = new Chord(tokens[1]);
							if (ch1 != null)
							{
								if (tokens.Length == 2)
								{
									int cIndex1 = oldScale.getChordIndex(ch1.RootChord);
									if (cIndex1 != -1)
									{
										Chord nc = newScale.getChordAt(cIndex1);
										if (nc != null)
										{
											string root = nc.RootChord;
											if (newScale.Key.KeyName.EndsWith("#"))
											{
												root = GetEnharmonic(root);
											}
											if (!String.IsNullOrEmpty(root))
											{
												// The bass is appended after a '/' with its own
												// modifier, for example "/" + root + modifier.
												chordResult = chordResult + "/" + root + ch1.ChordModifier;
											}
										}
									}
									else
									{
										chordResult = chord;
									}
								}
							}
						}
					}
				}
			}
			return chordResult;
		}

        /// <summary>
        /// Returns the input unchanged when it is empty or not a group. Otherwise it rebuilds "(" +
        /// the transposed members joined by the original delimiter + ")". For example, "(C-G)"
        /// keeps its '-' separators after transposing. If the group cannot be split, a message box
        /// is shown, so this call can block on UI while a song is being rendered.
        /// </summary>
        public string TransponseChordGroup(string chordGroup, string fromKey, string toKey)
        {
            if (String.IsNullOrEmpty(chordGroup))
            {
                return chordGroup;
            }
            if (!Common.IsChordGroup(chordGroup))
            {
                return chordGroup;
            }
            AppResult resGrp = explodeChordGroup(chordGroup);
            if (resGrp.Successful)
            {
                string[] chords = resGrp.ResultValue as string[];
                if (chords != null && chords.Length > 0)
                {
                    string chordResult = "(";
                    for (int i = 0; i < chords.Length; i++)
                    {
                        // A null result from TransposeChord adds nothing to the string, so that
                        // member drops out and its delimiter stays.
                        chordResult += TransposeChord(chords[i], fromKey, toKey);
                        if (i < chords.Length - 1)
                            chordResult += resGrp.Message;
                    }
                    chordResult += ")";
                    chordGroup = chordResult;
                }
            }
            else
            {
                MessageBox.Show(resGrp.Message, "liveChord", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return chordGroup;
        }

		/// <summary>
		/// Transposes chord line from one key to another
		/// </summary>
		/// <param name="line"></param>
		/// <param name="fromKey"></param>
		/// <param name="toKey"></param>
		/// <returns></returns>
		public string TransposeChordLine(string line, string fromKey, string toKey)
		{
			string transChordLine="";

			if (String.IsNullOrEmpty(line))
			{
				return null;
			}

			if (!IsChordLine(line))
			{
				return null;
			}

			if (String.IsNullOrEmpty(fromKey))
			{
				return null;
			}

			if (String.IsNullOrEmpty(toKey))
			{
				return null;
			}

			// getChords repeats the IsChordLine check and returns the regex matches against the
			// original-case line.
			MatchCollection chords = getChords(line);
			if (chords != null) 
			{
				int lastIndex = 0;
				int iPos = 0;
				foreach (Match chord in chords)
				{
					iPos = chord.Index;
					string chordValue = chord.Value;
					string newChord = chordValue;
                    if (Common.IsChordGroup(chordValue))
                    {
                        newChord = TransponseChordGroup(chordValue, fromKey, toKey);
                    }
                    else
                    {
                        newChord = TransposeChord(chordValue, fromKey, toKey);
                    }

					// Copies the text between the previous match and this one unchanged, then adds
					// the new chord. Example: for "C   G", the matches are at 0 and 4. The first
					// pass copies "" and lastIndex becomes 1; the second copies the three spaces
					// from 1 to 4. A transposed chord of a different length moves everything after
					// it.
					transChordLine += line.Substring(lastIndex, iPos-lastIndex) + newChord;
					lastIndex = iPos + chordValue.Length;
				}
			}
			return transChordLine;
		}

        #endregion Chord Transpose Methods

        #region Check Methods

		/// <summary>
		/// Removes "{co}" and converts to upper case before matching, so Common.reChordLine sees
		/// only upper-case text. A null or empty line returns false.
		/// </summary>
		public bool IsChordLine(string line)
		{
			bool ic = false;

			if (!String.IsNullOrEmpty(line))
			{
                line = line.Replace("{co}", "");
				line = line.ToUpper();
                Match m = Common.reChordLine.Match(line);
                ic = m.Success;
			}
			return ic;
		}

		public bool IsStartOfSegment(string line)
		{
			bool bRes = false;
			// TrimStart with an empty character array removes leading whitespace. A null line
			// throws here, so callers must pass a string.
			line = line.TrimStart(new char[]{});
			line = line.ToUpper();
			// The line is in upper case at this point, so a KeyWordName only matches if it is
			// upper case too. The first prefix match ends the loop.
			foreach (KeyWord kw in Common.KeyWords)
			{
				if (line.StartsWith(kw.KeyWordName))
				{
					bRes = true;
					break;
				}
			}
			return bRes;
		}
        #endregion Check Methods

		/// <summary>
		/// Returns null when the line is not a chord line. The match runs on the original-case
		/// line, although the check ran on an upper-case copy.
		/// </summary>
		public MatchCollection getChords(string chordLine)
		{
			MatchCollection chords = null;
			if (Common.chordPro.IsChordLine(chordLine) == true)
			{
                chords = Common.reChords.Matches(chordLine);
			}
			return chords;
		}

		/// <summary>
		/// Builds a CSS block from Common's colours and SongFont, with the given sizes in points.
		/// ColorTranslator.ToHtml turns each Color into its HTML colour string. The class names
		/// match those that ToHTML writes (.chords, .lyrics, .segment_title, .staff) and those that
		/// the changeFontSize script in ToHTML edits.
		/// </summary>
		public static string getStyleSheet(decimal LyricSize, decimal ChordSize, decimal SegmentTitleSize)
		{
			string LyricColor = ColorTranslator.ToHtml(Common.LyricColor);
			string ChordColor = ColorTranslator.ToHtml(Common.ChordColor);
			string LyricBackgroundColor = ColorTranslator.ToHtml(Common.LyricBackgroundColor);
			string StaffColor = ColorTranslator.ToHtml(Common.StaffColor);
			string SectionColor = ColorTranslator.ToHtml(Common.SectionColor);

			string Style ="<style type='text/css'>\n<!-- " + 
				"\nBODY { font-family: '" + Common.SongFont + "'; font-weight: normal; font-size: " + LyricSize + "pt; color: " + LyricColor + "; background-color:" + LyricBackgroundColor + "; }" + 
				"\nH1 { font-family: '" + Common.SongFont + "'; font-size: 8pt; color: " + LyricColor + "; }" +
				"\nH2 {font-family: '" + Common.SongFont + "'; font-size: 8pt; }" +
				"\n.segment_title { color: " + SectionColor + "; font-weight:900; font-family: '" + Common.SongFont + "'; text-transform: uppercase; font-size: " + SegmentTitleSize + "pt; } " +
				"\n.lyrics, .lyrics_chorus { color: " + LyricColor + "; font-weight: normal; font-family: '" + Common.SongFont + "'; font-size: " + LyricSize + "pt; } " +
				"\n.lyrics_tab, .lyrics_chorus_tab { font-family: '" + Common.SongFont + "'; font-weight: normal; font-size: " + LyricSize + "pt; } " +
				"\n.lyrics_chorus, .lyrics_chorus_tab, .chords_chorus, .chords_chorus_tab {font-family: '" + Common.SongFont + "'; font-weight: normal; } " +
				"\n.chords, .chords_chorus, .chords_tab, .chords_chorus_tab {font-family: '" + Common.SongFont + "'; font-weight: normal; font-size: " + ChordSize + "pt; color: " + ChordColor + ";} " +
				"\n.chord_mono_font {font-family: 'Courier New'; font-size: " + ChordSize + "pt; color: " + ChordColor + ";} " +
				"\n.staff {font-family: 'Arial'; padding-left: 4px; padding-right: 4px; font-weight:'900'; font-size: " + ChordSize + "pt; color: " + StaffColor + ";} " +
				"\n.lyric_mono_font {font-family: 'Courier New'; font-size: " + LyricSize + "pt; color: " + LyricColor + ";} " +
				"\n.comment, .comment_italic, .comment_box {font-family: '" + Common.SongFont + "'; font-weight: normal; font-size: " + ChordSize + "pt; background-color: " + LyricBackgroundColor + "; } " +
				"\n.comment_italic {font-family: '" + Common.SongFont + "'; font-weight: normal; font-style: italic; } " +
				"\n.comment_box {font-family: '" + Common.SongFont + "'; font-weight: normal; border: solid; } " +
				"\n-->\n</style>\n";

			return Style;

		}
			

		#region Properties - Public
		public string SongText
		{
			set{sSongText = value;}
			get{return sSongText;}
		}
		#endregion Properties - Public
		#region HTML,RTF,TXT Conversion Methods - Private

		/// <summary>
		/// Expects the line to start with '{'. For "{title:My Song}", the part before ':' is
		/// "{title", and dropping its first character gives "title". For "{newpage}" there is no
		/// colon, so the text from index 1 up to the first '}' gives "newpage". The result is lower
		/// case. Returns null when there is no colon and no '}' after position 0.
		/// </summary>
		private string getKeyWord(string line)
		{
			string keyWord = null;
			if (!String.IsNullOrEmpty(line))
			{
				string[] tokens = line.Split(new char[]{':'});
				if (tokens.Length > 1)
				{
					keyWord = tokens[0].Substring(1, tokens[0].Length - 1).ToLower();
				}
				else if (line.IndexOf('}') > 0)
				{
					keyWord = line.Substring(1, line.IndexOf('}')-1).ToLower();
				}
			}
			return keyWord;
		}

		/// <summary>
		/// Takes the text between the first ':' and the next '}' after it, so "{title:My Song}"
		/// gives "My Song". Returns "" when there is no colon or no closing brace after it.
		/// </summary>
		private string getValue(string line)
		{
			string val = "";
			if (!String.IsNullOrEmpty(line))
			{
				int iPos = line.IndexOf(':');
				if (iPos >= 0)
				{
					int newPos = line.IndexOf('}', iPos);
					if (newPos > iPos)
					{
						val = line.Substring(iPos+1, newPos - iPos - 1);
					}
				}
			}
			return val;
		}

		/// <summary>
		/// True only when the line contains '[' and every piece left after removing the "[chord]"
		/// parts is blank. Example: "[G]  [C]" splits into "", "G]  " and "C]", which leave "  "
		/// and "", so the result is true. "[G]Hello" gives false. Text before the first '[' has no
		/// ']' and counts as lyric. Null, empty and lines without '[' give false.
		/// </summary>
		private bool IsChordsOnly(string line)
		{
			bool chordsOnly = true;

			if (!String.IsNullOrEmpty(line))
			{
				if (line.Contains("["))
				{
					// Reverses ToHTML's &nbsp; and <br> substitutions so that a line made only of
					// spacing still counts as chords only.
					line = line.Replace("<BR>","").Replace("<br>","").Replace("&nbsp;"," ").Replace(NewLine,"");
					string[] tokens = line.Split(new char[]{'['});
					if (tokens.Length > 0)
					{
						for (int i = 0;i<tokens.Length;i++)
						{
							string token = tokens[i];
							if (!String.IsNullOrEmpty(token))
							{
								int dPos = 0;
								string lyric = "";
								dPos = token.IndexOf(']');
								if (dPos >= 0)
								{
									dPos = dPos + 1;
									lyric = token.Substring(dPos, token.Length - dPos);
								}
								else
								{
									lyric = token;
								}
                                if (lyric.Trim().Length > 0)
                                {
                                    chordsOnly = false;
                                    break;
                                }
							}
						}
					}
					else
					{
						chordsOnly = false;
					}
				}
				else
				{
					chordsOnly = false;
				}
			}
			else
			{
				chordsOnly = false;
			}
			return chordsOnly;
		}

        /// <summary>
        /// Returns "" for a null song or an empty body. Each '\n'-separated line becomes a segment
        /// title, a page column, an HTML comment, or a small table with a chord row above a lyric
        /// row.
        /// </summary>
        public string ToHTML(Song song, bool showChords)
        {
            string retVal = "";
            if (song != null)
            {
                if (!String.IsNullOrEmpty(song.Body))
                {
                    string songText = song.Body;
                    // '&' is escaped first so the entities added next are not escaped again. The
                    // song text is then shown literally, not read as markup.
                    songText = songText.Replace("&", "&amp;");
                    songText = songText.Replace("<", "&lt;");
                    songText = songText.Replace(">", "&gt;");

                   	// This script is embedded so the host can call changeFontSize(chord, lyric,
                   	// title) later and resize .chords, .lyrics and .segment_title without a new
                   	// page. It first tries insertRule, then addRule, then edits the matching
                   	// rule's style directly.
                   	string PageRefreshJScript="<SCRIPT type=\"text/javascript\">" + System.Environment.NewLine +
												"function changeFontSize(chordSize, lyricSize, titleSize)" + System.Environment.NewLine +
												"{" + System.Environment.NewLine +
												"    changecss('.chords', 'font-size', chordSize); " + System.Environment.NewLine +
												 
												"    changecss('.lyrics', 'font-size', lyricSize);" + System.Environment.NewLine +
												 
												"    changecss('.segment_title', 'font-size', titleSize);" + System.Environment.NewLine +
												"}" + System.Environment.NewLine +

												"function changecss(theClass,element,value) " + System.Environment.NewLine +
												"{" + System.Environment.NewLine +
												"    var cssRules;" + System.Environment.NewLine +

												"    for (var S = 0; S < document.styleSheets.length; S++)" + System.Environment.NewLine +
												"    {" + System.Environment.NewLine +
												"        try" + System.Environment.NewLine +
												"        {" + System.Environment.NewLine +
												"            document.styleSheets[S].insertRule(theClass+' { '+element+': '+value+'; }',document.styleSheets[S][cssRules].length);" + System.Environment.NewLine +
												"        } catch(err) {" + System.Environment.NewLine +
												"            try" + System.Environment.NewLine +
												"            {" + System.Environment.NewLine +
												"                document.styleSheets[S].addRule(theClass,element+': '+value+';');" + System.Environment.NewLine +
												"            } catch(err) {" + System.Environment.NewLine +
												"                try" + System.Environment.NewLine +
												"                {" + System.Environment.NewLine +
												"                    if (document.styleSheets[S]['rules']) " + System.Environment.NewLine +
												"                    {" + System.Environment.NewLine +
												"                        cssRules = 'rules';" + System.Environment.NewLine +
												"                    } else if (document.styleSheets[S]['cssRules']) {" + System.Environment.NewLine +
												"                        cssRules = 'cssRules';" + System.Environment.NewLine +
												"                    } else {" + System.Environment.NewLine +
												"                        //no rules found... browser unknown" + System.Environment.NewLine +
												"                    }" + System.Environment.NewLine +
												"                    for (var R = 0; R < document.styleSheets[S][cssRules].length; R++) " + System.Environment.NewLine +
												"                    {" + System.Environment.NewLine +
												"                        if (document.styleSheets[S][cssRules][R].selectorText == theClass) " + System.Environment.NewLine +
												"                        {" + System.Environment.NewLine +
												"                            if(document.styleSheets[S][cssRules][R].style[element])" + System.Environment.NewLine +
												"                            {" + System.Environment.NewLine +
												"                                document.styleSheets[S][cssRules][R].style[element] = value;" + System.Environment.NewLine +
												"                                break;" + System.Environment.NewLine +
												"                            }" + System.Environment.NewLine +
												"                        }" + System.Environment.NewLine +
												"                    }" + System.Environment.NewLine +
												"                } catch (err){}" + System.Environment.NewLine +
												"            }" + System.Environment.NewLine +
												"        }" + System.Environment.NewLine +
												"    }" + System.Environment.NewLine +
												"}" + System.Environment.NewLine +
												"</SCRIPT>" + System.Environment.NewLine + System.Environment.NewLine;

				
                    // After the head, the body is a one-row table whose cells act as columns. A
                    // {newpage} directive closes the current cell and opens a new one.
                    retVal = "<html><head><title></title>\n" + getStyleSheet(song.LyricSize, song.ChordSize, song.SegmentTitleSize) +
						System.Environment.NewLine + System.Environment.NewLine +
                        PageRefreshJScript + 
                        "</head><body><table border='0' cellpadding='0' cellspacing='0'><tr><td valign='top'>" + NewLine;

                    // Splitting only on '\n' leaves a '\r' at the end of each CRLF line, and the
                    // branches below rely on it.
                    string[] lines = songText.Split(new char[] { '\n' });
                    for (int lineCounter = 0; lineCounter < lines.Length; lineCounter++)
                    {
                        string line = lines[lineCounter];	// The Body of the song

                        // A line that is only "\r" is a blank line. It becomes a single <BR>, and
                        // clearing it stops the check at the end of the loop from adding a second
                        // break.
                        if (line == "\r")	//new line at end of chordPro
                        {
                            retVal += "<BR>" + NewLine;
                            line = "";
                        }
                        else if (line.StartsWith("{"))
                        {
                            // A comment directive becomes an HTML comment, newpage opens a new
                            // column, and any other keyword found by GetKeyWordByStartTag becomes
                            // a segment-title row. Unknown directives produce no output.
                            string keyWord = getKeyWord(line);
                            if (!String.IsNullOrEmpty(keyWord))
                            {
                                string[] kToks = line.Split(new char[]{':'});
                                KeyWord ckw = Common.GetKeyWordByStartTag(keyWord);

                                if (keyWord == "comment")
                                {
                                    if (kToks.Length == 2)
                                    {
                                        // The last two characters are dropped, which for
                                        // "{comment:hi}\r" are "}\r", leaving "hi". A comment that
                                        // contains a second ':' is not written.
                                        retVal += "<!--" + kToks[1].Substring(0, kToks[1].Length-2) + "-->";
                                    }
                                } 
                                else if (keyWord == "newpage")
                                {

                                    // Closes the current column, adds a 20-pixel spacer cell, and
                                    // opens the next top-aligned column.
                                    retVal +=  "</td><td width='20' nowrap>&nbsp;</td><td valign='top'>";
                                    line = "";
                                }
                                else if (ckw != null)
                                {
                                    retVal += "<table cellpadding='0' cellspacing='0'><tr><td class='segment_title'>";
                                    string val = getValue(line);
                                    retVal += val + "</td></tr></table>" + NewLine;
                                    line = "";
                                }
                            }

                        }
                        else
                        {
                            // chords and lyrics are filled in pairs, so their counts always match.
                            // A token with no ']' (the text before the first chord) adds an empty
                            // chord.
                            ArrayList chords = new ArrayList();
                            ArrayList lyrics = new ArrayList();

                            // '\r' turns into a break before spaces become &nbsp;, so the line's
                            // spacing survives in HTML, where runs of spaces would otherwise
                            // collapse.
                            line = line.Replace("\r", "<br>" + NewLine);
                            line = line.Replace(" ", "&nbsp;");

                            if (line.Contains("["))
                            {
                                // IsChordsOnly receives the line after the &nbsp; and <br>
                                // substitutions and undoes them before checking for lyrics.
                                bool bChordsOnly = IsChordsOnly(line);
                                string[] tokens = line.Split(new char[] { '[' });
                                if (tokens.Length > 0)
                                {
                                    for (int i = 0; i < tokens.Length; i++)
                                    {
                                        string token = tokens[i];
                                        if (!String.IsNullOrEmpty(token))
                                        {
                                            string chord = "";
                                            string lyric = "";
                                            int dPos = token.IndexOf(']');
                                            if (dPos >= 0)
                                            {
                                                chord = token.Substring(0, dPos);
                                                dPos += 1; //adjust for ]
                                                lyric = token.Substring(dPos, token.Length - dPos);
                                            }
                                            else
                                            {
                                                lyric = token;
                                            }
                                            chords.Add(chord);
                                            lyrics.Add(lyric);
                                        }
                                    }
                                }
                                // Each chord and its lyric share a column, so the chord sits over
                                // its syllable. For a chord-only line, the spacing text goes into
                                // the chord cell and the lyric row is left out.
                                if (chords.Count > 0 || lyrics.Count > 0)
                                {
                                    retVal += "<table cellpadding=0 cellspacing=0>\n";
                                    if (showChords == true)
                                    {
                                        retVal += "<tr>";
                                        for (int i = 0; i < chords.Count; i++)
                                        {
                                            // This writes to the caller's Song: an empty
                                            // TransposeKey is set to SongKey and stays set after
                                            // rendering. The check runs for every chord but only
                                            // changes something the first time.
                                            if (String.IsNullOrEmpty(song.TransposeKey))
                                            {
                                                song.TransposeKey = song.SongKey;
                                            }
                                            // Chords are shown as written only when the keys match
                                            // and numbered display is off. Otherwise each chord
                                            // goes through the transpose path, either to
                                            // TransposeKey or to "NN".
                                            if (song.SongKey == song.TransposeKey && Common.ShowNashvilleNumbers == false)
                                            {
                                                //Display chords withous transposing
                                                string chord = chords[i].ToString();
                                                retVal += "<td class='chords' nowrap>";
                                                // Chords that Common.IsSpecialCharacter accepts are
                                                // wrapped in a span styled by the .staff rule.
                                                if (Common.IsSpecialCharacter(chord))
                                                {
                                                    retVal += "<span class='staff'>" + chord + "</span>";
                                                }
                                                else
                                                {
                                                    retVal += chord;
                                                }
                                                if (bChordsOnly)
                                                {
                                                    // "{co}" is removed from the spacing text placed in
                                                    // the chord cell.
                                                    string strTmp = lyrics[i].ToString().Replace("{co}", "");
                                                    retVal += strTmp;
                                                }
                                                retVal += "</td>";
                                            }
                                            else
                                            {
                                                //Transpanse chords
                                                string chord = chords[i].ToString();
                                                // Parenthesised groups are transposed member by
                                                // member. A single chord goes straight to
                                                // TransposeChord.
                                                if (Common.IsChordGroup(chord))
                                                {
                                                    if (Common.ShowNashvilleNumbers)
                                                    {
                                                        chord = TransponseChordGroup(chord, song.SongKey, "NN");
                                                    }
                                                    else
                                                    {
                                                        chord = TransponseChordGroup(chord, song.SongKey, song.TransposeKey);
                                                    }
                                                }
                                                else
                                                {
                                                    if (Common.ShowNashvilleNumbers)
                                                    {
                                                        chord = TransposeChord(chord, song.SongKey, "NN");
                                                    }
                                                    else
                                                    {
                                                        chord = TransposeChord(chord, song.SongKey, song.TransposeKey);
                                                    }
                                                }

                                                retVal += "<td class='chords' nowrap>";
                                                if (Common.IsSpecialCharacter(chord))
                                                {
                                                    retVal += "<span class='staff'>" + chord + "</span>";
                                                }
                                                else
                                                {
                                                    retVal += chord;
                                                }
                                                if (bChordsOnly)
                                                {
                                                    retVal += lyrics[i].ToString().Replace("{co}", "");
                                                }
                                                retVal += "</td>";
                                            }
                                        }
                                        retVal += "</tr>" + NewLine;
                                    }
                                    if (bChordsOnly == false)
                                    {
                                        retVal += "<tr>";
                                        for (int i = 0; i < lyrics.Count; i++)
                                        {
                                            // Utils.getStringValue reads each lyric item as a
                                            // string for its cell.
                                            retVal += "<td class='lyrics' nowrap>" + Utils.getStringValue(lyrics[i]) + "</td>";
                                        }
                                        retVal += "</tr>" + NewLine;
                                    }
                                    retVal += "</table>" + NewLine;
                                }
                            }
                            else
                            {
                                // A line with no chords is written as one lyric cell. Its spaces
                                // are already &nbsp; and its '\r' is already <br>.
                                retVal += "<table cellpadding=0 cellspacing=0>\n";
                                retVal += "<tr><td class='lyrics' nowrap>" + line + "</td></tr>\n";
                                retVal += "</table>" + NewLine;

                            }
                        }

                        // Only comment lines and unrecognised directives still end in '\r' here.
                        // The other branches either clear the line or replace its '\r', so only
                        // those two get an extra <BR>.
                        if (line.EndsWith("\r"))
                        {
                            retVal += "<BR>" + NewLine;
                        }
                    }
                    // Closes the last column cell, the layout table, and the document.
                    retVal += "</td></tr></table></body></html>" + NewLine;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Converts ChordPro to RTF
        /// </summary>
        /// <param name="editKeyMode"></param>
        /// <returns></returns>
        public string ToRTF(Song song, EditKeyMode editKeyMode)
        {
            // Shows chords and keeps page markers in the output.
            return ToRTF(song, editKeyMode, true, false);
        }

        /// <summary>
        /// Converts ChordPro to RTF
        /// </summary>
        /// <param name="song"></param>
        /// <param name="editKeyMode"></param>
        /// <param name="showChords"></param>
        /// <param name="removeNewPages"></param>
        /// <returns></returns>
        public string ToRTF(Song song, EditKeyMode editKeyMode, bool showChords, bool removeNewPages)
        {
            // Produces plain text with each chord line above its lyric line, padded with spaces so
            // that chords line up in a monospaced font. Unlike ToHTML, nothing is escaped. song
            // must not be null, because song.Body is read directly.
            string retVal = "";
            string line = "";
            // A separate ChordPro does the transposing. Its methods depend only on Common, so it
            // gives the same results as this instance.
            ChordPro cp = new ChordPro();
            bool bChordsOnly = false;

            if (!String.IsNullOrEmpty(song.Body))
            {
                string[] lines = song.Body.Split(new char[] { '\n' });
                for (int lineCounter = 0; lineCounter < lines.Length; lineCounter++)
                {
                    line = lines[lineCounter];
                    if (line.EndsWith("\r"))
                    {
                        // The '\r' left by the '\n' split is removed, so later tests see the bare
                        // line.
                        line = line.TrimEnd(new char[] { '\r' });
                    }
                    // Computed before the branches, so the chord-line builder below knows whether
                    // to write a lyric line at all.
                    bChordsOnly = IsChordsOnly(line);
                    if (String.IsNullOrEmpty(line))
                    {
                        retVal += NewLine;
                    }
                    else
                    {
                        if (line.StartsWith("{"))
                        {
                            string keyWord = getKeyWord(line);
                            if (!String.IsNullOrEmpty(keyWord))
                            {
                                string[] kToks = line.Split(new char[] { ':' });
                                // With removeNewPages, a page break becomes two blank lines.
                                // Otherwise the Common.NewPage marker is written.
                                if (keyWord == "newpage")
                                {
                                    if (removeNewPages)
                                    {
                                        retVal += NewLine + NewLine;
                                    }
                                    else
                                    {
                                        retVal += Common.NewPage + NewLine;
                                    }
                                }
                                else if (keyWord == "socom")
                                {
                                    // socom text is written only when the line has exactly one
                                    // ':'. Text containing another colon is dropped.
                                    if (kToks.Length == 2)
                                    {
                                        // The closing "}" is cut off before the socom text is
                                        // written as plain text.
                                        retVal += (kToks[1].EndsWith("}") ? kToks[1].Substring(0, kToks[1].Length-1) : kToks[1]) + NewLine;
                                    }
                                }
                                else
                                {
                                    KeyWord ckw = Common.GetKeyWordByStartTag(keyWord);
                                    if (ckw != null)
                                    {
                                        string val = getValue(line);
                                        // The chorus label is upper-cased and ends with a colon,
                                        // so "{c:Chorus}" becomes "CHORUS:".
                                        if (keyWord == "c") //chorus
                                        {
                                            val = val.ToUpper();
                                            if (!val.EndsWith(":"))
                                                val = val + ":";
                                        }
                                        retVal += val + NewLine;
                                        line = "";
                                    }
                                }
                            }
                        }
                        else if (line.Contains("["))
                        {
                            string chordLine="";
                            string lyricsLine="";
                            // Removes "{co}" so it does not appear in either the chord line or the
                            // lyric line.
                            line = line.Replace("\r", "");
                            line = line.Replace("{co}", "");
                            string[] tokens = line.Split(new char[] { '[' });
                            if (tokens != null && tokens.Length > 0)
                            {
                                for (int i = 0; i < tokens.Length; i++)
                                {
                                    string token = tokens[i];
                                    if (!String.IsNullOrEmpty(token))
                                    {
                                        // Only a token with exactly one ']' is treated as a
                                        // chord/lyric pair. Anything else is lyric text, matched
                                        // by the same number of spaces in the chord line.
                                        string[] chordLyPair = token.Split(new char[] { ']' });
                                        if (chordLyPair != null && chordLyPair.Length == 2)
                                        {
                                            string chord = chordLyPair[0];
                                            string lyric = chordLyPair[1];
                                            lyricsLine += lyric;
                                            // Records where this chord starts, so its width can be
                                            // measured after transposing, which can make it longer
                                            // or shorter.
                                            int chordStart = chordLine.Length;
                                            if (editKeyMode == EditKeyMode.Transposed)
                                            {
                                                if (Common.IsChordGroup(chord))
                                                {
                                                    chordLine += cp.TransponseChordGroup(chord, song.SongKey, song.TransposeKey);
                                                }
                                                else
                                                {
                                                    chordLine += cp.TransposeChord(chord, song.SongKey, song.TransposeKey);
                                                }
                                            }
                                            else if (editKeyMode == EditKeyMode.NashvilleNumbers)
                                            {
                                                if (Common.IsChordGroup(chord))
                                                {
                                                    chordLine += cp.TransponseChordGroup(chord, song.SongKey, "NN");
                                                }
                                                else
                                                {
                                                    chordLine += cp.TransposeChord(chord, song.SongKey, "NN");
                                                }
                                            }
                                            else
                                            {
                                                chordLine += chord;	//No key - show unchanged chords
                                            }
                                            if (bChordsOnly)
                                            {
                                                chordLine += lyric;
                                            }
                                            else
                                            {
                                                // Pads the chord line so the next chord starts above
                                                // the next lyric. Example: chord "G" with lyric
                                                // "Hello " (6 characters) adds 5 spaces. If the
                                                // lyric is no longer than the chord, only one space
                                                // per whitespace character in the lyric is added.
                                                // For example, "Cmaj7" over "a " adds 1, so the
                                                // chords stay apart while the lyric line falls
                                                // behind.
                                                int chordShown = chordLine.Length - chordStart;
                                                if (lyric.Length > chordShown)
                                                {
                                                    for (int j = 0; j < (lyric.Length - chordShown); j++)
                                                    {
                                                        chordLine += " ";
                                                    }
                                                }
                                                else
                                                {
                                                    int ws = CountWhiteSpaces(lyric);
                                                    for (int j = 0; j < ws; j++)
                                                    {
                                                        chordLine += " ";
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            lyricsLine += token;
                                            for (int j = 0; j < token.Length; j++)
                                            {
                                                chordLine += " ";
                                            }
                                        }
                                    }
                                }
                            }
                            // With showChords off, chord-only lines produce no output at all,
                            // because their lyric line is also skipped.
                            if (showChords)
                            {
                                retVal += chordLine + NewLine;
                            }
                            if (!bChordsOnly)
                            {
                                retVal += lyricsLine + NewLine;
                            }
                        }
                        else
                        {
                            retVal += line + NewLine;
                        }
                    }
                    if (line.EndsWith("\r"))
                    {
                        retVal += NewLine;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Counts every character for which Char.IsWhiteSpace is true, so tabs count as well as
        /// spaces.
        /// </summary>
        private int CountWhiteSpaces(string str)
        {
            int ws = 0;
            foreach (char ch in str)
            {
                if (Char.IsWhiteSpace(ch))
                {
                    ws++;
                }
            }
            return ws;
        }
		/// <summary>
		/// Wraps text by counting only visible characters. Characters inside [..] and {..} are not
		/// counted, and the count restarts at each '\r' or '\n'. When the count passes maxChars
		/// outside brackets, a double line break is placed after the last space or ']' within 20
		/// characters back. Returns "" for null or empty input.
		/// </summary>
		private string SplitLine(string line, int maxChars)
		{
			string retVal = "";
			bool openBr = false;
			bool openOb = false;
			int charCounter = 0;

			if (String.IsNullOrEmpty(line))
			{
				return retVal;
			}
			for (int i = 0; i < line.Length; i++)
			{
				if (line[i] == '[')
				{
					openBr = true;	///ignore whatever is between brackets as those are chord
				}
				else if (line[i] == ']')
				{
					openBr = false;
				}
                else if (line[i] == '{')
                {
                    openOb = true;	///ignore whatever is between braces as those are special characters
                }
                else if (line[i] == '}')
                {
                    openOb = false;
                }
				else  if (openBr == false && openOb == false)
				{
					charCounter++;
				}
                // Each source line break starts the count again, so only single lines longer than
                // maxChars are wrapped.
                if (line[i] == '\r' || line[i] == '\n')
                    charCounter = 0;

                if (charCounter > maxChars)
				{
					if (openBr == true)
					{
						int j = i;
						for (char rch = retVal[j]; j > 0 && rch != '['; j--) ;							
						retVal.Insert(j - 1, Environment.NewLine);
					}
					else
					{
						// Looks back at most 20 characters for a space or ']'. If none is found,
						// the break lands 20 characters back, in the middle of a word. Example:
						// when the last space is 6 characters back, the break goes right after it
						// and the partial word moves to the new line.
						int j = retVal.Length - 1;
						for (int k = 0; j > 0 && retVal[j] != ' ' && retVal[j] != ']' && k < 20; j--,k++);

                        // The count starts again from zero after the inserted break.
                        charCounter = 0; 
                        retVal = retVal.Insert(j + 1, Environment.NewLine + Environment.NewLine);
					}
				}
				// The current character is appended after any break, so the break always comes
				// before it.
				retVal += line[i];
			}
			return retVal;

		}

        /// <summary>
        /// Converts ChordPro to Plain Text format
        /// </summary>
        /// <returns>Song converted to Plain Text format</returns>
        public string ToTxt(Song song, EditKeyMode editKeyMode)
        {
            string originalBody = song.Body;
            song.Body = SplitLine(song.Body, 50);
            string strToPrint = ToRTF(song, editKeyMode);
            song.Body = originalBody;

            if (!String.IsNullOrEmpty(strToPrint))
            {
                strToPrint = strToPrint.Replace("--------------------------------------------------", Environment.NewLine);
                // The output uses bare '\r' as its line ending in place of the platform's NewLine.
                strToPrint = strToPrint.Replace(Environment.NewLine, "\r");
            }
            return strToPrint;
		}

		/// <summary>
		/// Adds up the visible length of the lyric items. Each is first converted back from its
		/// HTML form: &amp;nbsp; becomes one space and &lt;br&gt; and '\n' are removed. A null list
		/// gives 0.
		/// </summary>
		private int GetLineLength(ArrayList lyrics)
		{
			int resLength = 0;
			if (lyrics != null)
			{
				for (int i = 0;i<lyrics.Count;i++)
				{
					string lyric = Utils.getStringValue(lyrics[i]);
					if (!String.IsNullOrEmpty(lyric))
					{
						lyric = lyric.Replace("&nbsp;", " ").Replace("<br>","").Replace("\n","");
						resLength += lyric.Length;
					}
				}
			}
			return resLength;
		}
		#endregion HTML,RTF,TXT Conversion Methods - Private

    }
}
