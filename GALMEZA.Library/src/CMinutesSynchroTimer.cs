using System;
using System.ComponentModel;
using System.Timers;

namespace GALMEZA.Library
{
  /// <summary>
  /// The class provides timing event notification at planned minutes of each hour.
  /// </summary>
  public class CMinutesSynchroTimer
  {
    #region Constants & Fields

    /// <summary>
    /// 1000 ms = one second
    /// </summary>
    private const int CheckIntervalDefault = 1000; //ms


    /// <summary>
    /// Data update object
    /// </summary>
    private System.Timers.Timer m_Timer;



    /// <summary>
    /// Time plan - time when CMinutesSynchroTimer should raise events MinutesSynchroTimer_OnWakeUp. 
    /// Time is represented in minutes 0 to 59.
    /// </summary>
    /// <remarks>
    /// Format (minutes separated by semicolon; range in hours / or semicolon): "01;40"; "01/30; 40"
    /// Example: "3; 11".
    /// Default: empty.
    /// </remarks>
    private int[] m_TimePlan = new int[] { };

    /// <summary>
    /// Last time in wich was raised event OnWakeUp
    /// </summary>
    private DateTime m_LastTime = DateTime.MinValue;

    /// <summary>
    /// Set by Start and cleared by Stop; the timer is disabled while a check runs, so this tells
    /// whether the check may restart it.
    /// </summary>
    private volatile bool m_Running;





    #endregion


    #region Constructor

    /// <summary>
    /// Create the UpdateService (Dispatcher) object.
    /// </summary>
    /// <param name="synchronizingObject">The object marshals the delegate.</param>
    /// <param name="checkInterval">Checking interval in ms (1000 = 1s).</param>
    /// <param name="timePlan">
    /// Time plan - time when CMinutesSynchroTimer should raise events OnWakeUp. 
    /// Time is represented in minutes 0 to 59.
    /// </param>
    public CMinutesSynchroTimer(ISynchronizeInvoke synchronizingObject, int checkInterval, string timePlan)
    {
      // AutoReset is false, so the timer fires once and Timer_Elapsed restarts it. This keeps
      // handler calls from overlapping.
      m_Timer = new Timer(checkInterval);
      m_Timer.SynchronizingObject = synchronizingObject;
      m_Timer.AutoReset = false;
      // TimePlan is set before the Elapsed handler is attached, so an OnChangeSetting raised here
      // has no subscribers.
      TimePlan = timePlan;
      m_Timer.Elapsed += new ElapsedEventHandler(Timer_Elapsed);
    }


    /// <summary>
    /// Create the UpdateService (Dispatcher) object.
    /// </summary>
    /// <param name="synchronizingObject">The object marshals the delegate.</param>
    /// <param name="checkInterval">Checking interval in ms (1000 = 1s).</param>
    public CMinutesSynchroTimer(ISynchronizeInvoke synchronizingObject, int checkInterval)
      : this(synchronizingObject, checkInterval, string.Empty)
    {
    }


    /// <summary>
    /// Create the UpdateService (Dispatcher) object.
    /// </summary>
    /// <param name="synchronizingObject">The object marshals the delegate.</param>
    public CMinutesSynchroTimer(ISynchronizeInvoke synchronizingObject)
      : this(synchronizingObject, CMinutesSynchroTimer.CheckIntervalDefault, string.Empty)
    {
    }

    /// <summary>
    /// Create the UpdateService (Dispatcher) object.
    /// </summary>
    public CMinutesSynchroTimer()
      : this(null, CMinutesSynchroTimer.CheckIntervalDefault, string.Empty)
    {
    }

    #endregion


    #region Delegate events

    #region CheckingTimeCallBack

    /// <summary>
    /// CallBack for "CheckingTime" event from UpdateService class.
    /// </summary>
    public delegate void CheckingTimeCallBack(object sender, ElapsedEventArgs e);

    /// <summary>
    /// Checking time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event CheckingTimeCallBack OnCheckingTime;

    #endregion CheckingTimeCallBack



    #region WakeUpCallBack

    ///// <summary>
    ///// CallBack for "WakeUp" event from UpdateService class.
    ///// </summary>
    public delegate void WakeUpCallBack(object senderSystem, System.Timers.ElapsedEventArgs e, DateTime dateTime);
    /// <summary>
    /// Checking time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event WakeUpCallBack OnWakeUp;

    #endregion WakeUpCallBack



    #region StartCallBack

    ///// <summary>
    ///// CallBack for "Start" event from UpdateService class.
    ///// </summary>
    public delegate void StartCallBack(object senderSystem, DateTime dateTime, int interval);

    /// <summary>
    /// Startup time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event StartCallBack OnStart;

