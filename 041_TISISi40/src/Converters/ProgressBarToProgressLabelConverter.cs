using System;
using System.Windows.Data;
using System.Web;
using System.Globalization;


namespace TISIS.i40.Converters
{
  /// <summary>
  /// Builds a label such as "50 % (5 / 10)" from the bar's value, minimum and maximum, in that
  /// order.
  /// </summary>
  public class ProgressBarToProgressLabelConverter : IMultiValueConverter
  {
    #region IMultiValueConverter Members

    public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
    {
      if (_Values.Length < 3 || !(_Values[0] is double) || !(_Values[1] is double) || !(_Values[2] is double))
        return "";

      double perCent;
      double value = (double)_Values[0];
      double minimum = (double)_Values[1];
      double maximum = (double)_Values[2];

      // The value is offset by the minimum, so the percentage is the share of the range covered.
      perCent = (value - minimum) / (maximum - minimum);
      string perCentStr = String.Format("{0:P0}", perCent);
      // NaN appears when the range is zero and the value is at the minimum; it is shown as an
      // infinity sign.
      if (double.IsNaN(perCent))
        perCentStr = HttpUtility.HtmlDecode("&#x221E;");

      return string.Format("{0} ({1} / {2})", perCentStr, value, maximum);
    }

    public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
    {
      return null;
    }

    #endregion
  }
}
