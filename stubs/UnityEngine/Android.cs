// Stand-in for Unity's Android bridge (UnityEngine.AndroidJava*): a device stand-in that knows
// only the Java calls the scripts make. runOnUiThread runs the runnable; a Toast's show() logs its text.
using System;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string className;
        readonly object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
                ((AndroidJavaRunnable)args[0])();
            else if (className == "android.widget.Toast" && methodName == "show")
                Debug.Log("Toast: " + ((AndroidJavaObject)this.args[1]).args[0]);
            else
                throw Unknown(methodName);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getApplicationContext")
                return (T)(object)new AndroidJavaObject("android.content.Context");
            throw Unknown(methodName);
        }

        /// <summary>
        /// Unlisted members throw here, whereas Unity's bridge calls any Java member by name.
        /// </summary>
        protected Exception Unknown(string member) => new NotSupportedException(className + "." + member + " is not on this device");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            if (fieldName == "LENGTH_SHORT")
                return (T)(object)0;
            throw Unknown(fieldName);
        }

        /// <summary>Only Toast.makeText(context, text, duration).</summary>
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName == "makeText")
                return (T)(object)new AndroidJavaObject("android.widget.Toast", args);
            throw Unknown(methodName);
        }
    }
}
