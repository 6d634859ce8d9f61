using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Markup;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Data;
using Obnotec.TISIS.Controls.ImportCatalog.Enums;

namespace Obnotec.TISIS.Controls.ImportCatalog.Views
{
    public partial class ImportCatalogCompareView :
        UserControl,
        INotifyPropertyChanged,
        IComponentConnector,
        IStyleConnector
    {
        #region Private

        private void ApplyToolSynchronizerState(ToolSynchronizer _ToolSynchronizer, EnumToolSynchronizerState _State)
        {
            var bOk = true;

            if (_ToolSynchronizer.IsToolFamilySynchronizer())
            {
                if (_State == EnumToolSynchronizerState.NotExist)
                {
                    bOk = IsStateSatisfied(_ToolSynchronizer.ToolLeft, _State);
                }
            }

            if (_ToolSynchronizer.IsToolTypeSynchronizer() && _State == EnumToolSynchronizerState.Updated)
            {
                bOk = IsStateSatisfied(_ToolSynchronizer.ToolRight, _State);
            }

            if (!bOk)
            {
                Context.MessageBoxService.Warning(StringsHelper.Format(Strings.ImpCat_ParentDiferentSate), string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None, MessageBoxOptions.None);

                return;
            }

            var oPreviousStete = _ToolSynchronizer.State;
            var bBothTools = _ToolSynchronizer.ToolLeft != null && _ToolSynchronizer.ToolRight != null;
            var bMissingTool = (_State == EnumToolSynchronizerState.WithoutChange && _ToolSynchronizer.ToolLeft == null) || (_State == EnumToolSynchronizerState.Updated && _ToolSynchronizer.ToolRight == null);
            var oNewState = _State;
            if (bMissingTool || (oPreviousStete != EnumToolSynchronizerState.WithoutChange && !bBothTools))
            {
                oNewState = EnumToolSynchronizerState.WithoutChange;
            }

            _ToolSynchronizer.ManageSynchronizer(oNewState);
        }

        private void ApplyArticleToolStates(ToolArticleSynchronizer _ToolArticle, EnumToolSynchronizerState _State)
        {
            var bOk = true;
            IToolSynchronizer oChangedSynchronizer = null;


            //Left
            if (_ToolArticle.IsToolLeftArticle())
            {
                using (var oToolsEnumerator = _ToolArticle.ToolLeft.AsEnumerable().GetEnumerator())
                {
                    while (oToolsEnumerator.MoveNext())
                    {
                        var oTool = oToolsEnumerator.Current;

                        if (_ToolArticle.SelectedToolIds.Contains(oTool.Id))
                        {
                            oChangedSynchronizer = FindSynchronizer(oTool, EnumToolSynchronizerState.Updated);

                            if (oChangedSynchronizer != null)
                            {
                                bOk = oChangedSynchronizer.State == EnumToolSynchronizerState.Updated;

                                if (_ToolArticle.ToolLeft.Count <= 1)
                                {
                                    if (oChangedSynchronizer is ToolArticleSynchronizer oArticleSynchronizer)
                                    {
                                        if (!oArticleSynchronizer.IsToolArticle())
                                        {
                                            if (_State != EnumToolSynchronizerState.Updated)
                                            {
                                                oArticleSynchronizer.ToolIdsLeft.Remove(oTool.Id);
                                            }
                                            else
                                            {
                                                oArticleSynchronizer.ToolIdsLeft.Add(oTool.Id);
                                            }
                                            bOk = false;
                                            continue;
                                        }
                                    }
                                }
                                if (_ToolArticle.ToolLeft.Count <= 1)
                                {
                                    break;
                                }

                                if (bOk)
                                {
                                    _ToolArticle.ToolIdsLeft.Remove(oTool.Id);
                                }
                                else
                                {
                                    _ToolArticle.ToolIdsLeft.Add(oTool.Id);
                                }
                            }
                        }
                    }
                }
                if (_ToolArticle.ToolLeft.Count > 1)
                {
                    bOk = false;
                }
            }


            //Right
            if (_ToolArticle.IsToolRightArticle())
            {
                using (var oToolsEnumerator = _ToolArticle.ToolRight.AsEnumerable().GetEnumerator())
                {
                    while (oToolsEnumerator.MoveNext())
                    {
                        var oTool = oToolsEnumerator.Current;

                        if (_ToolArticle.SelectedToolIds.Contains(oTool.Id))
                        {
                            oChangedSynchronizer = FindSynchronizer(oTool, EnumToolSynchronizerState.Updated);

                            if (oChangedSynchronizer != null)
                            {
                                bOk = oChangedSynchronizer.State == EnumToolSynchronizerState.Updated;

                                if (_ToolArticle.ToolRight.Count <= 1)
                                {
                                    if (oChangedSynchronizer is ToolArticleSynchronizer oArticleSynchronizer)
                                    {
                                        if (!oArticleSynchronizer.IsToolArticle())
                                        {
                                            if (_State != EnumToolSynchronizerState.Updated)
                                            {
                                                oArticleSynchronizer.ToolIdsRight.Remove(oTool.Id);
                                            }
                                            else
                                            {
                                                oArticleSynchronizer.ToolIdsRight.Add(oTool.Id);
                                            }
                                            bOk = false;
                                            continue;
                                        }
                                    }
                                }
                                if (_ToolArticle.ToolRight.Count <= 1)
                                {
                                    break;
                                }

                                if (bOk)
                                {
                                    _ToolArticle.ToolIdsRight.Remove(oTool.Id);
                                }
                                else
                                {
                                    _ToolArticle.ToolIdsRight.Add(oTool.Id);
                                }
                            }
                        }
                    }
                }
                if (_ToolArticle.ToolRight.Count > 1)
                {
                    bOk = false;
                }
            }

            if (!bOk)
            {
                Context.MessageBoxService.Warning(StringsHelper.Format(Strings.ImpCat_ParentDiferentSate), string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.None, MessageBoxOptions.None);

                return;
            }

            if (_State == EnumToolSynchronizerState.Updated)
            {
                _ToolArticle.NewState = _ToolArticle.ToolRight == null ? EnumToolSynchronizerState.WithoutChange : _State;
            }
            else
            {
                _ToolArticle.NewState = _ToolArticle.ToolLeft == null ? EnumToolSynchronizerState.WithoutChange : _State;
            }

            SynchronizeToolArticles(_ToolArticle);

            SelectToolSyncronizer(SelectedHierachyItem);

            SynchronizeToolArticles();
        }

        #endregion

        #region Handlers

        private void ActualSynchronizerOnMouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            if (_Sender is FrameworkElement oElement)
            {
                if (oElement.DataContext is IToolSynchronizer oToolSynchronizer)
                {
                    ApplyState(oToolSynchronizer, EnumToolSynchronizerState.WithoutChange);
                }
            }
        }

