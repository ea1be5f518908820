/*
 * Checks that LogUtils.Log writes to log.txt under the persistent data path but leaves out a line
 * containing "Request timeout"; a Guid tag picks out this run's lines.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LogTests
{
    [Fact]
    public void LogMessagesGoToTheFileExceptTheFilteredNetworkNoise()
    {
        Play.Start("");
        string run = "log-test " + Guid.NewGuid();           // only this run writes it: the file is appended to

        LogUtils.Log(run + " message");
        LogUtils.Log(run + " Request timeout");

        string log = File.ReadAllText(Path.Combine(Application.persistentDataPath, "log.txt"));
        Assert.Contains(run + " message", log);
        Assert.DoesNotContain(run + " Request timeout", log);
    }
}
