/*
 * Reads the terminal's supported fonts with a single command and exposes the returned bytes as
 * FontList. By default, the command is retried twice with the default timeout. FontList stays null
 * until a run succeeds, and it is only overwritten on success.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskFontList : Task {
    private byte[] fontList;
    private int    retries;



    public byte[] FontList {
      get { return fontList; }
    }

    /// <summary>
    /// Passed to ExecuteCommand. TaskCapabilityInfo sets it to 0 so a missing answer costs only one
    /// timeout.
    /// </summary>
    public int Retries {
      get { return retries; }
      set { retries = value; }
    }



    public TaskFontList():
    base(Options.Wakeup) {
      // Default retry count used when the caller does not change Retries.
      retries = 2;
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Get supported fonts returned {0} fonts", fontList.Length);
      } else {
        log.InfoFormat("Get supported fonts failed ({0})", result);
      }

      return result;
    }

    private Result TaskSequence() {
      CommandFontList cmdFontList = new CommandFontList();
      // The font bytes are taken from the command only on success, so a failed run keeps any
      // earlier value.
      Result result = ExecuteCommand(cmdFontList, CommandTimeoutDefault, retries);
      if (result == Result.Success) {
        fontList = cmdFontList.FontList;
      }
      return result;
    }



    public override string ToString() {
      return "Read the supported fonts";
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskFontList));
  }
}
