// Stand-in for Unity's Java bridge (AndroidJavaClass, AndroidJavaObject): the only Java object the
// game reaches is UnityPlayer.currentActivity, answered by the phone stand-in (Phone.Activity).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject() { }
        public void Call(string methodName, params object[] args) { Phone.Activity.Call(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return (T)Convert.ChangeType(Phone.Activity.Call(methodName, args), typeof(T)); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;
        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject();
            throw new InvalidOperationException("No Java field " + className + "." + fieldName + " on this phone stand-in.");
        }
    }
}
