using UnityEngine;
using UnityEngine.Video;

public class VideoControl : MonoBehaviour
{
    public VideoPlayer vp;
    bool isOver;
    public AudioSource audio;
    private float time;
    private float timer = 3;
    private void Awake()
    {
        isOver = false;
    }

    private void Update()
    {
        if(time < timer)
        {
            time += Time.deltaTime;
        }else if (!isOver)
        {
            isOver = true;
            VpOver();
        }
    }
    public void VpOver()
    {
       StartCoroutine(GetComponent<UIAnimation>().FadeOut(0.8f));
        audio.gameObject.SetActive(true);
    }
}
