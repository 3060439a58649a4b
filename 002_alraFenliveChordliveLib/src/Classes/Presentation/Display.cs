/*
 * Describes one output screen for the presentation layer: its system device name, a user-facing
 * name, its geometry and colour depth, and per-screen switches for which elements (chords,
 * metronome, set list, status bar) are shown. The Screen-based constructor copies device data from
 * a WinForms Screen and takes three of the show flags from Common defaults. The name-based
 * constructor leaves geometry and those flags at their type defaults. All properties are plain
 * get/set wrappers with no validation, and ToString yields FriendlyName so list and combo controls
 * show that name.
 */
using System.Drawing;

namespace alraFen.liveChord.liveLib.Classes.Presentation
{
    public class Display
    {
        private int _DisplayID;
        private string _SystemName;
        private string _FriendlyName;
        private bool _Primary;
        private Rectangle _Bounds;
        private Rectangle _WorkingArea;
        private int _BitsPerPixel;
        private DisplayTypes _DisplayType;
        private int _DisplayImageIndex;
        private bool _ShowMetronome;
        private bool _ShowStatusBar;
        private bool _ShowChords;
        private bool _ShowSetList;
        private bool _Visible;
        private bool _BoolOne;
        private bool _BoolTwo;
        private bool _BoolThree;
        private bool _BoolFour;
        private bool _BoolFive;
        private int _IntOne;
        private int _IntTwo;
        private int _IntThree;
        private int _IntFour;
        private int _IntFive;
        private string _StrOne;
        private string _StrTwo;
        private string _StrThree;
        private string _StrFour;
        private string _StrFive;

        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public Display()
        {
        }

        /// <summary>
        /// Sets only the names, type and chord flag. Bounds and WorkingArea stay Rectangle.Empty,
        /// BitsPerPixel stays 0 and Primary stays false. ShowMetronome, ShowSetList and
        /// ShowStatusBar stay false instead of taking the Common defaults used by the Screen
        /// overload.
        /// </summary>
        public Display(string systemName, string friendlyName, DisplayTypes displayType, bool showChords)
        {
            _SystemName = systemName;
            _FriendlyName = friendlyName;
            _DisplayType = displayType;
            _ShowChords = showChords;
            _Visible = true;
        }

        /// <summary>
        /// With a null screen the instance still gets its names, type and flags, but SystemName
        /// stays null and all geometry stays at zero.
        /// </summary>
        public Display(System.Windows.Forms.Screen screen, string friendlyName, DisplayTypes displayType, bool showChords)
        {
            _FriendlyName = friendlyName;
            _DisplayType = displayType;
            _ShowChords = showChords;

            if (screen != null)
            {
                // DeviceName is the system identifier of the screen, which SystemName keeps apart
                // from the user-editable FriendlyName.
                _SystemName = screen.DeviceName;
                _Primary = screen.Primary;
                _BitsPerPixel = screen.BitsPerPixel;
                _Bounds = screen.Bounds;
                // WorkingArea is the part of Bounds left after taskbars and docked toolbars, so it
                // is equal to or smaller than Bounds.
                _WorkingArea = screen.WorkingArea;
            }

            // The defaults are read once here, so later changes to Common do not reach displays
            // already built.
            _ShowMetronome = Common.DefaultShowMetronome;
            _ShowSetList = Common.DefaultShowSetList;
            _ShowStatusBar = Common.DefaultShowStatusbar;
            // Both parameterized constructors mark the display visible, while the parameterless
            // one leaves Visible false.
            _Visible = true;
        }

        #endregion

        #region Get and Set
        /// <summary>
        /// No constructor assigns DisplayID, so it stays 0 until a caller sets it.
        /// </summary>
        public int DisplayID
        {
            get { return _DisplayID; }
            set { _DisplayID = value; }
        }

        public string SystemName
        {
            get { return _SystemName; }
            set { _SystemName = value; }
        }

        public string FriendlyName
        {
            get { return _FriendlyName; }
            set { _FriendlyName = value; }
        }

        public DisplayTypes DisplayType
        {
            get { return _DisplayType; }
            set { _DisplayType = value; }
        }

        public bool ShowChords
        {
            get { return _ShowChords; }
            set { _ShowChords = value; }
        }

        public bool ShowSetList
        {
            get { return _ShowSetList; }
            set { _ShowSetList = value; }
        }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public bool Primary
        {
            get { return _Primary; }
            set { _Primary = value; }
        }

        public Rectangle WorkingArea
        {
            get { return _WorkingArea; }
            set { _WorkingArea = value; }
        }
        public Rectangle Bounds
        {
            get { return _Bounds; }
            set { _Bounds = value; }
        }
        public int BitsPerPixel
        {
            get { return _BitsPerPixel; }
            set { _BitsPerPixel = value; }
        }

        public int DisplayImageIndex
        {
            get { return _DisplayImageIndex; }
            set { _DisplayImageIndex = value; }
        }

        public bool ShowMetronome
        {
            get { return _ShowMetronome; }
            set { _ShowMetronome = value; }
        }

        public bool ShowStatusBar
        {
            get { return _ShowStatusBar; }
            set { _ShowStatusBar = value; }
        }

        /// <summary>
        /// BoolOne through StrFive are plain slots with no logic in this class, and the string ones
        /// start as null.
        /// </summary>
        public bool BoolOne
        {
            get { return _BoolOne; }
            set { _BoolOne = value; }
        }

        public bool BoolTwo
        {
            get { return _BoolTwo; }
            set { _BoolTwo = value; }
        }

        public bool BoolThree
        {
            get { return _BoolThree; }
            set { _BoolThree = value; }
        }

        public bool BoolFour
        {
            get { return _BoolFour; }
            set { _BoolFour = value; }
        }

        public bool BoolFive
        {
            get { return _BoolFive; }
            set { _BoolFive = value; }
        }

        public int IntOne
        {
            get { return _IntOne; }
            set { _IntOne = value; }
        }

        public int IntTwo
        {
            get { return _IntTwo; }
            set { _IntTwo = value; }
        }

        public int IntThree
        {
            get { return _IntThree; }
            set { _IntThree = value; }
        }

        public int IntFour
        {
            get { return _IntFour; }
            set { _IntFour = value; }
        }

        public int IntFive
        {
            get { return _IntFive; }
            set { _IntFive = value; }
        }

        public string StrOne
        {
            get { return _StrOne; }
            set { _StrOne = value; }
        }

        public string StrTwo
        {
            get { return _StrTwo; }
            set { _StrTwo = value; }
        }

        public string StrThree
        {
            get { return _StrThree; }
            set { _StrThree = value; }
        }

        public string StrFour
        {
            get { return _StrFour; }
            set { _StrFour = value; }
        }

        public string StrFive
        {
            get { return _StrFive; }
            set { _StrFive = value; }
        }
        #endregion

        /// <summary>
        /// Returns null for an instance built with the parameterless constructor until FriendlyName
        /// is set.
        /// </summary>
        public override string ToString()
        {
            return this.FriendlyName;
        }
    }
}
