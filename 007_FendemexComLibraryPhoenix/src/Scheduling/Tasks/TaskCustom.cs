/*
 * Runs one ICommand as a task and logs a success or failure text afterwards. All constructors
 * chain down to the five-argument one; the public ones always use the Wakeup option. When only one
 * info text is given, it serves as success text, failure text and ToString description. A subclass
 * may pass a null command and assign the protected field itself before the task runs, as
 * TaskSequencerPlay does.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskCustom : Task {
    /// <summary>
    /// Not readonly, so a subclass constructor can replace it after the base constructor has run.
    /// </summary>
    protected          ICommand command;

    protected readonly string     infoSuccess;
    protected readonly string     infoFailed;

    protected readonly string     description;



    public ICommand Command {
      get { return command; }
    }



    public TaskCustom(ICommand command, string info)
      : this(Options.Wakeup, command, info, info) {
    }

    public TaskCustom(ICommand command, string infoSuccess, string infoFailed)
      : this(Options.Wakeup, command, infoSuccess, infoFailed) {
    }

    protected TaskCustom(Options options, ICommand command, string info)
      : this(options, command, info, info) {
    }

    /// <summary>
    /// The success text is reused as the description returned by ToString.
    /// </summary>
    protected TaskCustom(Options options, ICommand command, string infoSuccess, string infoFailed)
      : this(options, command, infoSuccess, infoSuccess, infoFailed) {
    }

    protected TaskCustom(Options options, ICommand command, string description, string infoSuccess, string infoFailed)
      : base(options) {
      this.command     = command;

      this.description = description;
      this.infoSuccess = infoSuccess;
      this.infoFailed  = infoFailed;
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();
      
      if (result == Result.Success) {
        // A null text suppresses the log line for that outcome.
        if (infoSuccess != null) {
          log.InfoFormat(infoSuccess);
        }
      } else {
        if (infoFailed != null) {
          // The failure text gets the result appended in parentheses.
          log.InfoFormat(infoFailed + " ({0})", result);
        }
      }
      
      return result;
    }

    private Result TaskSequence() {
      return ExecuteCommand(command);
    }



    public override string ToString() {
      return description;
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskCustom));
  }
}
