/*
 * Runs one request/response exchange with a device through an IProtocolHandler and blocks until a
 * subclass reports a result. Execute subscribes to FrameReceived and calls the subclass's Send,
 * which typically goes through TransmitFrame. It then polls an AutoResetEvent that OnFrameReceived
 * sets, through CheckResult, once ReceiveFrame returns anything other than Result.None. The wait
 * budget, received result and session are instance state set by Execute, so an instance runs one
 * execution at a time. A Timeout result repeats the whole exchange while retries remain.
 */
using System;
using System.Threading;
using Fendemex.ComLibrary.Phoenix.Driver;
using Fendemex.ComLibrary.Phoenix.Protocol;
using Fendemex.Log.Slf4Net;

namespace Fendemex.ComLibrary.Phoenix.Scheduling.Commands
{
	/// <summary>
	/// Command
	/// </summary>
	public abstract class Command : ICommand
	{
		#region members
		private readonly static ILog log = LogManager.GetLogger();
		private Result receivedResult;
		private IProtocolHandler protocolHandler;
		private readonly ProtocolType protocol;
		private readonly Options options;
		/// <summary>
		/// Remaining wait budget, including twice the connection's propagation delay; Execute
		/// counts it down while waiting for a reply.
		/// </summary>
		private int timeout;
		private int retryCount;
		private SessionData session;
		/// <summary>
		/// Set by CheckResult and reset at the start of each attempt, so a signal from an earlier
		/// attempt cannot end the next wait.
		/// </summary>
		private readonly AutoResetEvent commandCompleteEvent;
		/// <summary>
		/// Kept in a field so the same delegate instance is added to and removed from FrameReceived
		/// on every attempt.
		/// </summary>
		private readonly EventHandler<FrameReceivedEventArgs> frameReceivedHandler;
		#endregion members

		#region events

		public event EventHandler<CommandStartedEventArgs> CommandStarted
		{
			add
			{
				commandStarted += value;
			}
			remove
			{
				commandStarted -= value;
			}
		}

		public event EventHandler<CommandCompletedEventArgs> CommandCompleted
		{
			add
			{
				commandCompleted += value;
			}
			remove
			{
				commandCompleted -= value;
			}
		}

		#endregion events

		#region protected properties

		/// <summary>
		/// Gets/Sets the time to wait for the completion of the <see cref="Command"/>.
		/// </summary>
		protected int Timeout
		{
			// The stored value includes a round-trip allowance; the getter removes it and clamps
			// at zero. Example: with a propagation delay of 100, setting 500 stores 700 and
			// reading returns 500, and once the budget falls below 200 it reads 0.
			get
			{
				if (timeout < (2 * protocolHandler.Connection.PropagationDelay))
				{
					return 0;
				}
				return timeout - (2 * protocolHandler.Connection.PropagationDelay);
			}
			set
			{
				timeout = value + (2 * protocolHandler.Connection.PropagationDelay);
			}
		}

		/// <summary>
		/// Gets/Sets how often a <see cref="Command"/> may be repeated if it timed out.
		/// </summary>
		protected int RetryCount
		{
			get
			{
				return retryCount;
			}
			set
			{
				retryCount = value;
			}
		}

		#endregion properties

		#region private events

		private event EventHandler<CommandStartedEventArgs> commandStarted;
		private event EventHandler<CommandCompletedEventArgs> commandCompleted;

		#endregion private events

		#region constructors and destructors

		protected Command() : this(Options.None, ProtocolType.SciFrame)
		{
		}

		protected Command(Options options) : this(options, ProtocolType.SciFrame)
		{
		}

		protected Command(ProtocolType protocol) : this(Options.None, protocol)
		{
		}

		protected Command(Options options, ProtocolType protocol)
		{
			this.options = options;
			this.protocol = protocol;
			commandCompleteEvent = new AutoResetEvent(false);
			frameReceivedHandler = OnFrameReceived;
		}

		[Flags]
		protected enum Options
		{
			None,
			Encrypt = 0x1
		}
		#endregion constructors and destructors
		#region public methods

