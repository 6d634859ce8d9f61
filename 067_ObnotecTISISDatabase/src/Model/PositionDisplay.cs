/*
 * Holds the state shown for one position: its number, description, state, article number, two
 * flags, drawing rectangle, display index and assigned ToolArticle. Every setter stores its value
 * and then raises PropertyChanged with the property's name, so bound listeners refresh after each
 * assignment, even when the value is unchanged. Setting ToolArticle also hands the old value, the
 * new value and this object to ToolArticlePositions.Move before the new value is stored.
 */
using Obnotec.DNCLib.Part.Data;
using System;
using System.Web;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing;

namespace Obnotec.TISIS.Database.Model
{
    public partial class PositionDisplay : INotifyPropertyChanged
    {
        #region Data Fields

        int _Position;
        string _Description;
        EnumPositionState _PositionState;
        string _ArticleNumber;
        bool _PossiblePosition;
        Rectangle _DrawingRectangle;
        int _DisplayPosition;
        bool _UsablePosition;
        ToolArticle _ToolArticle;
        #endregion

        #region Constructors

        /// <summary>
        /// Starts as position 0 in state PocketFree, with no tool article and both flags false.
        /// _ArticleNumber is left null and _DisplayPosition stays 0, and the rectangle is empty, at
        /// the origin with zero size.
        /// </summary>
        public PositionDisplay()
        {
            _Position = 0;
            _Description = "";
            _PositionState = EnumPositionState.PocketFree;
            _PossiblePosition = false;
            _DrawingRectangle = new Rectangle();
            _UsablePosition = false;
            _ToolArticle = null;
        }

        #endregion

        #region Properties

        public int Position
        {
            get => _Position;
            set
            {
                _Position = value;
                OnPropertyChanged(@"Position");
            }
        }

        public string Description
        {
            get => _Description;
            set
            {
                _Description = value;
                OnPropertyChanged(@"Description");
            }
        }

        public EnumPositionState PositionState
        {
            get => _PositionState;
            set
            {
                _PositionState = value;
                OnPropertyChanged(@"PositionState");
            }
        }

        public string ArticleNumber
        {
            get => _ArticleNumber;
            set
            {
                _ArticleNumber = value;
                OnPropertyChanged(@"ArticleNumber");
            }
        }

        public bool PossiblePosition
        {
            get => _PossiblePosition;
            set
            {
                _PossiblePosition = value;
                OnPropertyChanged(@"PossiblePosition");
            }
        }

        public bool UsablePosition
        {
            get => _UsablePosition;
            set
            {
                _UsablePosition = value;
                OnPropertyChanged(@"UsablePosition");
            }
        }

        public Rectangle DrawingRectangle
        {
            get => _DrawingRectangle;
            set
            {
                _DrawingRectangle = value;
                OnPropertyChanged(@"DrawingRectangle");
            }
        }

        public int DisplayPosition
        {
            get => _DisplayPosition;
            set
            {
                _DisplayPosition = value;
                OnPropertyChanged(@"DisplayPosition");
            }
        }

        public ToolArticle ToolArticle
        {
            get => _ToolArticle;
            set
            {
                // This call must come before the field is overwritten, because it reads the
                // previous article from _ToolArticle; assigning null passes null as the new value.
                ToolArticlePositions.Move(_ToolArticle, value, this);
                _ToolArticle = value;
                OnPropertyChanged(@"ToolArticle");
            }
        }

        #endregion
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Fires when a property in the Simple Object changes
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate into a local before the null check means that a subscriber
            // detaching on another thread, between the check and the call, cannot cause a null
            // invocation.
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                // Sends this object as the sender, with the name the setter gave. Every setter
                // passes its own property name explicitly, so the CallerMemberName default only
                // applies when a caller leaves the argument out.
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
