/*
 * Reads what the attached terminal can do and writes it into a configuration tree. It first copies
 * the base task's Capability lengths and command flags to fixed paths under
 * /Configuration/Capabilities/SCI. It then decides which list queries the terminal can answer:
 * from those flags when they are valid, otherwise by searching the given block definitions for
 * matching settings paths. Depending on the selection flags, it copies block capabilities and runs
 * the language, menu, font, payload and feature flag subtasks in that order. Each result is stored
 * under a "Supported" path. A subtask timeout is skipped, while any other failure ends the
 * sequence.
 */
using System.Collections.Generic;

using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Data;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  /// <summary>
  /// Implements ITaskObserver so it can pass itself as the observer of the subtasks it starts and
  /// turn their completion into its own progress.
  /// </summary>
  public class TaskCapabilityInfo : Task, ITaskObserver {
    /// <summary>
    /// Block definitions used for two things: to detect list support when the capability flags are
    /// not valid, and as the input to configuration.Capability when Selection.Block is chosen.
    /// </summary>
    private readonly List<StorageBlockDefinition> sourceList;

    private readonly Selection              selection;

    private readonly Settings.Configuration configuration;



    /// <summary>
    /// Returns the instance given to or created by the constructor, so after execution the caller
    /// reads the collected capabilities from it.
    /// </summary>
    public Settings.Configuration Configuration {
      get { return configuration; }
    }



    /// <summary>
    /// The shorter constructors fill the gaps with a new empty Configuration and Selection.All.
    /// </summary>
    public TaskCapabilityInfo(List<StorageBlockDefinition> sourceList):
    this(sourceList, new Settings.Configuration(), Selection.All) {
    }

    public TaskCapabilityInfo(List<StorageBlockDefinition> sourceList, Selection selection):
    this(sourceList, new Settings.Configuration(), selection) {
    }

    public TaskCapabilityInfo(List<StorageBlockDefinition> sourceList, Settings.Configuration configuration):
    this(sourceList, configuration, Selection.All) {
    }

    public TaskCapabilityInfo(List<StorageBlockDefinition> sourceList, Settings.Configuration configuration, Selection selection):
    base(Options.Capability | Options.Wakeup) {
      this.configuration = configuration;
      this.sourceList = sourceList;
      this.selection = selection;
    }



    protected override Result ExecuteTask() {
      Result result = TaskSequence();

      if (result == Result.Success) {
        log.InfoFormat("Task read capability info succeded");
      } else {
        log.InfoFormat("Task read capability info failed ({0})", result);
      }
      
      return result;
    }

    private Result TaskSequence() {
      // These values are written on every run, even when Capability.AreValid is false and the
      // fallback detection below is used.
      configuration.SetInt ("/Configuration/Capabilities/SCI/ReadLength",             Capability.PayloadRequest);
      configuration.SetInt ("/Configuration/Capabilities/SCI/WriteLength",            Capability.PayloadResponse);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/MMI",           Capability.CommandsMmi);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/TTS",           Capability.CommandsTts);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/NVMExtended",   Capability.CommandsNvmExtended);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/SW09",          Capability.CommandsSW09);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/Payload",       Capability.CommandsPayload);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/FeatureFlag",   Capability.CommandsFeatureFlag);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/AdpcmAudio",    Capability.CommandsAdpcmAudio);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/Lockkey",       Capability.CommandsLockkey);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/LockkeyCra",    Capability.CommandsLockkeyCra);
      configuration.SetBool("/Configuration/Capabilities/SCI/Commands/LOGExtended",   Capability.CommandsLOGExtended);


      bool capLanguageList;
      bool capMenuList;
      bool capFontList;
      bool capPayloadList;
      bool capFeatureflagList;

      // Valid flags decide directly; language, menu and font lists all depend on the single MMI
      // command flag.
      if (Capability.AreValid) {
        capLanguageList   = Capability.CommandsMmi;
        capMenuList       = Capability.CommandsMmi;
        capFontList       = Capability.CommandsMmi;
        capPayloadList    = Capability.CommandsPayload;
        capFeatureflagList = Capability.CommandsFeatureFlag;
      } else {
        // Fallback detection queries a list only when at least one block matches the settings path
        // (Count > 0). Payload and feature flag lists are never queried on this path.
        capLanguageList   = Transformation.BlockManager.Instance.Search(sourceList, "/Configuration/Settings/Language").Count            > 0;
        capMenuList       = Transformation.BlockManager.Instance.Search(sourceList, "/Configuration/Settings/MMI/Menu/Tree").Count >0;
        capFontList       = Transformation.BlockManager.Instance.Search(sourceList, "/Configuration/Settings/MMI/Message/Fontsize").Count > 0;
        capPayloadList    = false;
        capFeatureflagList = false;
      }


      if (IsSelected(Selection.Block)) {
        configuration.Capability(sourceList);
      }


      if (capLanguageList && IsSelected(Selection.Language)) {
        TaskLanguageList taskLanguageList = new TaskLanguageList();
        // Retries 0 makes each subtask try once, so a terminal that does not answer costs one
        // timeout and leaves the Supported path unset.
        taskLanguageList.Retries = 0;
        // This task is passed both as parent and as observer, which routes the subtask's
        // completion into Completed below.
        Result result = taskLanguageList.Execute(this, protocolHandler, this);
        if (result == Result.Success) {
          configuration.SetString("/Configuration/Capabilities/Language/Supported", taskLanguageList.LanguageList);
        } else if (result != Result.Timeout) {
          return result;
        }
      }


      if (capMenuList && IsSelected(Selection.Menu)) {
        TaskMenuList taskMenuList = new TaskMenuList();
        taskMenuList.Retries = 0;
        Result result = taskMenuList.Execute(this, protocolHandler, this);
        if (result == Result.Success) {
          configuration.SetBinary("/Configuration/Capabilities/MMI/Menu/Tree/Supported", taskMenuList.MenuList, 0, taskMenuList.MenuList.Length);
        } else if (result != Result.Timeout) {
          return result;
        }
      }


      if (capFontList && IsSelected(Selection.Font)) {
        TaskFontList taskFontList = new TaskFontList();
        taskFontList.Retries = 0;
        Result result = taskFontList.Execute(this, protocolHandler, this);
        if (result == Result.Success) {
          configuration.SetBinary("/Configuration/Capabilities/MMI/Message/Fontsize/Supported", taskFontList.FontList, 0, taskFontList.FontList.Length);
        } else if (result != Result.Timeout) {
          return result;
        }
      }


      if (capPayloadList && IsSelected(Selection.Payload)) {
        TaskSupportedPayload taskSuppPayload = new TaskSupportedPayload();
        taskSuppPayload.Retries = 0;
        Result result = taskSuppPayload.Execute(this, protocolHandler, this);
        if (result == Result.Success) {
          configuration.SetBinary("/Configuration/Capabilities/Feedback/Payload/Supported", taskSuppPayload.Payloads, 0, taskSuppPayload.Payloads.Length);
        } else if (result != Result.Timeout) {
          return result;
        }
      }


      if (capFeatureflagList && IsSelected(Selection.Featureflag)) {
        TaskSupportedFeatureFlag taskSupportedFeatureflag = new TaskSupportedFeatureFlag();
        taskSupportedFeatureflag.Retries = 0;
        Result result = taskSupportedFeatureflag.Execute(this, protocolHandler, this);
        if (result == Result.Success) {
          configuration.SetBinary("/Configuration/Capabilities/FeatureFlag/Supported", taskSupportedFeatureflag.FeatureFlags, 0, taskSupportedFeatureflag.FeatureFlags.Length);
        } else if (result != Result.Timeout) {
          return result;
        }
      }


      // Reached when every selected and supported list either succeeded or timed out.
      return Result.Success;
    }



    /// <summary>
    /// The flag must be fully contained in the selection. Example: selection Block|Menu is 0x05;
    /// for Menu (0x04), 0x05 &amp; 0x04 = 0x04, which is true; for Font (0x08) the result is 0,
    /// which is false. All (0xFF) contains every flag.
    /// </summary>
    private bool IsSelected(Selection flag){
      return (selection & flag) == flag;
    }



    public override string ToString() {
      return "Read capability info from the attached terminal";
    }



    public void Start(ITask task) {
    }

    public void Progress(ITask task, int index, int count, Substep substep) {
    }

    /// <summary>
    /// Only the three MMI list subtasks report progress, with start values 0, 100 and 200 against a
    /// total of 300. The subtask's result is ignored, so a failed or timed-out subtask still
    /// advances progress.
    /// </summary>
    public void Completed(ITask task, Result result, IEnumerable<Substep> substeps) {
      if (task is TaskLanguageList) {
        UpdateProgress(1, 1, 0, 100, 300);
      } else if (task is TaskMenuList) {
        UpdateProgress(1, 1, 100, 100, 300);
      } else if (task is TaskFontList) {
        UpdateProgress(1, 1, 200, 100, 300);
      }
    }



    private readonly static ILog log = LogManager.GetLogger(typeof(TaskCapabilityInfo));



    /// <summary>
    /// Bit flags combined with | to pick which parts TaskCapabilityInfo reads; All sets every bit
    /// of the low byte.
    /// </summary>
    [System.Flags]
    public enum Selection {
      None        = 0x00,
      All         = 0xFF,
      Block       = 0x01,
      Language    = 0x02,
      Menu        = 0x04,
      Font        = 0x08,
      Payload     = 0x10,
      Featureflag = 0x20,
    }
  }
}
