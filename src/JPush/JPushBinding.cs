/*
 * Wraps a Java singleton through Unity's Android bridge so C# code can control push messaging and
 * local notifications. The static constructor fetches the Java instance once, and every public
 * method forwards its arguments to one named Java method on that instance. InitJPush also records
 * the game object and callback names in public fields.
 */
using UnityEngine;

namespace JPush {
  public class JPushBinding
  {
    private static AndroidJavaObject _plugin = null;
    public static string _gameObject = string.Empty;
    public static string _func = string.Empty;
    /// <summary>
    /// Runs once, before any member of this class is first used. If the Java class or its
    /// getInstance call fails here, the type cannot be initialized and every later call throws.
    /// </summary>
    static JPushBinding()
    {
        // The using block disposes only the class handle. The instance it returns stays in _plugin
        // for the life of the process.
        using (AndroidJavaClass bridgeClass = new AndroidJavaClass("com.briberia.JPushBridge.JPushBridge"))
        {
            _plugin = bridgeClass.CallStatic<AndroidJavaObject>("getInstance");
        }
    }
    public static void SetDebug(bool debug) {
      _plugin.Call("setDebug",debug);
    }

    public static void InitJPush(string gameObject, string func) {

        // These two fields are only written here. Calls to StopJPush and ResumeJPush with other
        // names leave them unchanged.
        _gameObject = gameObject;
        _func = func;

        _plugin.Call("initJPush",gameObject,func);
    }

    public static void StopJPush(string gameObject, string func)
    {
        _plugin.Call("stopJPush", gameObject, func);
    }

     public static void ResumeJPush(string gameObject, string func)
    {
        _plugin.Call("resumeJPush", gameObject, func);
    }

    public static void  SetTags(string gameObject, string func, string tags)
    {
        _plugin.Call("setTags",gameObject,func,tags);
    }

    public static void SetAlias(string gameObject, string func, string alias)
    {
        _plugin.Call("setAlias",gameObject,func,alias);
    }

    public static void  SetPushTime(string gameObject, string func, string days, string start_time, string end_time)
    {
        _plugin.Call("setPushTime",gameObject,func,days,start_time,end_time);
    }

    public static void  AddLocalNotificationOnce(long nid, string title, string content)
    {
        // The Java call receives content before title, the reverse of this method's own parameter
        // order.
        _plugin.Call("addOnceLocalNotification", nid,content,title);
    }

    public static void  AddLocalNotificationRencently(long nid, string title, string content, int nHour, int nMinute)
    {
        _plugin.Call("addRencentlyLocalNotification",nid,content,title,nHour,nMinute);
    }

    public static void  AddLocalNotificationDay(long nid, string title, string content, int nHour, int nMinute)
    {
        _plugin.Call("addDayLocalNotification",nid,content,title,nHour,nMinute);
    }

    public static void  ClearAllLocalNotification()
    {
        _plugin.Call("clearAllLocalNotifications");
    }

    public static void  ClearLocalNotificationById(long nid)
    {
        _plugin.Call("clearNotificationById",nid);
    }

    public static void  isQuit()
    {
        _plugin.Call("isQuit");
    }
  }
}
