/*
 * Audio singleton that is kept across scene loads and starts each song. Every start method starts
 * Timer, plays a clip once on soundManagerAudio and calls a rush method on MrClickManager; the
 * random variants pick the clip and its call together. The mute setting lives in PlayerPrefs and
 * is applied to the AudioSource every frame. Escape pauses the game by setting Time.timeScale to
 * 0, pausing the audio and showing exitMenu. A second press before the counter resets quits the
 * application, and Play undoes the pause.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundManager : MonoBehaviour
{
    /// <summary>
    /// Stored in PlayerPrefs under Sound, with a default of 0. Update mutes on 1 and unmutes on 0;
    /// any other value leaves mute as it was.
    /// </summary>
    public int sound {
        set { PlayerPrefs.SetInt("Sound", value); }
        get { return PlayerPrefs.GetInt("Sound", 0); }
    }

    /// <summary>
    /// Stored in PlayerPrefs under AllMusicPack, with a default of 0. Each set writes straight to
    /// PlayerPrefs.
    /// </summary>
    public int allMusicPack {
        set { PlayerPrefs.SetInt("AllMusicPack", value); }
        get { return PlayerPrefs.GetInt("AllMusicPack", 0); }
    }

    private int exitCountValue = 0; //esc를 두번 눌렀는지의 여부 확인을 위한 변수

    public static SoundManager instance = null;
    public AudioSource soundManagerAudio;
    public AudioClip a1;
    public AudioClip a2;
    public AudioClip a3;
    public AudioClip a4;
    public AudioClip a5;
    public AudioClip a6;
    public AudioClip a7;
    public AudioClip n1;
    public AudioClip n2;
    public AudioClip n3;
    public AudioClip n4;
    public AudioClip n5;
    public AudioClip n6;
    public AudioClip n7;

    public static bool aRandom;
    public static bool a1bool;
    public static bool a2bool;
    public static bool a3bool;
    public static bool a4bool;
    public static bool a5bool;
    public static bool a6bool;
    public static bool a7bool;

    public static bool nRandom;
    public static bool n1bool;
    public static bool n2bool;
    public static bool n3bool;
    public static bool n4bool;
    public static bool n5bool;
    public static bool n6bool;
    public static bool n7bool;

    public GameObject exitMenu;


    void Awake() 
    { 
        if (instance == null) //instance가 null. 즉, 시스템상에 존재하고있지 않을때
        { 
            instance = this; //내자신을 instance로 넣어줍니다.
        }
        else if(instance != this) //instance가 내가 아니라면 이미 instance가 하나 존재하고 있다는 의미
        { 
            Destroy(gameObject); //둘 이상 존재하면 안되는 객체이니 방금 AWake된 자신을 삭제
        }

        DontDestroyOnLoad(gameObject); //준비했던 method, 씬이 전환되더라도 파괴되지 않는다.
    }
    void Start()
    {
        // Set once here. Because this object is kept across scene loads, Start does not run again
        // for later scenes.
        Application.targetFrameRate = 60;
        soundManagerAudio=GetComponent<AudioSource>();
    }

    /// <summary>
    /// Timer starts before the clip plays, so the elapsed time Timer shows is measured from the
    /// start of the song.
    /// </summary>
    public void A1Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a1);
        MrClickManager.instance.A1RushCall();
    }
    public void A2Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a2);
        MrClickManager.instance.A2RushCall();
    }
    public void A3Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a3);
        MrClickManager.instance.A3RushCall();
    }
    public void A4Start()
    {
         Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a4);
        MrClickManager.instance.A4RushCall();
    }
    public void A5Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a5);
        MrClickManager.instance.A2RushCall();
    }
    public void A6Start()
    {
         Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a6);
        MrClickManager.instance.A6RushCall();
    }
    public void A7Start()
    {
         Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(a7);
        MrClickManager.instance.A2RushCall();
    }
    
        /// <summary>
        /// Range(0, 7) gives 0..6, one value per a-clip. Each case pairs its clip with the same
        /// MrClickManager call as the matching A*Start method.
        /// </summary>
        public void ArandomStart()
    {
        Timer.instance.StartTime();
            switch(Random.Range(0, 7))
            {
                case 0:
                    soundManagerAudio.PlayOneShot(a1);
                    MrClickManager.instance.A1RushCall();
                    break;
                case 1:
                    soundManagerAudio.PlayOneShot(a2);
                    MrClickManager.instance.A2RushCall();
                    break;
                case 2:
                    soundManagerAudio.PlayOneShot(a3);
                    MrClickManager.instance.A3RushCall();
                    break;
                case 3:
                    soundManagerAudio.PlayOneShot(a4);
                    MrClickManager.instance.A4RushCall();
                    break;
                case 4:
                    soundManagerAudio.PlayOneShot(a5);
                    MrClickManager.instance.A2RushCall();
                    break;
                case 5:
                    soundManagerAudio.PlayOneShot(a6);
                    MrClickManager.instance.A6RushCall();
                    break;
                case 6:
                    soundManagerAudio.PlayOneShot(a7);
                    MrClickManager.instance.A2RushCall();
                    break;
            }
    }

    public void N1Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n1);
        MrClickManager.instance.N1RushCall();
    }
    public void N2Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n2);
        MrClickManager.instance.N2RushCall();
    }
    public void N3Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n3);
        MrClickManager.instance.N3RushCall();
    }
    public void N4Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n4);
        MrClickManager.instance.N4RushCall();
    }
    public void N5Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n5);
        MrClickManager.instance.N5RushCall();
    }
    public void N6Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n6);
        MrClickManager.instance.N6RushCall();
    }
    public void N7Start()
    {
        Timer.instance.StartTime();
        soundManagerAudio.PlayOneShot(n7);
        MrClickManager.instance.N7RushCall();
    }


    /// <summary>
    /// Range(0, 6) gives 0..5, so the pick is among n1 to n6, each paired with its own N rush call.
    /// </summary>
    public void NrandomStart()
    {
         Timer.instance.StartTime();
        switch(Random.Range(0, 6))
        {
            case 0:
                soundManagerAudio.PlayOneShot(n1);
                MrClickManager.instance.N1RushCall();
                break;
            case 1:
                soundManagerAudio.PlayOneShot(n2);
                MrClickManager.instance.N2RushCall();
                break;
            case 2:
                soundManagerAudio.PlayOneShot(n3);
                MrClickManager.instance.N3RushCall();
                break;
            case 3:
                soundManagerAudio.PlayOneShot(n4);
                MrClickManager.instance.N4RushCall();
                break;
            case 4:
                soundManagerAudio.PlayOneShot(n5);
                MrClickManager.instance.N5RushCall();
                break;
            case 5:
                soundManagerAudio.PlayOneShot(n6);
                MrClickManager.instance.N6RushCall();
                break;
        }
    }
    public void Play() //일시정지한 음악 플레이
        {
            // Restores normal time, so Invoke and Timer's Time.time-based count run again. The
            // Escape counter is not reset here.
            Time.timeScale = 1;
            exitMenu.SetActive(false);
            soundManagerAudio.UnPause();
        }
    public void Exit() // 종료하기
    {
        Application.Quit();
    }


    void Update()
    {
        // Checked every frame, so a change to the stored setting takes effect on the next frame
        // without a reload.
        if(sound==1)
        {
            soundManagerAudio.mute=true;
        }
        else if(sound==0)
        {
            soundManagerAudio.mute=false;
        }
        // Every press pauses the game and shows the menu, including the press that then quits.
        if (Input.GetKeyDown("escape"))
        {
            Time.timeScale = 0;
            soundManagerAudio.Pause();
            exitMenu.SetActive(true);
        
            exitCountValue++;
            // Only the first press in a window schedules the reset, so a second press inside that
            // window sees exitCountValue 2 and quits. Invoke runs on scaled time, and timeScale
            // was just set to 0, so the reset waits until Play restores time; while the menu stays
            // open, the next Escape quits.
            if (!IsInvoking("disable_DoubleClick"))
            {
                Invoke("disable_DoubleClick", 0.3f);
            }

            if (exitCountValue == 2)
            {
                CancelInvoke("disable_DoubleClick");
                Application.Quit();
            }
        }
    }
    /// <summary>
    /// Runs when the Invoke fires and sets the press count back to zero, closing the double-press
    /// window.
    /// </summary>
    void disable_DoubleClick()
    {
    exitCountValue = 0;
    }
}
