/*
 * Creates short-lived GameObjects that play a clip once and are destroyed after the clip's length.
 * PlayAudioClip parents the object under "AudioSourceObj" and plays only while that object's
 * MyAudioSource flag is on. UiPlayAudioClip always plays, under the "sound" object.
 */
using UnityEngine;

namespace AssemblyCSharp
{
    public class MySoundManage : MonoBehaviour
    {
        public MySoundManage()
        {
        }

        /// <summary>
        /// 播放声音
        /// </summary>
        /// <param name="clip">AudioClip</param>
        /// <param name="position">声音播放的位置</param>
        /// <param name="volume">声音的大小</param>
        /// <returns></returns>
        public static AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
        {
            // Returns null without playing anything when the flag is off, so callers must allow
            // for a null source.
            if (GameObject.Find("AudioSourceObj").GetComponent<MyAudioSource>().soundmanage_isback)
            {
                GameObject go = new GameObject("One shot audio");
                go.transform.position = position;

                go.transform.parent = GameObject.Find("AudioSourceObj").transform;

                AudioSource source = go.AddComponent<AudioSource>();
                source.clip = clip;
                source.volume = volume;

                source.Play();

                // The delay is clip.length in seconds, so the object outlives the sound only if
                // playback starts at once.
                GameObject.Destroy(go, clip.length);
                return source;
            }
            return null;
        }


        public static AudioSource UiPlayAudioClip(AudioClip clip, Vector3 position, float volume)
        {
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;

            go.transform.parent = GameObject.Find("sound").transform;

            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;

            source.Play();


            GameObject.Destroy(go, clip.length);
            return source;

        }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }


    }

}
