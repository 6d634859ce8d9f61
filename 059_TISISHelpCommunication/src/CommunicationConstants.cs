/*
 * Holds one shared constant string, the name given for a pipe.
 */
namespace TISIS.Help.Communication
{
    public class CommunicationConstants
    {
        public const string NAME_PIPE = "TISISHelp";
    }
}
