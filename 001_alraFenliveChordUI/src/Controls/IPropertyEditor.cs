using System;
using alraFen.liveChord.UI.Controls.Properties;

namespace alraFen.liveChord.UI.Controls
{
    /// <summary>
    /// Raised by a settings editor when one of its values is changed.
    /// </summary>
    public delegate void PropertyEditedDelegate(object sender, PropertyEditedEventArgs e);

    /// <summary>
    /// A settings page shown by SettingsForm: it is listed under Category with PropertyName as
    /// its node text and saves its own values.
    /// </summary>
    public interface IPropertyEditor
    {
        event PropertyEditedDelegate PropertyEdited;

        string PropertyName { get; }

        string Category { get; }

        bool IsDirty { get; }

        bool SaveSettings();

        void SelectAttribute(string attribute);
    }
}
