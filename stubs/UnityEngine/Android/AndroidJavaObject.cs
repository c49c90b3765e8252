// Stand-in for the Unity engine (UnityEngine.AndroidJavaObject): no Android device here, calls do nothing;
// a Java object asked for is a blank stand-in, anything else the default.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal AndroidJavaObject()
        {
        }

        public void Call(string methodName, params object[] args)
        {
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Result<T>();
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Result<T>();
        }

        public T GetStatic<T>(string fieldName)
        {
            return Result<T>();
        }

        private static T Result<T>()
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }
}