		/// <summary>
		/// This method executes the command. It blocks until the command completes or times out and repeats it on a timeout as long as retries are left.
		/// </summary>
		public Result Execute(IProtocolHandler protocolHandler, SessionData session, int timeout, int retryCount)
		{
			Result progress;
			int retry = 0;

			// RetryCount is decremented once per attempt, and the loop repeats only while it stays
			// at zero or above, so retryCount 2 allows at most three attempts.
			this.retryCount = retryCount;
			this.protocolHandler = protocolHandler;
			this.session = session;

			if (commandStarted != null)
			{
				commandStarted(this, new CommandStartedEventArgs());
			}

			do
			{
				commandCompleteEvent.Reset();

				if (retry == 0)
				{
					log.DebugFormat("Command '{0}' start", this);
				}
				else
				{
					log.DebugFormat("Command '{0}' start (Retry {1})", this, retry);
				}

				// Each attempt gets a fresh budget; a caller timeout of 0 or less makes Timeout
				// read 0, so a successful Send counts as success without waiting for a reply.
				this.timeout = timeout + (2 * protocolHandler.Connection.PropagationDelay);

				progress = Result.None;
				// Cleared before the handler is attached so a result from the previous attempt
				// cannot end this one.
				receivedResult = Result.None;

				// Attached before Send so a reply that arrives right after transmission is still
				// seen.
				protocolHandler.FrameReceived += frameReceivedHandler;
				protocolHandler.ReceiveProtocol = protocol;

				Result res = Send();
				if (res != Result.Success)
				{
					progress = res;
				}
				else if (Timeout <= 0)
				{
					progress = Result.Success;
				}
				else
				{
					// Polls in 50 ms waits, and each wait that ends unsignalled subtracts 60 from
					// the budget; Timeout is recorded once the budget turns negative. Example: a
					// budget of 300 ends after six unsignalled waits.
					while (receivedResult == Result.None)
					{
						if (!commandCompleteEvent.WaitOne(50))
						{
							this.timeout -= 60;
							if (this.timeout < 0)
							{
								receivedResult = Result.Timeout;
							}
						}
					}

					if (receivedResult != Result.None)
					{
						progress = receivedResult;
					}
				}

				// Detached after every attempt, so frames arriving later are not passed to
				// ReceiveFrame.
				protocolHandler.FrameReceived -= frameReceivedHandler;

				if (progress == Result.Success)
				{
					log.DebugFormat("Command '{0}' succeeded", this);
				}
				else
				{
					log.DebugFormat("Command '{0}' failed ({1})", this, progress);
				}

				RetryCount--;
				retry++;
			} while (progress == Result.Timeout && RetryCount >= 0);

			// Cleared so TransmitFrame and OnFrameReceived stop using the session once Execute has
			// finished.
			this.session = null;

			if (commandCompleted != null)
			{
				commandCompleted(this, new CommandCompletedEventArgs(progress));
			}

			return progress;
		}

		/// <summary>
		/// Subclasses send their request here. A non-Success result ends the attempt at once, and
		/// Result.Timeout from here triggers a retry just like a reply timeout.
		/// </summary>
		protected abstract Result Send();

		/// <summary>
		/// Called for each received frame while waiting; returning Result.None means the frame did
		/// not complete the command and waiting continues.
		/// </summary>
		protected virtual Result ReceiveFrame(IProtocolFrame frame)
		{
			return Result.None;
		}
		#endregion
		#region private methods

		/// <summary>
		/// Frames are encrypted only when the Encrypt option is set and a session exists, and each
		/// encrypted frame is counted in TransmitCount. Connection exceptions become Closed or
		/// Timeout results instead of propagating.
		/// </summary>
		protected Result TransmitFrame(IProtocolFrame frame)
		{
			if (HasOption(options, Options.Encrypt) && session != null)
			{
				frame = frame.Encrypt(session);
				session.TransmitCount++;
			}

			try
			{
				protocolHandler.TransmitFrame(frame);
			}
			catch (ConnectionClosedException)
			{
				return Result.Closed;
			}
			catch (ConnectionTimeoutException)
			{
				return Result.Timeout;
			}

			return Result.Success;
		}

		private void OnFrameReceived(object sender, FrameReceivedEventArgs e)
		{
			IProtocolFrame frame = e.Frame;

			// Encrypted frames are counted and decrypted only when a session exists. A frame that
			// is still encrypted afterwards, or a null result from Decrypt, is ignored.
			if (e.Frame.IsEncrypted && session != null)
			{
				session.ReceiveCount++;
				frame = frame.Decrypt(session);
			}
			if (frame != null && !frame.IsEncrypted)
			{
				CheckResult(ReceiveFrame(frame));
			}
		}

		/// <summary>
		/// Stores a received result and signals the completion of the command.
		/// </summary>
		private void CheckResult(Result commandResult)
		{
			if (commandResult != Result.None)
			{
				receivedResult = commandResult;
				commandCompleteEvent.Set();
			}
		}

		/// <summary>
		/// True when every bit of expectedOptions is set, so Options.None (0) always matches.
		/// </summary>
		private bool HasOption(Options actualOptions, Options expectedOptions)
		{
			return (actualOptions & expectedOptions) == expectedOptions;
		}
		#endregion
	}
}
