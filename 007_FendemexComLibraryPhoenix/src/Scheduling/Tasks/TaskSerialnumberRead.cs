/*
 * Reads the terminal's serial number with a single command, using the base task's default timeout
 * and retry handling. Serialnumber stays null until a run succeeds. TaskStorageRead runs this task
 * after a successful read and stores the value in its configuration.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskSerialnumberRead : Task {
    private string serialnumber;



    public string Serialnumber {
      get { return serialnumber; }
    }



    public TaskSerialnumberRead():
    base(Options.Wakeup) {
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Get serialnumber returned '{0}'", serialnumber);
      } else {
        log.InfoFormat("Get serialnumber failed ({0})", result);
      }

      return result;
    }

    private Result TaskSequence() {
      CommandSerialnumberRead commandSerialnumberRead = new CommandSerialnumberRead();
      // The one-argument ExecuteCommand is used, so no custom timeout or retry count applies here.
      Result result = ExecuteCommand(commandSerialnumberRead);
      if (result == Result.Success) {
        serialnumber = commandSerialnumberRead.SerialNumber;
      }
      return result;
    }



    public override string ToString() {
      return "Read the serial number";
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskSerialnumberRead));
  }
}
