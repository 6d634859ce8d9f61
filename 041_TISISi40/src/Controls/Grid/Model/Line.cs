/*
 * A single ruler entry: its label text and whether it is drawn as a major or minor tick, with each
 * setter raising PropertyChanged.
 */
namespace TISIS.i40.Controls.Grid.Model
{
  public class Line : ModelBase
  {
    private string m_Label;
    private EnumLineType m_LineType;

    public string Label
    {
      get
      {
        return this.m_Label;
      }
      set
      {
        this.m_Label = value;
        this.OnPropertyChanged(nameof (Label));
      }
    }

    public EnumLineType LineType
    {
      get
      {
        return this.m_LineType;
      }
      set
      {
        this.m_LineType = value;
        this.OnPropertyChanged(nameof (LineType));
      }
    }
  }
}
