// Stand-in for the Unity engine (UnityEngine.WWW): a UnityWebRequest underneath, as in Unity; a coroutine waits on it until done.
using UnityEngine.Networking;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest request;
        private readonly UnityWebRequestAsyncOperation operation;

        public WWW(string url)
        {
            request = new UnityWebRequest(url);
            request.downloadHandler = new DownloadHandlerBuffer();
            operation = request.SendWebRequest();
        }

        public WWW(string url, WWWForm form)
        {
            request = UnityWebRequest.Post(url, form);
            operation = request.SendWebRequest();
        }

        public bool isDone
        {
            get { return operation.isDone; }
        }

        public string text
        {
            get { return request.downloadHandler.text; }
        }

        public string error
        {
            get { return request.error; }
        }

        public override bool keepWaiting
        {
            get { return !isDone; }
        }
    }
}
