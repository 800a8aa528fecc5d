/*
 * Tests device search and address changes through NvrRsSdk against a native library that reads
 * semicolon-separated device lines from a file. The environment variable named by the test gives
 * that file's path. UseList writes the lines to a temp file, points the variable at it and
 * reinitializes the libraries. Each test therefore sets its list before calling the SDK, and the
 * collection runs the tests one at a time.
 */
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using NvrRsSdk;
using NvrRsSdk.Enums;
using NvrRsSdk.PInvoke;
using Xunit;
using static NvrRsSdk.JsonModels.JsonModels;

namespace WebServer.Tests.DeviceLibraries;

/// <summary>
/// The SDK stand-in reads its list files from environment variables that only the native side
/// sees, so the tests set them through libc and run one after another.
/// </summary>
[CollectionDefinition("NvrRsSdk", DisableParallelization = true)]
public class NvrRsSdkCollection
{
    /// <summary>
    /// The variable goes through libc setenv so native code reading the environment sees it. An
    /// overwrite flag of 1 replaces the path left by an earlier test.
    /// </summary>
    [DllImport("libc")]
    private static extern int setenv(string name, string value, int overwrite);

    public static void UseList(string variable, params string[] lines)
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, lines);
        setenv(variable, path, 1);
        // Runs after setenv so initialization happens with the new path in place.
        NvrRsWrapper.InitializeExternalLibraries();
    }
}

[Collection("NvrRsSdk")]
public class SearcherTests
{
    /// <summary>
    /// The fields are MAC, IP, netmask, gateway, port and device type, followed by one more field,
    /// as the assertions and ModifyDevice read them back.
    /// </summary>
    private const string Nvr8 = "00:11:22:33:44:55;192.168.1.10;255.255.255.0;192.168.1.1;80;NVR 8ch;8";
    private const string Nvr16 = "00:11:22:33:44:66;192.168.1.11;255.255.255.0;192.168.1.1;8080;NVR 16ch;16";

    /// <summary>
    /// Results arrive through the callback, so this waits up to 5 s for the expected count. It does
    /// not assert that the wait succeeded; a shortfall shows up in the callers' assertions.
    /// </summary>
    private static List<search_device_cb_json> Search(int expected)
    {
        var found = new ConcurrentQueue<search_device_cb_json>();
        Assert.Equal(RsPInvoke.rs_error_code.rs_success, Searcher.Search(found.Enqueue));
        SpinWait.SpinUntil(() => found.Count >= expected, 5000);
        return found.ToList();
    }

    [Fact]
    public void Search_reports_the_listed_devices()
    {
        NvrRsSdkCollection.UseList("NVRRS_DEVICE_LIST", Nvr8, Nvr16);

        var found = Search(2);

        // Results come back in the order the list file gives the devices.
        Assert.Equal(new[] { "192.168.1.10", "192.168.1.11" }, found.Select(d => d.ip));
        Assert.Equal(8080, found[1].port);
        Assert.Equal("00:11:22:33:44:55", found[0].mac);
    }

    [Fact]
    public void Multi_search_reports_the_devices_until_stopped()
    {
        NvrRsSdkCollection.UseList("NVRRS_DEVICE_LIST", Nvr8, Nvr16);
        var found = new ConcurrentQueue<multi_search_device_cb_json>();

        // Multi-search keeps reporting until stopped. The count taken after StopMultiSearch,
        // checked again after 1.2 s, shows no callback arrives once it has stopped.
        IntPtr session = Searcher.StartMultiSearch(found.Enqueue);
        Assert.True(SpinWait.SpinUntil(() => found.Count >= 2, 5000));
        Assert.Equal(RsPInvoke.rs_error_code.rs_success, Searcher.StopMultiSearch(session));
        int afterStop = found.Count;
        Thread.Sleep(1200);

        Assert.Equal(afterStop, found.Count);
        Assert.Equal(new[] { "00:11:22:33:44:55", "00:11:22:33:44:66" }, found.Take(2).Select(d => d.mac));
    }

    [Fact]
    public void ModifyDevice_gives_the_device_its_new_address()
    {
        NvrRsSdkCollection.UseList("NVRRS_DEVICE_LIST", Nvr8, Nvr16);

        var result = Searcher.ModifyDevice(new modify_device_json { mac = "00:11:22:33:44:66", ip = "10.0.0.5", netmask = "255.0.0.0", gateway = "10.0.0.1", port = 81 });

        Assert.Equal(RsPInvoke.rs_error_code.rs_success, result);
        // A fresh search over the same list shows the changed IP and port while the device type is
        // kept, so the change lives in the native side's device state.
        var device = Search(2).Single(d => d.mac == "00:11:22:33:44:66");
        Assert.Equal(("10.0.0.5", 81, "NVR 16ch"), (device.ip, device.port, device.device_type));
    }
}
