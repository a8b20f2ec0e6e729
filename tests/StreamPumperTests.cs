/*
 * Checks against the stub server that each of the three calls raises ControEvent with its own code
 * and value, and that removing one handler silences only that handler.
 */
using System;
using System.Collections.Generic;
using ElnoRia;
using Xunit;

public class StreamPumperTests {

    [Fact]
    public void CallsReachTheServerWithTheirArguments() {
        StreamPumper pumper = new StreamPumperServer();
        List<string> seen = new();
        pumper.ControEvent += (lCtrlCode, lParam) => seen.Add($"{lCtrlCode} {lParam}");
        pumper.PumpControl(1, 5, IntPtr.Zero);
        pumper.Authentic(2, 7, IntPtr.Zero);
        pumper.PostNotify(3, 9);
        Assert.Equal(["1 5", "2 7", "3 9"], seen);
    }

    [Fact]
    public void RemovedHandlerIsSilentWhileAnotherStays() {
        StreamPumper pumper = new StreamPumperServer();
        List<string> seen = new();
        _IStreamPumperEvents_ControEventEventHandler removed = (_, _) => seen.Add("removed");
        pumper.ControEvent += removed;
        pumper.ControEvent += (_, _) => seen.Add("kept");
        // Adding null and removing the same handler a second time are expected to change nothing,
        // so only "kept" should be recorded.
        pumper.ControEvent += null;
        pumper.ControEvent -= removed;
        pumper.ControEvent -= removed;
        pumper.PostNotify(4, 0);
        Assert.Equal(["kept"], seen);
    }
}
