/*
 * Carries the property name and category of an edited property as EventArgs, both set together by
 * the constructor and writable afterwards.
 */
using System;

namespace alraFen.liveChord.UI.Controls.Properties
{
    public class PropertyEditedEventArgs : EventArgs
    {
        public string PropertyName { get; set; }

        public string PropertyCategory { get; set; }

        public PropertyEditedEventArgs(string propertyName, string propertyCategory)
        {
            PropertyName = propertyName;
            PropertyCategory = propertyCategory;
        }
    }
}
