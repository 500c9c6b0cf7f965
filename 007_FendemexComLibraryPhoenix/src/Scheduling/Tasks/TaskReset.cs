/*
 * Resets the terminal by sending a reset command whose parameter byte is the numeric ResetType
 * value, for example 6 for BootupToBootloader. Logging is handled by TaskCustom with the
 * description "Device reset (name)". After the command, the lock state is overridden from whether
 * a lock key is present.
 */
using System;

using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskReset : TaskCustom {

    public enum ResetType{
      Hardreset = 0,
      Softreset = 1,

      BootupToHiddenMenu         = 2,
      BootupToTestMenu           = 3,
      BootupWithoutConfiguration = 4, 
      BootupToGsmTunnel          = 5,
      BootupToBootloader         = 6,
    }



    /// <summary>
    /// true maps to Softreset (1) and false to Hardreset (0).
    /// </summary>
    public TaskReset(bool softreset):
    this(softreset ? ResetType.Softreset : ResetType.Hardreset) {
    }

    public TaskReset(ResetType resetType) :
    base(Options.Wakeup, new CommandReset((byte)resetType), String.Format("Device reset ({0})", resetType)) {
    }



    protected override Result ExecuteTask() {
      Result result = base.ExecuteTask();

      // Runs whether the reset succeeded or not. It is skipped only when no LockStatus is
      // attached.
      if (LockStatus != null) {
        // Override the default lockstate because this command doeasn't clear access permission

        LockStatus.OverrideIsLocked(LockStatus.HasLockkey);
      }

      return result;
    }
  }
}
