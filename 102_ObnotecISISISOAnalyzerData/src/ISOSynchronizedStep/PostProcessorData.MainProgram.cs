using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
    /// <summary>Where a post-processor marker (its function block) lies in the channel text.</summary>
    public class PostProcessorDataPosition
    {
        private readonly Tokens.Block m_Block;

        public PostProcessorDataPosition(Tokens.Block _Block)
        {
            m_Block = _Block;
        }

        /// <summary>Offset of the marker in the text (the block's StartOffset).</summary>
        public int Offset => m_Block.StartOffset;

        /// <summary>First character of the marker (the block's StartOffset).</summary>
        public int Start => m_Block.StartOffset;

        /// <summary>Character after the marker (the block's EndOffset).</summary>
        public int End => m_Block.EndOffset;
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Names the main program's post-processing uses for a post-processor marker.</summary>
    public static class PostProcessorDataNames
    {
        extension(PostProcessorData _Data)
        {
            /// <summary>Where the marker's function block lies in the text.</summary>
            public PostProcessorDataPosition Position => new PostProcessorDataPosition(_Data.FunctionBlock);

            /// <summary>The post-processor code with its function block (<see cref="PostProcessorData.GetPostProcessorIsoCode"/>).</summary>
            public string GetText(string _Delimiter)
            {
                return _Data.GetPostProcessorIsoCode(_Delimiter);
            }
        }
    }
}
