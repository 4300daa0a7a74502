/*
 * Plays named sound cues through two AudioSources, one on the object tagged musicSourse and one on
 * the object tagged musicSourseButton. PlayMusic maps a cue name to one of those sources, loads
 * the matching clip from Resources by name, sets looping and starts playback. Each case looks its
 * source up by tag right before use, so the fields point at whichever tagged object is active in
 * the current scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioManager
{

    /// <summary>
    /// Main cue source, refreshed by GetAudioSource before each use.
    /// </summary>
    public AudioSource musicSourse;
    public AudioSource musicSourseButton;

    #region 获得musicSourse组件
    /*******************
	*  获得musicSourse组件
	*******************/
    private void GetAudioSource()
    {
        // Needs an active object with this tag; FindGameObjectWithTag returns null otherwise and
        // the GetComponent call then throws.
        musicSourse = GameObject.FindGameObjectWithTag("musicSourse").GetComponent<AudioSource>();
    }
    #endregion

    #region 获得musicSourseButton组件
    /*******************
	*  获得musicSourseButton组件
	*******************/
    private void GetAudioSourceForButton()
    {
        musicSourseButton = GameObject.FindGameObjectWithTag("musicSourseButton").GetComponent<AudioSource>();
    }

    #endregion

    #region 播放背景音乐
    /*******************
	*  播放背景音乐
	*******************/

    IEnumerator wait()
    {
        // As an iterator this runs only when started as a coroutine; after a 1.7 second delay it
        // switches the button source to the eButtonBase clip on loop.
        yield return new WaitForSeconds(1.7f);
        GetAudioSourceForButton();
        musicSourseButton.clip = Resources.Load("eButtonBase") as AudioClip;
        musicSourseButton.loop = true;
        musicSourseButton.Play();

    }
    public void PlayMusic(string MusicName)
    {
        // Names not listed here fall through without playing anything. A clip name missing from
        // Resources makes the as-cast yield null, leaving the source with no clip.
        switch (MusicName)
        {
            case "DiLi":
                // Replays whatever clip is already assigned to the main source, once.
                GetAudioSource();
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "WuDao":
                GetAudioSource();
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "ButtonBase":
                // Loop is not set here, so it keeps whatever value an earlier case left.
                GetAudioSource();
                musicSourse.clip = Resources.Load("eButtonStart") as AudioClip;
                musicSourse.Play();
                break;
            case "ButtonBase1":
                GetAudioSourceForButton();
                musicSourseButton.clip = Resources.Load("eButtonBase") as AudioClip;
                musicSourseButton.Play();
                break;
            case "ButtonHit":
                GetAudioSourceForButton();
                musicSourseButton.clip = Resources.Load("eButtonHit") as AudioClip;
                musicSourseButton.loop = false;
                musicSourseButton.Play();
                break;
            case "WaiKuang":
                GetAudioSource();
                musicSourse.clip = Resources.Load("eButtonStart") as AudioClip;
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "Food":
                GetAudioSource();
                musicSourse.clip = Resources.Load("FoodBase") as AudioClip;
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "WuTai":
                GetAudioSource();
                musicSourse.clip = Resources.Load("eButtonStart") as AudioClip;
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "Startfall":
                GetAudioSource();
                musicSourse.clip = Resources.Load("eStartfall") as AudioClip;
                musicSourse.loop = false;
                musicSourse.Play();
                break;
            case "FoodSwitch":
                GetAudioSourceForButton();
                musicSourseButton.clip = Resources.Load("FoodStart") as AudioClip;
                musicSourseButton.loop = false;
                musicSourseButton.Play();
                break;
        }
    }

    #endregion
}
