/*
 * A WPF user control that shows one tool and lets the user delete it, add geometry to it, move its
 * tool article up or down in the selected catalog, and scroll the tools view to that article. The
 * host supplies Document, MainViewModel, SelectedToolCatalog, Tool and the two measure flags as
 * dependency properties. The click handlers do not read the Tool property; they take the tool from
 * the clicked element's DataContext, so they act on whichever item the template is bound to.
 * IsToolAngle is kept in a plain field and announced through INotifyPropertyChanged rather than as
 * a dependency property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Views.Tools;
using MainViewModel = Obnotec.TISIS.MainViewModel;

namespace Obnotec.TISIS.Controls.Tools
{
    public partial class ActiveSingleToolTemplate : UserControl, INotifyPropertyChanged
    {
        public ActiveSingleToolTemplate()
        {
            this.InitializeComponent();
        }

        private void ButtonDeleteTool_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The tool is whatever the button's DataContext holds, so removal acts on the item
            // this template instance is bound to.
            Tool _Tool = (_Sender as FrameworkElement).DataContext as Tool;
            this.Document.RemoveTool(_Tool);
        }

        private void BtAddGeometry_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Tool _Tool = (_Sender as Button)?.DataContext as Tool;
            this.Document.AppendGeometry(_Tool);
        }

        private void InvertToolUp_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The pattern match skips the move when the DataContext is not a Tool. The move
            // applies to the tool's article, not to the tool itself.
            if ((_Sender as FrameworkElement).DataContext is Tool _Tool)
            {
                this.InvertPlaceUp(_Tool.ToolArticle);
            }
        }

        private void InvertToolDown_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if ((_Sender as FrameworkElement).DataContext is Tool _Tool)
            {
                this.InvertPlaceDown(_Tool.ToolArticle);
            }
        }

        private void InvertPlaceUp(ToolArticle _ToolArticle)
        {
            // IndexOf returns -1 for an article outside the selected catalog, and -1 fails the > 0
            // test. Index 0 is already first, so it fails too.
            int _CurrentIndex = this.SelectedToolCatalog.ToolArticles.IndexOf(_ToolArticle);
            if (_CurrentIndex > 0)
            {
                // The remove and the insert are wrapped between BeginUpdate and EndUpdate on the
                // tool service, and both calls stay paired around the two list edits.
                this.Document.TISIS.ToolService.BeginUpdate();
                this.SelectedToolCatalog.ToolArticles.Remove(_ToolArticle);
                // The target slot lies before the removed item, so removing it does not shift that
                // slot. For example, with [A,B,C], moving C (index 2) gives [A,B], then inserting
                // at 1 gives [A,C,B].
                this.SelectedToolCatalog.ToolArticles.Insert(_CurrentIndex - 1, _ToolArticle);
                this.Document.TISIS.ToolService.EndUpdate();
            }
        }

        private void InvertPlaceDown(ToolArticle _ToolArticle)
        {
            int _CurrentIndex = this.SelectedToolCatalog.ToolArticles.IndexOf(_ToolArticle);
            // An index of -1 means the article is not in the selected catalog, and the last index
            // means it is already last. In both cases nothing is moved.
            if (_CurrentIndex >= 0 && _CurrentIndex < this.SelectedToolCatalog.ToolArticles.Count - 1)
            {
                this.Document.TISIS.ToolService.BeginUpdate();
                this.SelectedToolCatalog.ToolArticles.Remove(_ToolArticle);
                // After Remove, later items shift down one place, so index + 1 lands just past the
                // former neighbour. For example, with [A,B,C], moving A (index 0) gives [B,C],
                // then inserting at 1 gives [B,A,C].
                this.SelectedToolCatalog.ToolArticles.Insert(_CurrentIndex + 1, _ToolArticle);
                this.Document.TISIS.ToolService.EndUpdate();
            }
        }

        public bool IsToolAngle
        {
            get
            {
                // The getter reports false until both Document and MainViewModel are set, even if
                // true was stored. The setter raises PropertyChanged on every assignment,
                // including when the value is unchanged.
                if (this.Document != null && this.MainViewModel != null)
                {
                    return this.isToolAngle_;
                }
                return false;
            }
            set
            {
                this.isToolAngle_ = value;
                this.OnPropertyChanged(nameof(this.IsToolAngle));
            }
        }
        /// <summary>
        /// These properties are registered with plain metadata, so setting them triggers no
        /// callback.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(ActiveSingleToolTemplate), new PropertyMetadata());
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(nameof(Document), typeof(ProgramDocumentBase), typeof(ActiveSingleToolTemplate), new PropertyMetadata());

        /// <summary>
        /// Depends on the tool catalog being enabled/changed.
        /// </summary>
        public static readonly DependencyProperty SelectedToolCatalogProperty = DependencyProperty.Register
        (
            nameof(SelectedToolCatalog),
            typeof(ToolCatalog),
            typeof(ActiveSingleToolTemplate),
            new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDocumentPropertyChanged))
        );

        public static readonly DependencyProperty ToolProperty = DependencyProperty.Register(nameof(Tool), typeof(Tool), typeof(ActiveSingleToolTemplate), new PropertyMetadata());
        public ProgramDocumentBase Document
        {
            get { return (ProgramDocumentBase)this.GetValue(ActiveSingleToolTemplate.DocumentProperty); }
            set { this.SetValue(ActiveSingleToolTemplate.DocumentProperty, value); }
        }

        public ToolCatalog SelectedToolCatalog
        {
            get { return (ToolCatalog)this.GetValue(ActiveSingleToolTemplate.SelectedToolCatalogProperty); }
            set { this.SetValue(ActiveSingleToolTemplate.SelectedToolCatalogProperty, value); }
        }


        public Tool Tool
        {
            get { return (Tool)this.GetValue(ActiveSingleToolTemplate.ToolProperty); }
            set { this.SetValue(ActiveSingleToolTemplate.ToolProperty, value); }
        }

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)this.GetValue(ActiveSingleToolTemplate.MainViewModelProperty); }
            set { this.SetValue(ActiveSingleToolTemplate.MainViewModelProperty, value); }
        }

        /// <summary>
        /// The default expression evaluates to false. AffectsRender makes WPF re-render the control
        /// whenever the flag changes.
        /// </summary>
        public static readonly DependencyProperty MeasureToolAllowedProperty = DependencyProperty.Register(nameof(MeasureToolAllowed), typeof(bool), typeof(ActiveSingleToolTemplate), new FrameworkPropertyMetadata(false != default(bool), FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MeasureToolAllowed
        {
            get
            {
                return (bool)this.GetValue(ActiveSingleToolTemplate.MeasureToolAllowedProperty);
            }
            set
            {
                this.SetValue(ActiveSingleToolTemplate.MeasureToolAllowedProperty, value);
            }
        }

        public static readonly DependencyProperty MeasureToolAvailableProperty = DependencyProperty.Register(nameof(MeasureToolAvailable), typeof(bool), typeof(ActiveSingleToolTemplate), new FrameworkPropertyMetadata(false != default(bool), FrameworkPropertyMetadataOptions.AffectsRender));
        public bool MeasureToolAvailable
        {
            get
            {
                return (bool)this.GetValue(ActiveSingleToolTemplate.MeasureToolAvailableProperty);
            }
            set
            {
                this.SetValue(ActiveSingleToolTemplate.MeasureToolAvailableProperty, value);
            }
        }

        private void ButtonEditToolNumber_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if ((_Sender as FrameworkElement).DataContext is Tool _Tool)
            {
                // Edit mode is set first. Every later lookup only scrolls the view and returns
                // quietly when its target is missing.
                this.Document.ToolEditor.SetEditMode(_Tool);
                var _DocumentView = this.MainViewModel.Views
                    .FirstOrDefault((_IView) => _IView is Obnotec.TISIS.Views.DocumentView.DocumentView);
                if (_DocumentView != null)
                {

                    var _ToolsView = _DocumentView.Childrens
                        .FirstOrDefault((_IPrimaryView) => _IPrimaryView is ToolsMainView);
                    if (_ToolsView != null)
                    {
                        // The article is found by searching each article's Tools for this tool,
                        // not through Tool.ToolArticle as the move handlers do.
                        var _ToolArticle = this.SelectedToolCatalog.ToolArticles
                            .FirstOrDefault(_Article => _Article.Tools.Contains(_Tool));
                        if (_ToolArticle != null)
                        {
                            // This index is reused on the first ItemsControl found under
                            // mainTabControl, so the scroll lands on the right article only when
                            // that control lists its items in ToolArticles order.
                            int _ToolArticleNumber = this.SelectedToolCatalog.ToolArticles.IndexOf(_ToolArticle);
                            var _ToolsMainView = _ToolsView as ToolsMainView;
                            var _ItemsControl = ToolsMainView.FindDescendant<ItemsControl>(_ToolsMainView?.mainTabControl)
                                .FirstOrDefault();
                            // ContainerFromIndex returns null for an item whose container has not
                            // been generated, and in that case the method stops without scrolling.
                            var _UiElement = _ItemsControl?.ItemContainerGenerator.ContainerFromIndex(_ToolArticleNumber) as ContentPresenter;
                            if (_UiElement == null)
                                return;

                            _UiElement.BringIntoView();
                        }
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // CallerMemberName fills in the caller's member name when no argument is passed.
            // IsToolAngle passes its name explicitly.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Backing field for IsToolAngle; the getter reads it only while Document and MainViewModel
        /// are both set.
        /// </summary>
        private bool isToolAngle_;

    }
}
