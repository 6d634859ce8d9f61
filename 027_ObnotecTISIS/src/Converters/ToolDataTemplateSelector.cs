/*
 * Picks the data template for a tool row from an application-wide setting rather than from the
 * tool itself. It returns the single-usage template when HelperCommon.AllowSingleUsage() returns
 * true and the normal active template otherwise.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Converters
{
    public class ToolDataTemplateSelector : DataTemplateSelector
    {
        #region Private Fields

        private DataTemplate _activeToolTemplate;
        private DataTemplate _inactiveToolTemplate;
        private DataTemplate _activeSingleToolTemplate;

        #endregion Private Fields

        #region Public Properties

        public DataTemplate ActiveToolTemplate
        {
            get { return _activeToolTemplate; }
            set { _activeToolTemplate = value; }
        }

        public DataTemplate InactiveToolTemplate
        {
            get { return _inactiveToolTemplate; }
            set { _inactiveToolTemplate = value; }
        }

        public DataTemplate ActiveSingleToolTemplate
        {
            get { return _activeSingleToolTemplate; }
            set { _activeSingleToolTemplate = value; }
        }

        #endregion Public Properties

        #region Public Methods

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is DNCLib.Part.Data.Tool toolPart)
            {
                // The result of this call is read on every selection and is not cached by this
                // class.
                if (HelperCommon.AllowSingleUsage())
                    return ActiveSingleToolTemplate;
                else
                    return ActiveToolTemplate;
            }
            // Items that are not DNCLib Tool objects get null.
            return null;
        }

        #endregion Public Methods
    }
}
