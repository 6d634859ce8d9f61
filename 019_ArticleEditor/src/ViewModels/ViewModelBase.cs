/*
 * Implements INotifyDataErrorInfo on top of DataAnnotations attributes, keeping the current
 * messages in m_Errors keyed by property name. ValidateProperty rechecks one property and Validate
 * rechecks the whole object. Both first drop the stale entries and raise ErrorsChanged for them,
 * then refill m_Errors through HandleValidationResults, which raises ErrorsChanged once for each
 * failing property. Every ErrorsChanged is followed by a HasErrors notification. Clone returns
 * null and Dispose does nothing unless a subclass overrides them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.CommandManager;

namespace ArticleEditor.ViewModels
{
    public abstract class ViewModelBase : TrackableBase, INotifyDataErrorInfo, ICloneable, IDisposable
    {
        /// <summary>
        /// HandleValidationResults fills this with Add, which throws on a key that is already
        /// present. Each validation path must therefore remove a key before refilling it.
        /// </summary>
        protected IDictionary<string, IList<string>> m_Errors;

        /// <summary>
        /// Stops ValidateProperty and Validate from running at the same time. GetErrors and
        /// HasErrors read m_Errors without taking this lock.
        /// </summary>
        private readonly object m_Lock;

        protected ViewModelBase()
        {
            m_Errors = new Dictionary<string, IList<string>>();
            m_Lock = new object();
        }

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Returns true when no attribute on the named property rejects _Value. When the call comes
        /// from inside a property, CallerMemberName supplies the name. The old entry is removed and
        /// announced before any new result is stored, so a bound control clears its error even when
        /// the new value passes. Example: validating null against a property marked Required gives
        /// one result, so the method returns false.
        /// </summary>
        public bool ValidateProperty(object _Value, [CallerMemberName] string _PropertyName = null)
        {
            lock (m_Lock)
            {
                var context = new ValidationContext(this, null, null);
                context.MemberName = _PropertyName;
                IList<ValidationResult> results = new List<ValidationResult>();
                Validator.TryValidateProperty(_Value, context, results);

                if (m_Errors.ContainsKey(_PropertyName))
                {
                    m_Errors.Remove(_PropertyName);
                }

                // This event is raised even when the property had no earlier errors.
                OnErrorsChanged(_PropertyName);
                HandleValidationResults(results);
                return results.Count <= 0;
            }
        }

        public void RefreshHasErrors()
        {
            PerformPropertyChangeWithoutCommand(nameof(HasErrors));
        }

        /// <summary>
        /// Passing true as the last argument makes TryValidateObject check every attribute, not
        /// only Required. The keys are copied before Clear so that every property that had errors
        /// still receives an ErrorsChanged event after its entry is gone.
        /// </summary>
        public bool Validate()
        {
            lock (m_Lock)
            {
                var context = new ValidationContext(this, null, null);
                IList<ValidationResult> results = new List<ValidationResult>();
                Validator.TryValidateObject(this, context, results, true);

                List<string> propertyNames = m_Errors.Keys.ToList();
                m_Errors.Clear();
                propertyNames.ForEach(propertyName => OnErrorsChanged(propertyName));

                HandleValidationResults(results);
                return results.Count <= 0;
            }
        }

        public virtual object Clone()
        {
            return null;
        }

        protected virtual void OnErrorsChanged([CallerMemberName] string _PropertyName = null)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(_PropertyName));
            PerformPropertyChangeWithoutCommand(nameof(HasErrors));
        }

        /// <summary>
        /// Spreads each result over the member names it lists and groups by name. A result that
        /// names two properties is stored under both, and a result that names none is dropped.
        /// Example: results A naming X and B naming X and Y give X with [A, B] and Y with [B].
        /// </summary>
        private void HandleValidationResults(IList<ValidationResult> _Results)
        {
            var resultsByProperty = from res in _Results
                                    from mname in res.MemberNames
                                    group res by mname into g
                                    select g;

            foreach (IGrouping<string, ValidationResult> propertyResults in resultsByProperty)
            {
                List<string> messages = propertyResults.Select(r => r.ErrorMessage).ToList();
                m_Errors.Add(propertyResults.Key, messages);
                OnErrorsChanged(propertyResults.Key);
            }
        }

        /// <summary>
        /// For a named property, returns its message list, or null when it has none. For a null or
        /// empty name, returns every message across all properties as one flat sequence.
        /// </summary>
        public IEnumerable GetErrors(string _PropertyName)
        {
            if (!string.IsNullOrEmpty(_PropertyName))
            {
                IList<string> errors;
                if (!m_Errors.TryGetValue(_PropertyName, out errors))
                {
                    return null;
                }
                return errors;
            }

            return m_Errors.SelectMany(e => e.Value.ToList());
        }

        /// <summary>
        /// A property counts only when its list is non-null and non-empty.
        /// </summary>
        public virtual bool HasErrors
        {
            get
            {
                return m_Errors.Any(e => e.Value != null && e.Value.Count > 0);
            }
        }
    }
}
