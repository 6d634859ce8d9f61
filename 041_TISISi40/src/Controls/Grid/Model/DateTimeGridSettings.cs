/*
 * Builds the ruler lines for a date/time range, choosing the layout from TimeUnit, and rebuilds
 * whenever StartDateTime, EndDateTime, TimeUnit or IncludeLastDay is set. Each rebuild replaces
 * the list with a new one and then raises VerticalLinesChanged, so listeners such as HeaderGrid
 * re-read VerticalLines. Day gives a fixed 0h to 24h scale. Week gives one major line per date,
 * with 6h, 12h and 18h minor lines between dates. Month and Year both give one line per date,
 * major on the culture's first day of the week.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TISIS.i40.Common;

namespace TISIS.i40.Controls.Grid.Model
{
  public class DateTimeGridSettings : GridSettingsBase
  {
    private const int DAYS_SECTIONS_COUNT = 24;
    private const int HOURS_PER_DAY = 24;
    private DateTime m_EndDateTime;
    private IList<Line> m_Lines;
    private DateTime m_StartDateTime;
    private EnumTimeUnit m_TimeUnit;
    private bool m_IncludeLastDay;

    public DateTimeGridSettings(
      DateTime _StartDateTime,
      DateTime _EndDateTime,
      EnumTimeUnit _TimeUnit,
      bool _IncludeLastDay)
    {
      this.m_Lines = new List<Line>();
      this.m_StartDateTime = _StartDateTime;
      this.m_EndDateTime = _EndDateTime;
      this.m_TimeUnit = _TimeUnit;
      this.m_IncludeLastDay = _IncludeLastDay;
      // Lines are built here so VerticalLines is already filled when a consumer first reads it;
      // the VerticalLinesChanged raised by this call has no handlers yet.
      this.UpdateVerticalLines();
    }

    /// <summary>
    /// Without the last day, as a new IncludeLastDay is false.
    /// </summary>
    public DateTimeGridSettings(DateTime _StartDateTime, DateTime _EndDateTime, EnumTimeUnit _TimeUnit)
      : this(_StartDateTime, _EndDateTime, _TimeUnit, false)
    {
    }

    public void UpdateVerticalLines()
    {
      // An end earlier than the start returns at once, keeping the previous lines and raising no
      // event; equal start and end still rebuild.
      switch (this.EndDateTime.CompareTo(this.StartDateTime))
      {
        case -1:
          return;
        default:
          // Clearing empties the old list for anyone still holding it, HeaderGrid included, until
          // they handle the event and read the new list.
          this.m_Lines.Clear();
          switch (this.TimeUnit)
          {
            case EnumTimeUnit.Day:
              this.m_Lines = this.GetVerticalLinesForDay();
              break;
            case EnumTimeUnit.Week:
              this.m_Lines = this.GetVerticalLinesForWeek();
              break;
            case EnumTimeUnit.Month:
              this.m_Lines = this.GetVerticalLinesForMonth();
              break;
            case EnumTimeUnit.Year:
              this.m_Lines = this.GetVerticalLinesForMonth();
              break;
            default:
              this.m_Lines = new List<Line>();
              break;
          }
          // The event is raised only after m_Lines points at the new list, so handlers reading
          // VerticalLines see the rebuilt lines.
          this.OnVerticalLinesChanged();
          break;
      }
    }

    private IList<Line> GetVerticalLinesForDay()
    {
      IList<Line> lineList = new List<Line>();
      // This produces 25 lines, 0h through 24h inclusive; 0h, 6h, 12h, 18h and 24h are major and
      // the rest minor.
      for (int index = 0; index <= 24; ++index)
      {
        int num = index;
        Line line = new Line() { Label = string.Format("{0}h", num), LineType = num % 6.0 == 0.0 ? EnumLineType.Major : EnumLineType.Minor };
        lineList.Add(line);
      }
      return lineList;
    }

    private IList<Line> GetVerticalLinesForWeek()
    {
      IList<Line> lineList = new List<Line>();
      DateTime date1;
      DateTime date2 = this.EndDateTime;
      DateTime dateTime;
      // This computes an exclusive end date: an end with a time of day rounds up to the next
      // midnight, and an end at midnight is used as is, so that date gets no line.
      if (date2.TimeOfDay != TimeSpan.Zero)
      {
        date2 = this.EndDateTime;
        date2 = date2.Date;
        dateTime = date2.AddDays(1.0);
      }
      else
        dateTime = this.EndDateTime;
      date1 = dateTime;
      // IncludeLastDay pushes the exclusive end one more day, adding one more date line.
      if (this.m_IncludeLastDay)
      {
        date2 = date1.Date;
        date1 = date2.AddDays(1.0);
      }
      date2 = this.StartDateTime;
      for (DateTime date4 = date2.Date; date4.Date < date1; date4 = date4.AddDays(1.0))
      {
        Line line = new Line()
        {
          Label = string.Format("{0:d}", date4),
          LineType = EnumLineType.Major
        };
        lineList.Add(line);
        date2 = date4.Date;
        // Minor lines are added only when at least one more date follows. Example: start the 1st,
        // exclusive end the 3rd gives the 1st with 6h, 12h and 18h, then the 2nd alone, which is 5
        // lines.
        if (date2.AddDays(1.0) < date1.Date)
        {
          for (int index = 1; index < 4; ++index)
          {
            int num = index * 6;
            line = new Line()
            {
              Label = string.Format("{0}h", num),
              LineType = EnumLineType.Minor
            };
            lineList.Add(line);
          }
        }
      }
      return lineList;
    }

    private IList<Line> GetVerticalLinesForMonth()
    {
      IList<Line> lineList = new List<Line>();
      DateTime date1;
      DateTime date2 = this.EndDateTime;
      date2 = date2.Date;
      // Unlike Week, the exclusive end here is always the day after EndDateTime's date. So an end
      // of the 3rd at midnight still gives the 3rd a line here, while Week stops at the 2nd.
      DateTime dateTime = date2.AddDays(1.0);
      date1 = dateTime;
      if (this.m_IncludeLastDay)
      {
        date2 = date1.Date;
        date1 = date2.AddDays(1.0);
      }
      date2 = this.StartDateTime;
      for (DateTime date4 = date2.Date; date4.Date < date1; date4 = date4.AddDays(1.0))
      {
        EnumLineType enumLineType;
        string str;
        // Dates on the current culture's first day of the week get a major line with the short
        // date pattern; other dates get a minor line with only the two-digit day.
        if (date4.DayOfWeek == CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)
        {
          str = string.Format("{0:d}", date4);
          enumLineType = EnumLineType.Major;
        }
        else
        {
          str = string.Format("{0:dd}", date4);
          enumLineType = EnumLineType.Minor;
        }
        Line line = new Line()
        {
          Label = str,
          LineType = enumLineType
        };
        lineList.Add(line);
      }
      return lineList;
    }

    public DateTime StartDateTime
    {
      get
      {
        return this.m_StartDateTime;
      }
      set
      {
        // Each setter rebuilds at once, so setting several properties raises one rebuild per set.
        // A state in between where the end is before the start is skipped by the guard in
        // UpdateVerticalLines, and the old lines stay.
        this.m_StartDateTime = value;
        this.OnPropertyChanged(nameof (StartDateTime));
        this.UpdateVerticalLines();
      }
    }

    public bool IncludeLastDay
    {
      get
      {
        return this.m_IncludeLastDay;
      }
      set
      {
        this.m_IncludeLastDay = value;
        this.OnPropertyChanged(nameof (IncludeLastDay));
        this.UpdateVerticalLines();
      }
    }

    public DateTime EndDateTime
    {
      get
      {
        return this.m_EndDateTime;
      }
      set
      {
        this.m_EndDateTime = value;
        this.OnPropertyChanged(nameof (EndDateTime));
        this.UpdateVerticalLines();
      }
    }

    public EnumTimeUnit TimeUnit
    {
      get
      {
        return this.m_TimeUnit;
      }
      set
      {
        this.m_TimeUnit = value;
        this.OnPropertyChanged(nameof (TimeUnit));
        this.UpdateVerticalLines();
      }
    }

    public override IList<Line> VerticalLines
    {
      get
      {
        return this.m_Lines;
      }
    }
  }
}
