using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace alraFen.liveChord.liveLib.Classes
{
  /// <summary>
  /// This class displays the Timings that have been associated with a Worship Songs item
  /// </summary>
  public class Timing : INotifyPropertyChanged
  {
    #region Public Properties

    /// <summary>
    /// Assigning these fields directly skips NotifyPropertyChanged, so bound controls are not told
    /// of the change; assign through the properties.
    /// </summary>
    public Int32 _timingID;
    public String _timingName;
    public String _timingDesc;
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Initialize the Timing Object
    /// </summary>
    public Timing()
    {
    }

    /// <summary>
    /// Timing Class used to add relevant info to Timing List Box.
    /// </summary>
    /// <param name="timingName">The Name of the Timing</param>

    public Timing(String timingName)
    {
      TimingName = timingName;
    }

    /// <summary>
    /// Timing Class used to add relevant info to Timing List Box.
    /// </summary>
    /// <param name="timingName">The Name of the Timing</param>
    /// <param name="timingDesc">The description of the Timing</param>

    public Timing(String timingName, String timingDesc)
    {
      TimingName = timingName;
      TimingDesc = timingDesc;
    }

    /// <summary>
    /// Timing Class used to add relevant info to Timing List Box.
    /// </summary>
    /// <param name="timingID">The ID of the object</param>
    /// <param name="timingName">The Named of the Timing</param>
    /// <param name="timingDesc">The description of the Timing</param>

    public Timing(Int32 timingID, String timingName, String timingDesc)
    {
      // No handler can be attached yet during construction, so these notifications raise nothing.
      TimingID = timingID;
      TimingName = timingName;
      TimingDesc = timingDesc;
    }

    public Int32 TimingID
    {
      get { return _timingID; }
      set
      {
        _timingID = value;
        // The name passed must match the property name exactly, or bindings will not refresh. It
        // is raised even when the value is unchanged.
        NotifyPropertyChanged("TimingID");
      }
    }

    public String TimingName
    {
      get { return _timingName; }
      set
      {
        _timingName = value;
        NotifyPropertyChanged("TimingName");
      }
    }

    public String TimingDesc
    {
      get { return _timingDesc; }
      set
      {
        _timingDesc = value;
        NotifyPropertyChanged("TimingDesc");
      }
    }

    /// <summary>
    /// Override the ToString event so that only the name is displayed in Combo Boxes
    /// </summary>
    /// <returns>The Value of name</returns>
    public override String ToString()
    {
      // Null after the parameterless constructor, which never sets TimingName.
      return TimingName;
    }

    void NotifyPropertyChanged(String name)
    {
      // PropertyChanged stays null until a handler subscribes; invoking it unchecked would throw.
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    #endregion
  }
}
