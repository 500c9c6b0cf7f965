/*
 * Reads the terminal's supported menus with a single command and exposes the returned bytes as
 * MenuList. By default, the command is retried twice with the default timeout. MenuList stays null
 * until a run succeeds. TaskCapabilityInfo stores these bytes under the menu tree Supported path.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskMenuList : Task {
    private byte[] menuList;
    private int    retries;



    public byte[] MenuList {
      get { return menuList; }
    }

    /// <summary>
    /// Passed to ExecuteCommand as the retry count. TaskCapabilityInfo sets it to 0.
    /// </summary>
    public int Retries {
      get { return retries; }
      set { retries = value; }
    }



    public TaskMenuList():
    base(Options.Wakeup) {
      // Default retry count used when the caller does not change Retries.
      retries = 2;
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Get supported menues returned {0} menus", menuList.Length);
      } else {
        log.InfoFormat("Get supported menus failed ({0})", result);
      }

      return result;
    }

    private Result TaskSequence() {
      CommandMenuList commandMenuList = new CommandMenuList();
      // The bytes are copied from the command only on success.
      Result result = ExecuteCommand(commandMenuList, CommandTimeoutDefault, retries);
      if (result == Result.Success) {
        menuList = commandMenuList.MenuList;
      }
      return result;
    }



    public override string ToString() {
      return "Read the supported menus";
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskMenuList));
  }
}
