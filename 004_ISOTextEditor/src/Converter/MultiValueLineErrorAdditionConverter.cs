/*
 * Turns one or more error lists from a multi-binding into a size of 50 plus 10 for each distinct
 * line number that carries an error. Lists of ISOAnalyzerException are keyed by their line's
 * BeginLineNumber and ObservableCollection<ErrorBase> by LineNumber. Both share one set of seen
 * numbers, so a line reported in both counts once. Any other value is ignored, and no errors gives
 * 50.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using ISOTextEditor.Errors;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;


namespace ISOTextEditor.Converter
{
    public class MultiValueLineErrorAdditionConverter : IMultiValueConverter
    {
        public object Convert(object[] _Values, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            double iTotal = 50.0;
            List<double> arcBlockBeginLineNumbers = new List<double>();
            foreach (object value in _Values)
            {
                if (value is List<ISOAnalyzerException>)
                {
                    foreach (ISOAnalyzerException analyzerException in (value as List<ISOAnalyzerException>))
                    {
                        if (arcBlockBeginLineNumbers.Contains(analyzerException.Line.BeginLineNumber))
                            continue;

                        arcBlockBeginLineNumbers.Add(analyzerException.Line.BeginLineNumber);
                        iTotal += 10.0;
                    }
                }
                else if (value is ObservableCollection<ErrorBase>)
                {
                    foreach (var analyzerException in (value as ObservableCollection<ErrorBase>))
                    {
                        if (arcBlockBeginLineNumbers.Contains(analyzerException.LineNumber))
                            continue;

                        arcBlockBeginLineNumbers.Add(analyzerException.LineNumber);
                        iTotal += 10.0;
                    }
                }
            }
            return iTotal;
        }

        public object[] ConvertBack(object _Value, Type[] _TargetTypes, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
