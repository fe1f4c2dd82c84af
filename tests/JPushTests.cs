/*
 * Checks that each JPushBinding call reaches the Android bridge as a method name with its
 * arguments in order, by reading the console lines the bridge stub writes, including that local
 * notifications pass content ahead of title.
 */
using System.Linq;
using JPush;
using Xunit;

public class JPushTests
{
    private const string Bridge = "com.briberia.JPushBridge.JPushBridge.";

    // The bridge's calls without its class name, and without the one that the static constructor
    // makes on first use.
    private static string[] Calls(System.Action action)
    {
        // The static constructor's getInstance call appears only in whichever test first touches
        // JPushBinding, so dropping it keeps both tests independent of their run order.
        return Output.Capture(action).Where(c => c != Bridge + "getInstance()").Select(c => c.Replace(Bridge, "")).ToArray();
    }

    [Fact]
    public void PushControlReachesTheBridge()
    {
        string[] calls = Calls(() =>
        {
            // string.Join prints the bool as True.
            JPushBinding.SetDebug(true);
            JPushBinding.InitJPush("Obj", "OnPush");
            JPushBinding.StopJPush("Obj", "OnStop");
            JPushBinding.ResumeJPush("Obj", "OnResume");
            JPushBinding.SetTags("Obj", "OnTags", "a,b");
            JPushBinding.SetAlias("Obj", "OnAlias", "hero");
            // The days argument 0,6 holds a comma, so argument bounds can't be read from the
            // joined line, and the expected text relies on the fixed argument order.
            JPushBinding.SetPushTime("Obj", "OnTime", "0,6", "8", "22");
        });
        Assert.Equal("Obj", JPushBinding._gameObject);
        // StopJPush and ResumeJPush pass their own callbacks without changing the one stored by
        // InitJPush.
        Assert.Equal("OnPush", JPushBinding._func);
        Assert.Equal(new[]
        {
            "setDebug(True)",
            "initJPush(Obj, OnPush)",
            "stopJPush(Obj, OnStop)",
            "resumeJPush(Obj, OnResume)",
            "setTags(Obj, OnTags, a,b)",
            "setAlias(Obj, OnAlias, hero)",
            "setPushTime(Obj, OnTime, 0,6, 8, 22)",
        }, calls);
    }

    [Fact]
    public void LocalNotificationsPassContentBeforeTitle()
    {
        string[] calls = Calls(() =>
        {
            JPushBinding.AddLocalNotificationOnce(1, "Title", "Content");
            JPushBinding.AddLocalNotificationRencently(2, "Title", "Content", 8, 30);
            JPushBinding.AddLocalNotificationDay(3, "Title", "Content", 21, 0);
            JPushBinding.ClearLocalNotificationById(2);
            JPushBinding.ClearAllLocalNotification();
            JPushBinding.isQuit();
        });
        Assert.Equal(new[]
        {
            "addOnceLocalNotification(1, Content, Title)",
            "addRencentlyLocalNotification(2, Content, Title, 8, 30)",
            "addDayLocalNotification(3, Content, Title, 21, 0)",
            "clearNotificationById(2)",
            "clearAllLocalNotifications()",
            "isQuit()",
        }, calls);
    }
}
