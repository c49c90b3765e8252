/*
 * Fills one video card from a DisplayVideo and wires its button. A click first runs the supplied
 * action, then refreshes the new-marker from the video's watched state.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class BiliBiliVideo : MonoBehaviour {
    public Image VideoImg;
    public Text VideoName;
    public Text VideoType;
    public Text ActionComsum;
    public Text IsNew;
    public Image Level;
    public Sprite level1;
    public Sprite level2;
    public Sprite level3;

    public void SetVideo(DisplayVideo displayVideo,Action action) {
        // The picture path is the type name followed by the level string, so type 技术 at level "2"
        // loads bilibiliPic/技术2.
        VideoImg.sprite = Resources.Load<Sprite>("taldaria/Phone/bilibiliPic/" + displayVideo.video.videoType.ToString() + displayVideo.video.VideoLevel.ToString());
        VideoName.text = displayVideo.video.VideoName; 
        VideoType.text = displayVideo.video.videoType.ToString();
        // The type's underlying enum value is both the cost shown here and the cost the watch
        // action checks.
        ActionComsum.text = ((int)displayVideo.video.videoType).ToString() + "行动力";
        // Level sprites are inverted: level "1" gets level3. Any other string keeps the previous
        // sprite.
        switch (displayVideo.video.VideoLevel) {
            case "1":
                Level.sprite = level3;
                break;
                case "2":
                Level.sprite = level2;
                break;
                case "3":
                Level.sprite = level1;
                break;
        }
        IsNew.gameObject.SetActive(!displayVideo.GetIsWatch);
        // Old listeners are removed first so that repeated SetVideo calls do not stack handlers.
        GetComponentInChildren<Button>().onClick.RemoveAllListeners();
        GetComponentInChildren<Button>().onClick.AddListener(() => {
            action();
            WatchThis(displayVideo);
        });
    }
    public void WatchThis(DisplayVideo displayVideo) {
        IsNew.gameObject.SetActive(!displayVideo.GetIsWatch);
    }
}