    #endregion StartCallBack


    #region StopCallBack

    ///// <summary>
    ///// CallBack for "Stop" event from UpdateService class.
    ///// </summary>
    public delegate void StopCallBack(object senderSystem, DateTime dateTime);

    /// <summary>
    /// Startup time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event StopCallBack OnStop;

    #endregion StopCallBack




    #region ResetCallBack

    ///// <summary>
    ///// CallBack for "Reset" event from UpdateService class.
    ///// </summary>
    public delegate void ResetCallBack(object senderSystem, DateTime dateTime);

    /// <summary>
    /// Startup time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event ResetCallBack OnReset;

    #endregion ResetCallBack




    #region ChangeSettingCallBack

    ///// <summary>
    ///// CallBack for "ChangeSetting" event from UpdateService class.
    ///// </summary>
    public delegate void ChangeSettingCallBack(object senderSystem);

    /// <summary>
    /// Startup time for position in class UpdateService: RefreshDataFromFile
    /// </summary>
    public event ChangeSettingCallBack OnChangeSetting;

    #endregion ChangeSettingCallBack

    #endregion



    #region Methods

    /// <summary>
    /// Start event notification
    /// </summary>
    public void Start()
    {
      if (!m_Running) {
        m_Running = true;
        // event first time 
        Timer_Elapsed(m_Timer, null);

        if (m_Running)
          m_Timer.Start();

        if (OnStart != null) {
          // OnStart runs after the first check, so a wake-up for the current minute can come
          // before OnStart.
          OnStart.Invoke(this, DateTime.Now, Convert.ToInt32(m_Timer.Interval));
        }
      }
    }

    /// <summary>
    /// End event notification
    /// </summary>
    public void Stop()
    {
      if (m_Running) {
        m_Running = false;
        m_Timer.Stop();
        if (OnStop != null) {
          OnStop.Invoke(this, DateTime.Now);
        }
      }
    }

    /// <summary>
    /// Reset all information
    /// </summary>
    public void Reset()
    {
      if (m_Running) {
        // Stop raises OnStop before OnReset.
        this.Stop();
      }
      // The interval goes back to one second without raising OnChangeSetting.
      m_Timer.Interval = CheckIntervalDefault;
      m_LastTime = DateTime.MinValue;
      if (OnReset != null) {
        OnReset.Invoke(this, DateTime.Now);
      }
    }

    /// <summary>
    /// Clear last time
    /// </summary>
    public void ClearLastTime()
    {
      m_LastTime = DateTime.MinValue;
    }
    #endregion


    #region Properties

    /// <summary>
    /// Returns the time of the last launch event OnTime
    /// </summary>
    /// <returns>The time of the last event.</returns>
    public DateTime LastTime
    {
      get {
        return m_LastTime;
      }
    }

    /// <summary>
    /// Returns the time of the next launch of event notification OnWakeUp
    /// </summary>
    /// <returns>Time of next event or DateTime.MaxValue.</returns>
    public DateTime NextTime
    {
      get {
        if (m_TimePlan.Length == 0)
          return DateTime.MaxValue;

        DateTime rightNow = DateTime.Now;
        foreach (int minute in m_TimePlan) {
          DateTime today = rightNow.Date;
          DateTime hour = today.AddHours(rightNow.Hour);
          DateTime nextTime = hour.AddMinutes(minute);
          // The plan is sorted, so the first minute still ahead in this hour is the nearest. The
          // current moment counts as "next".
          if (nextTime >= rightNow) {
            return nextTime;
          }
        }
        DateTime todayDate = rightNow.Date;
        // AddHours(Hour + 1) also rolls over past midnight. Example: plan {5}, now 23:30, gives
        // 00:05 on the next day.
        return todayDate.AddHours(rightNow.Hour + 1).AddMinutes(m_TimePlan[0]);
      }
    }


    /// <summary>
    /// Checking interval in ms(1000 = 1s).
    /// </summary>
    public int CheckInterval
    {
      get {
        return Convert.ToInt32(m_Timer.Interval);
      }
      set {
        // Only a real change raises OnChangeSetting. Setting the interval to 0 or less throws
        // ArgumentException.
        if (m_Timer.Interval != value) {
          m_Timer.Interval = value;
          if (OnChangeSetting != null) {
            OnChangeSetting.Invoke(this);
          }
        }
      }
    }



    /// <summary>
    /// The object marshals the delegate.
    /// Default key value.
    /// Example: null.
    /// </summary>
    /// <value>The System.ComponentModel.ISynchronizeInvoke object to use for marshaling events.</value>
    /// <returns>The System.ComponentModel.ISynchronizeInvoke object used to marshal the event handler calls that are issued 
    /// when an interval has elapsed.</returns>
    [Category("Events")]
    [Description("Dispatcher request of component CMinutesSynchroTimer")]
    [DefaultValue((string)null)]
    public ISynchronizeInvoke SynchronizingObject
    {
      get {
        return m_Timer.SynchronizingObject;
      }
      set {
        m_Timer.SynchronizingObject = value;
      }
    }




