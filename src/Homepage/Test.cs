/*
 * Gets the current Android activity through UnityPlayer and calls its Java methods MakeToast and
 * IsSuccess; a true result shows a red in-game message.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{

    private AndroidJavaClass _jc;
    private AndroidJavaObject _jo;
    // Start is called before the first frame update
    void Start()
    {
        // These calls need an Android player, where the UnityPlayer Java class exists.
        _jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        _jo = _jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    public void Toast()
    {
        _jo.Call("MakeToast", "Unity 调用Toast");
    }

    public void Check()
    {
        bool isSuccess = _jo.Call<bool>("IsSuccess");
        if (isSuccess)
        {
            MessageManager.Instance.ShowMessageImmediate("接入成功", MessageColor.Red);
        }
    }
}
