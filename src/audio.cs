/*
 * Controls a clip player with play and pause buttons, a progress slider and three pages cycled by
 * next and last. Update keeps the slider in step with playback, rewinds when the clip nears its
 * end, and seeks when the user releases the slider named Slider (2). Each page in planes lines up
 * with the clip at the same index in impact.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class audio : MonoBehaviour
{
    public AudioSource audiofile;
    public GameObject player;
    public GameObject pause;
    public Slider processScroll;
    public AudioClip[] impact;
    public GameObject aim;
    public GameObject canvas;
    public GameObject[] planes;
    /// <summary>
    /// Static, so shared by every instance and kept across scene loads: i is the index next shows
    /// and j the one last shows, starting at 2 and 0.
    /// </summary>
    static int i = 2;
    static int j = 0;
    public GameObject[] hidePai;
    // Use this for initialization
    void Start()
    {
        audiofile = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (audiofile.isPlaying)
        {
            processScroll.value = audiofile.time / audiofile.clip.length;
        }
        // Within half a second of the end, e.g. past 59.5 s of a 60 s clip, playback stops and
        // resets to the start with the play button shown.
        if ((audiofile.clip.length - audiofile.time) < 0.5)
        {
            player.SetActive(true);
            pause.SetActive(false);
            audiofile.Stop();
            processScroll.value = 0;
            audiofile.time = 0;
        }
        if (Input.GetMouseButtonDown(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.name == "Slider (2)")
            {
                audiofile.Pause();
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.name == "Slider (2)")
            {
                audiofile.Play();
                // Seeks to the slider fraction of the clip: 0.25 on a 120 s clip starts at 30 s.
                audiofile.time = processScroll.value * audiofile.clip.length;
                player.SetActive(false);
                pause.SetActive(true);
            }
        }
    }
    public void play()
    {
        if (!audiofile.isPlaying)
        {
            audiofile.Play();
            player.SetActive(false);
            pause.SetActive(true);
        }
    }
    public void Pause()
    {
        if (audiofile.isPlaying)
        {
            audiofile.Pause();
            player.SetActive(true);
            pause.SetActive(false);
        }
    }
    public void drag()
    {
    }
    public void next()
    {
        foreach (GameObject plane in planes)
        {
            plane.SetActive(false);
        }
        planes[i].SetActive(true);
        audiofile.clip = impact[i];
        player.SetActive(true);
        pause.SetActive(false);
        processScroll.value = 0;
        audiofile.time = 0;
        // After showing page 2, i wraps to 0 and j becomes 1, so last then shows page 1; the wrap
        // values assume exactly three entries.
        i++;
        j++;
        if (i == 3)
        {
            i = 0;
        }
        if (j == 3)
        {
            j = 0;
        }
    }
    public void last()
    {
        foreach (GameObject plane in planes)
        {
            plane.SetActive(false);
        }
        planes[j].SetActive(true);
        audiofile.clip = impact[j];
        player.SetActive(true);
        pause.SetActive(false);
        processScroll.value = 0;
        audiofile.time = 0;
        j--;
        i--;
        if (j == -1)
        {
            j = 2;
        }
        if (i == -1)
        {
            i = 2;
        }
    }
    public void back()
    {
        this.gameObject.SetActive(false);
        processScroll.value = 0;
        audiofile.time = 0;
        player.SetActive(true);
        pause.SetActive(false);
        canvas.SetActive(false);
    }
}