    /// <summary>
    /// Time plan - time when UpdateService should raise event UPSystem_OnWakeUp. 
    /// Time is represented in minutes 0 to 59.
    /// </summary>
    /// <remarks>
    /// Format (minutes separated by semicolon; range in hours / or semicolon): "01;40"; "01/33; 40;55"
    /// Example: "3; 11".
    /// Default: empty.
    /// </remarks>
    public string TimePlan
    {
      get {
        string retVal = string.Empty;
        for (int i = 0; i < m_TimePlan.Length; i++) {
          retVal += m_TimePlan[i].ToString() + (i < m_TimePlan.Length - 1 ? ";" : string.Empty);
        }
        return retVal;
      }
      set {
        // Splits on ';', space and '/'. Example: "01/30; 40" gives the minutes 1, 30 and 40.
        string[] separatedStrings = value.Split(new char[] { ';', ' ', '/' });
        System.Collections.ArrayList collection = new System.Collections.ArrayList(separatedStrings.Length);

        int minute;

        foreach (string s in separatedStrings) {
          if (s.Trim().Length > 0) {
            try {
              // Entries that are not numbers are skipped silently, and so are values outside 0 to
              // 59 and duplicates.
              minute = Convert.ToInt32(s);
              if (!collection.Contains(minute) && minute < 60 && minute >= 0) {
                collection.Add(minute);
              }
            }
            catch {
            }
          }
        }

        // The plan is built and sorted aside, so a check running meanwhile sees the old or the
        // new plan, never a part-filled one.
        int[] timePlan = new int[collection.Count];
        int i = 0;
        foreach (int planMinute in collection) {
          timePlan[i++] = planMinute;
        }

        // The ascending order is what NextTime depends on.
        Array.Sort(timePlan);
        m_TimePlan = timePlan;

        if (OnChangeSetting != null) {
          OnChangeSetting.Invoke(this);
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether the CMinutesSynchroTimer should raise events. 
    /// In design mode Enable property is set to false, at run time to true. 
    /// </summary>
    /// <value>
    /// true to enable timer events; false to disable them.
    /// </value>
    /// <returns>
    /// true if the System.Timers.Timer should raise events, otherwise, false. The default is false. If the System.Timers.Timer is in design
    /// mode, the default value is set to true.
    /// </returns>
    [DefaultValue(false)]
    [Category("Behavior")]
    [Description("Indicates whether the timer should raise Elapsed events.")]
    public bool Enabled
    {
      get {
        return m_Timer.Enabled;
      }
    }
    #endregion



    #region Timer_Elapsed

    /// <summary>
    /// Occurs when the Interval has elapsed.
    /// </summary>
    /// <param name="sender">
    /// The source of the System.Timers.Timer.Elapsed event.
    /// Allow null.
    /// Default handle.
    /// </param>
    /// <param name="e">
    /// A System.Timers.ElapsedEventArgs that contains the event data.
    /// Allow null.
    /// Default handle as now event time.
    /// </param>
    private void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
      bool isTimePlanNotFound = true;
      // For the first call from Start there are no event args, so the current time is used.
      DateTime signalTime = (e == null) ? DateTime.Now : e.SignalTime;
      foreach (int minute in m_TimePlan) {

        DateTime currentTime = signalTime.Date;
        currentTime = currentTime.AddHours(signalTime.Hour);
        currentTime = currentTime.AddMinutes(minute);

        // A planned minute fires once when its time has passed within the current hour and no
        // event was raised after it. A missed minute from an earlier hour is never raised.
        if (m_LastTime <= currentTime && signalTime >= currentTime) {
          if (OnWakeUp != null) {
            // e is null when the call comes from Start.
            OnWakeUp.Invoke(this, e, currentTime);
          }
          // The signal time is stored, not the planned minute, so the same minute is not raised
          // again on later checks.
          m_LastTime = signalTime;

          isTimePlanNotFound = false;
        }
      }

      if (OnCheckingTime != null) {
        if (isTimePlanNotFound) {
          // OnCheckingTime is raised only on checks where no planned minute fired.
          OnCheckingTime.Invoke(this, e);
        }
      }
      // A restart is needed because AutoReset is false, unless a handler or another thread has
      // called Stop. When this runs from Start, the later m_Timer.Start has no further effect.
      if (m_Running)
        m_Timer.Start();
    }
    #endregion
  }
}
