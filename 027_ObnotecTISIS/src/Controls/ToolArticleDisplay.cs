/*
 * Wraps a ToolArticle together with two flags, one for enabling and one for visibility, as a
 * bindable object. Each property setter stores its value and then raises PropertyChanged with that
 * property's name, so WPF bindings refresh. The event fires even when the new value equals the old
 * one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls
{
    public class ToolArticleDisplay : INotifyPropertyChanged
    {
        #region FIELDS

        private ToolArticle _ToolArticle;
        private bool _EnableToolArticle;
        private bool _VisibleToolArticle;

        #endregion

        #region CONSTRUCTORS

        public ToolArticleDisplay()
        {
        }

        #endregion

        #region PROPERTIES

        public ToolArticle ToolArticle
        {
            get => this._ToolArticle;
            set { this._ToolArticle = value; OnPropertyChanged("ToolArticle"); }
        }

        public bool EnableToolArticle
        {
            get => this._EnableToolArticle;
            set { this._EnableToolArticle = value; OnPropertyChanged("EnableToolArticle"); }
        }

        public bool VisibleToolArticle
        {
            get => this._VisibleToolArticle;
            set { this._VisibleToolArticle = value; OnPropertyChanged("VisibleToolArticle"); }
        }

        #endregion

        #region EVENTS

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region METHODS

        /// <summary>
        /// The setters pass their names explicitly; if a caller omits the argument,
        /// CallerMemberName supplies the calling member's name instead.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied into a local before the null check, so a subscriber removed on
            // another thread between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
