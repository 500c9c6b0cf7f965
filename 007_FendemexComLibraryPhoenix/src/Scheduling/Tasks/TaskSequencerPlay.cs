/*
 * Builds a custom command on the BLV service that plays a byte sequence on one of two sequencers.
 * The input puts a selector byte (0x06 for Sequencer1, 0x07 for Sequencer2) in front of the
 * sequence. The expected output is that selector followed by 0x01. Example: Sequencer2 with
 * sequence {0x0A, 0x0B} gives the input {0x07, 0x0A, 0x0B} and the output {0x07, 0x01}.
 */
using System;

using Fendemex.Log.Slf4Net;
using Fendemex.ComLibrary.Phoenix.Scheduling.Commands;
using Fendemex.ComLibrary.Phoenix.Protocol.SciFrame;



namespace Fendemex.ComLibrary.Phoenix.Scheduling.Tasks {
  public class TaskSequencerPlay : TaskCustom {
    public enum Sequencer {
      Sequencer1 = 0,
      Sequencer2 = 1,
    }

    public TaskSequencerPlay(Sequencer sequencer, byte[] sequence) :
    base(Options.Wakeup, null, "Sequencer Play") {
      if (sequencer == Sequencer.Sequencer1) {
        // sequence must not be null, because its Length is read here.
        byte[] input = new byte[1 + sequence.Length];
        input[0] = 0x06;
        Array.Copy(sequence, 0, input, 1, sequence.Length);

        byte[] output = new byte[] { 0x06, 0x01 };

        command = new CommandCustom(SAPI.BLV, input, output);
      } else if (sequencer == Sequencer.Sequencer2) {
        byte[] input = new byte[1 + sequence.Length];
        input[0] = 0x07;
        Array.Copy(sequence, 0, input, 1, sequence.Length);

        byte[] output = new byte[] { 0x07, 0x01 };

        command = new CommandCustom(SAPI.BLV, input, output);
      } else {
        // Reached for any value cast into the enum outside 0 and 1, for example (Sequencer)2.
        throw new ArgumentOutOfRangeException("sequencer", "Sequencer must be in range of 0 - 1");
      }

    }
  }
}
