/*
 * Builds ruler lines for an integer range. A major line is placed every MajorTickInterval from
 * StartValue up to EndValue, and MinorTicksCount evenly spaced minor lines follow each major line
 * that still has a full interval before EndValue. Each label is the value between LabelPrefix and
 * LabelSuffix. Setting any property raises PropertyChanged and rebuilds; a successful rebuild
 * swaps in a new list and raises VerticalLinesChanged.
 */
using System.Collections.Generic;

namespace TISIS.i40.Controls.Grid.Model
{
  public class IntGridSettings : GridSettingsBase
  {
    private int m_EndValue;
    private string m_LabelPrefix;
    private string m_LabelSuffix;
    private IList<Line> m_Lines;
    private int m_MajorTickInterval;
    private int m_MinorTicksCount;
    private int m_StartValue;

    public IntGridSettings(
      int _StartValue,
      int _EndValue,
      int _MajorTickInterval = 5,
      int _MinorTicksCount = 0,
      string _LabelPrefix = "",
      string _LabelSuffix = "")
    {
      this.m_Lines = new List<Line>();
      this.m_StartValue = _StartValue;
      this.m_EndValue = _EndValue;
      this.m_MajorTickInterval = _MajorTickInterval;
      this.m_MinorTicksCount = _MinorTicksCount;
      this.m_LabelPrefix = _LabelPrefix;
      this.m_LabelSuffix = _LabelSuffix;
      // Building here fills VerticalLines before any consumer reads it.
      this.UpdateVerticalLines();
    }

    public void UpdateVerticalLines()
    {
      // Start above End, or an interval below one, keeps the previous lines and raises no event.
      if (this.StartValue > this.EndValue || this.MajorTickInterval <= 0)
        return;
      IList<Line> lineList = new List<Line>();
      int valueRange = this.EndValue - this.StartValue;
      int majorOffset = 0;
      // Majors step by the interval and stop once past the range, so EndValue gets a line only
      // when the range is a multiple of the interval. Example: 0 to 12 with interval 5 gives
      // majors 0, 5 and 10, and 12 has no line.
      while (majorOffset <= valueRange)
      {
        Line line = new Line()
        {
          LineType = EnumLineType.Major,
          Label = string.Format("{0}{1}{2}", LabelPrefix, this.StartValue + majorOffset, LabelSuffix)
        };
        lineList.Add(line);
        // Minor lines are added only if a full interval remains, so none follow the last major
        // line.
        if (valueRange - majorOffset >= this.MajorTickInterval)
        {
          for (int index = 0; index < this.MinorTicksCount; ++index)
          {
            line = new Line()
            {
              LineType = EnumLineType.Minor,
              Label = string.Format("{0}{1}{2}", LabelPrefix, this.StartValue + majorOffset + (index + 1) * this.MajorTickInterval / (this.MinorTicksCount + 1), LabelSuffix)
            };
            lineList.Add(line);
          }
        }
        majorOffset += this.MajorTickInterval;
      }
      // Clearing empties the old list for any holder until the event below lets them read the new
      // one.
      this.m_Lines.Clear();
      this.m_Lines = lineList;
      this.OnVerticalLinesChanged();
    }

    public int StartValue
    {
      get
      {
        return this.m_StartValue;
      }
      set
      {
        this.m_StartValue = value;
        this.OnPropertyChanged(nameof (StartValue));
        this.UpdateVerticalLines();
      }
    }

    public int EndValue
    {
      get
      {
        return this.m_EndValue;
      }
      set
      {
        this.m_EndValue = value;
        this.OnPropertyChanged(nameof (EndValue));
        this.UpdateVerticalLines();
      }
    }

    public int MinorTicksCount
    {
      get
      {
        return this.m_MinorTicksCount;
      }
      set
      {
        this.m_MinorTicksCount = value;
        this.OnPropertyChanged(nameof (MinorTicksCount));
        this.UpdateVerticalLines();
      }
    }

    public int MajorTickInterval
    {
      get
      {
        return this.m_MajorTickInterval;
      }
      set
      {
        this.m_MajorTickInterval = value;
        this.OnPropertyChanged(nameof (MajorTickInterval));
        this.UpdateVerticalLines();
      }
    }

    public string LabelPrefix
    {
      get
      {
        return this.m_LabelPrefix;
      }
      set
      {
        this.m_LabelPrefix = value;
        this.OnPropertyChanged(nameof (LabelPrefix));
        this.UpdateVerticalLines();
      }
    }

    public string LabelSuffix
    {
      get
      {
        return this.m_LabelSuffix;
      }
      set
      {
        this.m_LabelSuffix = value;
        this.OnPropertyChanged(nameof (LabelSuffix));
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
