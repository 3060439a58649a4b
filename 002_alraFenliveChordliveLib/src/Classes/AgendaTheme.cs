/*
 * Holds an agenda theme's ID, name and description, and both shows and sorts a theme by its name
 * alone.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public class AgendaTheme : IComparable<AgendaTheme>
    {
        public Int32 AgendaThemeID { get; set; }
        public String AgendaThemeName { get; set; }
        public String AgendaThemeDesc { get; set; }

        public AgendaTheme()
        {
        }

        public AgendaTheme(String name)
        {
            AgendaThemeName = name;
        }

        public AgendaTheme(String name, String desc)
        {
            AgendaThemeName = name;
            AgendaThemeDesc = desc;
        }


        public override string ToString()
        {
            return AgendaThemeName;
        }

        /// <summary>
        /// Uses the culture-sensitive String.CompareTo on names, so it throws when this theme's
        /// name is null, while a null name on the other theme sorts before this one.
        /// </summary>
        public Int32 CompareTo(AgendaTheme other)
        {
            return AgendaThemeName.CompareTo(other.AgendaThemeName);
        }
    }
}
