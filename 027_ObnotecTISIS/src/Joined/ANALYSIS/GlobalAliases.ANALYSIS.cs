// The document analyzers name the analyzer's synchronized-step namespace by its last part
// (ISOSynchronizedStep.PostProcessorData ...); this alias gives them that name.
global using ISOSynchronizedStep = Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
// The time caches name the analyzer's feed mode FeedRateMode (PerMinute / PerRevolution).
global using FeedRateMode = Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode;
// The document analyzer names the edition view's critical-path node namespace by its last part
// (CriticalPathNode.DisplayNode).
global using CriticalPathNode = Obnotec.TISIS.Views.EditionView.CriticalPathNode;
