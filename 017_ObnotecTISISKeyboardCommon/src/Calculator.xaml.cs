/*
 * Backs a WPF calculator control that evaluates the text in inputTextBox with a Jace
 * CalculationEngine, extended by toMillimeter, toInch and frac. Button handlers change the text in
 * one of two ways: they raise text input at the caret, or they replace Input outright. Every Input
 * assignment recomputes Result, falling back to 0 when the expression does not evaluate. The
 * equals button moves the expression into a short History and puts the rounded result back as the
 * new input. mIsLastOperationDone records that state, so a following decimal point starts a new
 * number.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Jace;
using JetBrains.Annotations;
using Obnotec.TISIS.Keyboard.Common.Converters;

#pragma warning disable 4014

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    ///     Interaction logic for Calculator.xaml
    /// </summary>
    public partial class Calculator : INotifyPropertyChanged
    {
        [NotNull] private readonly MathExpressionToStringConverter mExpressionToStringConverter;

        [NotNull] private readonly CalculationEngine mCalculationEngine;
        private double mResult;
        [NotNull] private string mInput;
        /// <summary>
        /// Used only in CalculateResult as the number of History entries kept; the constructor sets
        /// it to 4.
        /// </summary>
        private readonly int mInitialCaretPositionForInput;
        [NotNull] private ObservableCollection<string> mHistory;
        private bool mShowHistory;
        /// <summary>
        /// Set true after equals or a history pick and false after other button input; only the
        /// operand and operator handler reads it.
        /// </summary>
        private bool mIsLastOperationDone;

        public Calculator()
        {
            InitializeComponent();
            // The control binds to its own properties, which is why they raise PropertyChanged.
            DataContext = this;

            mCalculationEngine = new CalculationEngine();

            // Custom functions usable in expressions: toMillimeter(2) gives 50.8, toInch(25.4)
            // gives 1, and frac(3.75) gives 0.75.
            mCalculationEngine.AddFunction("toMillimeter", _D => _D * 25.4);
            mCalculationEngine.AddFunction("toInch", _Result => _Result * (1 / 25.4));
            mCalculationEngine.AddFunction("frac", _D => _D % 1);

            mHistory = new ObservableCollection<string>();
            mInput = "";

            mInitialCaretPositionForInput = 4;
            mExpressionToStringConverter = new MathExpressionToStringConverter();
            mIsLastOperationDone = false;

            Loaded += OnLoaded;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler InsertClicked;

        private void OnLoaded([NotNull] object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            bool _Focus = inputTextBox.Focus();
        }

        protected void OnPropertyChanged([CallerMemberName] [CanBeNull] string _PropertyName = null)
        {
            // Copied to a local so that an unsubscribe between the null check and the call cannot
            // leave it null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
                return;

            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void CalculateResult()
        {
            try
            {
                // Evaluated first so that an invalid expression throws before History or Input
                // change, leaving both as they were.
                UpdateResult();

                History.Insert(0, Input);
                // Assigning Input evaluates the result string again, so Result keeps the same
                // value.
                Input = Result.ToString();
                inputTextBox.CaretIndex = Input.Length;

                int _Count = 0;
                // Since each call adds one entry, a five-entry History loses index 4 and keeps the
                // newest four, with the newest first.
                while (_Count < History.Count - mInitialCaretPositionForInput)
                {
                    History.RemoveAt(mInitialCaretPositionForInput + _Count);
                    _Count += 1;
                }
            }
            catch (Exception)
            {
                //do nothing, leave as is, it just means the input is not valid.
            }
        }

        private void UpdateResult()
        {
            const string _It = "%";
            const string _Replacement = " % 1";
            // Each percent sign becomes a remainder by one, so 7.25% is evaluated as 7.25 % 1,
            // giving 0.25. The result is rounded to four places, so 1/3 yields 0.3333. Calculate
            // throws on input it cannot parse, and callers catch that.
            var _ParsedExpression = mInput.Replace(_It, _Replacement);
            Result = Math.Round(mCalculationEngine.Calculate(_ParsedExpression), 4);
        }

        private void OperandOrOperatorButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            if (!(_Sender is Button))
            {
                return;
            }

            string _OperandOrOperator = ((Button) _Sender).Content as string;
            if (string.IsNullOrEmpty(_OperandOrOperator))
            {
                return;
            }

            // After a finished calculation, a decimal point replaces the shown result to start a
            // new number. Any other key is added at the caret, so an operator continues from the
            // result.
            if (mIsLastOperationDone)
            {
                if (_OperandOrOperator == ".")
                {
                    ReplaceInput(_OperandOrOperator);
                }
                else
                {
                    InsertOperandOrOperator(_OperandOrOperator);
                }
            }
            else
            {
                InsertOperandOrOperator(_OperandOrOperator);
            }

            mIsLastOperationDone = false;
        }

        private void InsertOperandOrOperator([NotNull] string _OperandOrOperator)
        {
            bool _Focus = inputTextBox.Focus();

            // Raises the text as WPF text input aimed at inputTextBox, so it goes in at the caret
            // and replaces any selection, like typed characters.
            bool _Started = TextCompositionManager.StartComposition(
                new TextComposition(InputManager.Current, inputTextBox, _OperandOrOperator));
        }

        private void ReplaceInput(string _OperandOrOperator)
        {
            bool _Focus = inputTextBox.Focus();

            // Goes through the Input setter, so Result is recomputed; the caret is then put after
            // the new text.
            Input = _OperandOrOperator;

            inputTextBox.CaretIndex = Input.Length;
        }

        private void EqualsButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            CalculateResult();
            mIsLastOperationDone = true;
        }

        private void DeleteButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            bool _Focus = inputTextBox.Focus();

            // Deletes the selection, or the character after the caret, as the Delete key does.
            EditingCommands.Delete.Execute(null, inputTextBox);
        }

        private void ToInchButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            if (string.IsNullOrEmpty(Input))
            {
                return;
            }

            // Wraps the whole expression so the division applies to all of it: 254 becomes (254) /
            // 25.4, which gives 10.
            ReplaceInput(string.Concat(@"(", Input, @") / 25.4"));
        }

        private void ToMillimeterButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            if (string.IsNullOrEmpty(Input))
            {
                return;
            }

            ReplaceInput(string.Concat(@"(", Input, @") * 25.4"));
        }

        private void ClearButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            ReplaceInput("");
            // Set explicitly so the display reads 0 whatever evaluating the empty input produced.
            Result = 0;
            mIsLastOperationDone = false;
        }

        private void FunctionButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            if (!(_Sender is Button))
            {
                return;
            }

            string _Function = ((Button) _Sender).Content as string;
            if (string.IsNullOrEmpty(_Function))
            {
                return;
            }

            // Existing text other than a lone 0 is joined by multiplication. With 3 entered and
            // the caret at the end, a button labelled frac gives 3*frac(.
            if (!string.IsNullOrEmpty(Input))
            {
                if (Input != @"0")
                {
                    InsertOperandOrOperator(@"*");
                }
            }

            InsertOperandOrOperator(String.Format(_Function + @"("));

            mIsLastOperationDone = false;
        }

        private void HistoryTextBlock_OnMouseUp([NotNull] object _Sender, [NotNull] MouseButtonEventArgs _E)
        {
            if (!(_Sender is TextBlock))
            {
                return;
            }

            // The clicked entry's DataContext, one History string, goes through the converter and
            // replaces Input; the flag then treats it like a finished result.
            ReplaceInput(mExpressionToStringConverter.Convert(((TextBlock) _Sender).DataContext,
                typeof(string),
                null,
                null) as string);
            mIsLastOperationDone = true;
        }

        private void InsertButton_OnClick([NotNull] object _Sender, [NotNull] RoutedEventArgs _E)
        {
            // Does nothing when there are no subscribers.
            if (InsertClicked == null)
                return;

            InsertClicked(this, EventArgs.Empty);
        }

        public string Input
        {
            get { return mInput; }
            set
            {
                mInput = value;
                OnPropertyChanged();

                // Every assignment recalculates, so Result follows the text while it is typed;
                // input that does not evaluate shows 0 instead of throwing.
                try
                {
                    UpdateResult();
                }
                catch (Exception)
                {
                    Result = 0;
                }
            }
        }

        public double Result
        {
            get { return mResult; }
            set
            {
                mResult = value;
                OnPropertyChanged();
            }
        }

        public bool ShowHistory
        {
            get { return mShowHistory; }
            set
            {
                mShowHistory = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<string> History
        {
            get { return mHistory; }
            set
            {
                mHistory = value;
                OnPropertyChanged();
            }
        }

        private void MoveCaretLeft_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Caret moves stay within 0 to Input.Length, so the index never leaves the text.
            if (inputTextBox.CaretIndex > 0)
            {
                int _CaretIndex = inputTextBox.CaretIndex;
                inputTextBox.CaretIndex = _CaretIndex - 1;
            }
        }

        private void MoveCaretRight_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (inputTextBox.CaretIndex < Input.Length)
            {
                int _CaretIndex = inputTextBox.CaretIndex;
                inputTextBox.CaretIndex = _CaretIndex + 1;
            }
        }
    }
}
