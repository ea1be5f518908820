using System.IO;
using UnityEngine;
using Xunit;

public class LogTests
{
    [Fact]
    public void LogMessagesGoToTheFileExceptTheFilteredNetworkNoise()
    {
        Play.Start("");

        LogUtils.Log("log-test message");
        LogUtils.Log("log-test Request timeout");

        string log = File.ReadAllText(Path.Combine(Application.persistentDataPath, "log.txt"));
        Assert.Contains("log-test message", log);
        Assert.DoesNotContain("log-test Request timeout", log);
    }
}
