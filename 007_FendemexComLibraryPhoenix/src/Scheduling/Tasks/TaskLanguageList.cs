/*
 * Reads the terminal's supported languages with a single command and exposes them as the string
 * LanguageList. By default, the command is retried twice with the default timeout. LanguageList
 * stays null until a run succeeds, and it is only overwritten on success. TaskCapabilityInfo
 * stores it under the language Supported path.
 */
using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskLanguageList : Task {
    private string languageList;
    private int    retries;



    public string LanguageList {
      get { return languageList; }
    }

    /// <summary>
    /// Passed to ExecuteCommand as the retry count. TaskCapabilityInfo sets it to 0 so an
    /// unanswered query times out once.
    /// </summary>
    public int Retries {
      get { return retries; }
      set { retries = value; }
    }



    public TaskLanguageList():
    base(Options.Wakeup) {
      // Default retry count used when the caller does not change Retries.
      retries = 2;
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Get supported languages returned '{0}'", languageList);
      } else {
        log.InfoFormat("Get supported languages failed ({0})", result);
      }

      return result;
    }

    private Result TaskSequence() {
      CommandLanguageList cmdLangList = new CommandLanguageList();
      // On failure, languageList keeps its previous value, which is null for a fresh task.
      Result result = ExecuteCommand(cmdLangList, CommandTimeoutDefault, retries);
      if (result == Result.Success) {
        languageList = cmdLangList.LanguageList;
      }
      return result;
    }



    public override string ToString() {
      return "Read the supported languages";
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskLanguageList));
  }
}
