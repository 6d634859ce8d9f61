namespace Obnotec.TISIS.CommandManager
{
    /// <summary>
    /// The names under which the tools views and templates call the command manager: a macro is one
    /// undo group (BeginMacro/EndMacro), a pushed command is applied (Redo) and
    /// recorded (ExecuteCommand), recording is suspended and resumed (Suspend/Resume) and a transaction is
    /// begun (BeginTransaction).
    /// </summary>
    public static class CommandManagerCmdExtensions
    {
        public static void BeginMacroCmd(this CommandManager _CommandManager)
        {
            _CommandManager.BeginMacro();
        }

        public static void EndMacroCmd(this CommandManager _CommandManager)
        {
            _CommandManager.EndMacro();
        }

        public static void PushCmd(this CommandManager _CommandManager, CommandBase _Command)
        {
            _Command.Redo();
            _CommandManager.ExecuteCommand(_Command);
        }

        public static void SuspendRecording(this CommandManager _CommandManager)
        {
            _CommandManager.Suspend();
        }

        public static void ResumeRecording(this CommandManager _CommandManager)
        {
            _CommandManager.Resume();
        }

        public static void StartTransaction(this CommandManager _CommandManager)
        {
            _CommandManager.BeginTransaction();
        }
    }
}
