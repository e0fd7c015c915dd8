using UnityEngine;


public class MyAudioSource : MonoBehaviour
{

    public bool soundmanage_isback = true;
    public MyAudioSource()
    {
    }

	  void Start()
    {
        // Resets the flag at Start, overriding the inspector value and any setsound call made
        // before Start.
        soundmanage_isback = true;
    }

    // Update is called once per frame
    void Update()
    {
    }

	//是否播放声音设置
    public void setsound(bool isback)
    {
        soundmanage_isback = isback;
    }
}