        private void NewSynchronizerOnMouseLeftButtonUp(object _Sender, MouseButtonEventArgs _E)
        {
            if (_Sender is FrameworkElement oElement)
            {
                if (oElement.DataContext is IToolSynchronizer oToolSynchronizer)
                {
                    ApplyState(oToolSynchronizer, EnumToolSynchronizerState.Updated);
                }
            }
        }

        private void ButtonLeftSelectedItem_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is FrameworkElement oElement)
            {
                if (oElement.DataContext is ToolArticleSynchronizer oToolSynchronizer)
                {
                    ApplyState(oToolSynchronizer, EnumToolSynchronizerState.WithoutChange);
                }
            }
        }

        private void ButtonRightSelectedItem_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (_Sender is FrameworkElement oElement)
            {
                if (oElement.DataContext is ToolArticleSynchronizer oToolSynchronizer)
                {
                    ApplyState(oToolSynchronizer, EnumToolSynchronizerState.Updated);
                }
            }
        }
        #endregion

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(@"/TISIS;component/importcatalog/views/importcatalogcompareview.xaml", System.UriKind.Relative);

            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
        {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }

        [DebuggerNonUserCode()]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.ImportCatalogToolSystem_OnFilter);
                    return;
                case 2:
                    ((System.Windows.Data.CollectionViewSource)(target)).Filter += new System.Windows.Data.FilterEventHandler(this.ImportCatalogToolArticleSynchronizer_OnFilter);
                    return;
                case 6:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonBack_OnClick);
                    return;
                case 7:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.PreviousToolSystem_OnClick);
                    return;
                case 8:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.NextToolSystem_OnClick);
                    return;
                case 9:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonImportCatalog_OnClick);
                    return;
                case 10:
                    ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonClose_OnClick);
                    return;
            }
            this.contentLoaded = true;
        }
    }
}
