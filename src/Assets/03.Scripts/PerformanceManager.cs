/*
 * Runs the stage around one play session: Start opens the curtains, begins a looping random move
 * on mrClickAnimator, and begins a dialogue line every thirty seconds. After the curtains open, it
 * picks the opening dialogue from the static TitleManager.challengeCount and nightmareModeOn
 * values, and in nightmare mode it calls MrClickManager instead of speaking. Closing the curtains
 * either shows GameManager's end menu with the score or, after a nightmare clear, loads scene 2.
 * The two loops are coroutines that restart themselves by name, so StopCoroutine with the same
 * string can end them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PerformanceManager : MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps its value across scene loads. It is read here and by Timer: when true,
    /// no opening dialogue is spoken and the timer stops counting at 120 seconds.
    /// </summary>
    public static bool nightmareModeOn;

    /// <summary>
    /// Stop flag for the MRClickAnimation1 loop: once it is true, each pass ends without starting
    /// another. In this class only Start sets it back to false.
    /// </summary>
    public bool mrClickAnimationBool;
    public Animator mrClickAnimator;
    public Animator curtainsAnimator;
    public Animator lightAnimator;
    public GameObject curtainLight;
    public GameObject curtainCanvas;

    /// <summary>
    /// Opening lines for the milestone values of challengeCount (1 to 5, 10, 30, 50, 100). The five
    /// 5Over entries are the random pool used for every other count.
    /// </summary>
    public DialogueTrigger tutorial_Dialogue;
    public DialogueTrigger challengeCount2_Dialogue;
    public DialogueTrigger challengeCount3_Dialogue;
    public DialogueTrigger challengeCount4_Dialogue;
    public DialogueTrigger challengeCount5_Dialogue;
    public DialogueTrigger challengeCount10_Dialogue;
    public DialogueTrigger challengeCount30_Dialogue;
    public DialogueTrigger challengeCount50_Dialogue;
    public DialogueTrigger challengeCount100_Dialogue;
    public DialogueTrigger challengeCount5Over1_Dialogue;
    public DialogueTrigger challengeCount5Over2_Dialogue;
    public DialogueTrigger challengeCount5Over3_Dialogue;
    public DialogueTrigger challengeCount5Over4_Dialogue;
    public DialogueTrigger challengeCount5Over5_Dialogue;

    /// <summary>
    /// Pool of eleven lines that RandomDialogue picks from.
    /// </summary>
    public DialogueTrigger randomText1;
    public DialogueTrigger randomText2;
    public DialogueTrigger randomText3;
    public DialogueTrigger randomText4;
    public DialogueTrigger randomText5;
    public DialogueTrigger randomText6;
    public DialogueTrigger randomText7;
    public DialogueTrigger randomText8;
    public DialogueTrigger randomText9;
    public DialogueTrigger randomText10;
    public DialogueTrigger randomText11;

    /// <summary>
    /// Points at the first PerformanceManager to wake. Later copies in the same scene leave it
    /// unchanged.
    /// </summary>
    public static PerformanceManager instance = null;
    void Awake()
    {   
        // The static reference outlives a scene load. Once the old object is destroyed, Unity's
        // overloaded == treats it as null, so the copy in the next scene takes over.
        if (instance != null) 
        {
            return;
        }

        instance = this;
    }
    void Start() 
    {
        mrClickAnimationBool = false;

        // GetComponent on the inspector reference returns the component of that type on the same
        // GameObject. Each field below is resolved this way from the object it was given.
        mrClickAnimator = mrClickAnimator.GetComponent<Animator>();
        curtainsAnimator = curtainsAnimator.GetComponent<Animator>();
        lightAnimator = lightAnimator.GetComponent<Animator>();

        tutorial_Dialogue=tutorial_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount2_Dialogue=challengeCount2_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount3_Dialogue=challengeCount3_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount4_Dialogue=challengeCount4_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5_Dialogue=challengeCount5_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount10_Dialogue=challengeCount10_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount30_Dialogue=challengeCount30_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount50_Dialogue=challengeCount50_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount100_Dialogue=challengeCount100_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5Over1_Dialogue=challengeCount5Over1_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5Over2_Dialogue=challengeCount5Over2_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5Over3_Dialogue=challengeCount5Over3_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5Over4_Dialogue=challengeCount5Over4_Dialogue.GetComponent<DialogueTrigger>();
        challengeCount5Over5_Dialogue=challengeCount5Over5_Dialogue.GetComponent<DialogueTrigger>();

        randomText1=randomText1.GetComponent<DialogueTrigger>();
        randomText2=randomText2.GetComponent<DialogueTrigger>();
        randomText3=randomText3.GetComponent<DialogueTrigger>();
        randomText4=randomText4.GetComponent<DialogueTrigger>();
        randomText5=randomText5.GetComponent<DialogueTrigger>();
        randomText6=randomText6.GetComponent<DialogueTrigger>();
        randomText7=randomText7.GetComponent<DialogueTrigger>();
        randomText8=randomText8.GetComponent<DialogueTrigger>();
        randomText9=randomText9.GetComponent<DialogueTrigger>();
        randomText10=randomText10.GetComponent<DialogueTrigger>();
        randomText11=randomText11.GetComponent<DialogueTrigger>();

        // The curtain coroutine is started by reference and runs once. The two loops are started
        // by name so that StopCoroutine with the same string can end them.
        StartCoroutine(CurtainOpenAnimationStart());
        StartCoroutine("MRClickAnimation1");

        StartCoroutine("RandomDialogue");
    }

    public void mrClickLeftUp() 
    {
        mrClickAnimator.SetTrigger("leftup");
    }
    public void mrClickRightUp() 
    {
        mrClickAnimator.SetTrigger("rightup");
    }
    public void mrClickMess() 
    {
        mrClickAnimator.SetTrigger("mess");
    }
    public void mrClickMess2() 
    {
        mrClickAnimator.SetTrigger("mess2");
    }
    public void mrClickIdle() 
    {
        mrClickAnimator.SetTrigger("Idle");
    }
    public void mrClickJump() 
    {
        mrClickAnimator.SetTrigger("Jump");
    }
    public void mrClickClockwiserot()
    {
        mrClickAnimator.SetTrigger("Clockwiserot");
    }
    public void mrClickCounterClockwise()
    {
        mrClickAnimator.SetTrigger("CounterClockwise");
    }
    /// <summary>
    /// Sets the flag, returns the animator to Idle, then stops the named loop. Because the flag
    /// stays true, a later MRClickAnimation call plays just one move and ends.
    /// </summary>
    public void mrClickAnimationStop()
    {
        mrClickAnimationBool=true;
        mrClickIdle();
        StopCoroutine("MRClickAnimation1");

    }
    /// <summary>
    /// Starts the loop by name again. It only keeps repeating while mrClickAnimationBool is false.
    /// </summary>
    public void MRClickAnimation()
    {
        StartCoroutine("MRClickAnimation1");
    }

    /// <summary>
    /// Waits three seconds, then sets one random trigger. Integer Random.Range excludes its upper
    /// bound, so Range(1, 8) gives 1..7, one value per case. Instead of looping, it then starts a
    /// fresh copy of itself, so each pass is a separate named coroutine.
    /// </summary>
    IEnumerator MRClickAnimation1()
    {
        yield return new WaitForSeconds(3f);
        switch(Random.Range(1, 8))
        {
            case 1:
                mrClickLeftUp();
                break;
            case 2:
                mrClickRightUp();
                break;
            case 3:
                mrClickJump();
                break;
            case 4:
                mrClickMess();
                break;
            case 5:
                mrClickMess2();
                break;
            case 6:
                mrClickClockwiserot();
                break;
            case 7:
                mrClickCounterClockwise();
                break;
        }
            if(mrClickAnimationBool==false)
            {
                StartCoroutine("MRClickAnimation1");
            }
    }
    /// <summary>
    /// Waits two seconds, opens the curtains and hides curtainLight. It then waits two more
    /// seconds, so the opening dialogue starts after the curtain animation has had time to play.
    /// </summary>
    IEnumerator CurtainOpenAnimationStart()
    {
        yield return new WaitForSeconds(2f);
        curtainsAnimator.SetTrigger("CurtainOpen");
        curtainLight.SetActive(false);
    
        yield return new WaitForSeconds(2f);
        // Nightmare mode hands control to MrClickManager. Every dialogue branch below needs
        // nightmareModeOn to be false, so nothing is spoken in that mode.
        if(nightmareModeOn)
        {
            MrClickManager.instance.NightmareModeON();
        }
//튜토리얼 및 여러 도전
        if(TitleManager.challengeCount==1&&nightmareModeOn==false)
        {
            tutorial_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==2&&nightmareModeOn==false)
        {
            challengeCount2_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==3&&nightmareModeOn==false)
        {
            challengeCount3_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==4&&nightmareModeOn==false)
        {
            challengeCount4_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==5&&nightmareModeOn==false)
        {
            challengeCount5_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==10&&nightmareModeOn==false)
        {
            challengeCount10_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==30&&nightmareModeOn==false)
        {
            challengeCount30_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==50&&nightmareModeOn==false)
        {
            challengeCount50_Dialogue.TriggerDialogue();
        }
        else if(TitleManager.challengeCount==100&&nightmareModeOn==false)
        {
            challengeCount100_Dialogue.TriggerDialogue();
        }
        else
        {
                // The else is reached both for counts outside the milestone list and for any count
                // in nightmare mode; this check lets only the first case through. For example,
                // challengeCount 7 picks one of five lines, while challengeCount 3 in nightmare
                // mode picks none.
                if(TitleManager.challengeCount!=1&&TitleManager.challengeCount!=2&&TitleManager.challengeCount!=3&&TitleManager.challengeCount!=4&&TitleManager.challengeCount!=5&&TitleManager.challengeCount!=10&&TitleManager.challengeCount!=30&&TitleManager.challengeCount!=50&&TitleManager.challengeCount!=100&&nightmareModeOn==false)
            {
                  // Range(0, 5) gives 0..4, one value for each 5Over line.
                  switch(Random.Range(0, 5))
            {
                case 0:
                    challengeCount5Over1_Dialogue.TriggerDialogue();
                    break;
                case 1:
                    challengeCount5Over2_Dialogue.TriggerDialogue();
                    break;
                case 2:
                    challengeCount5Over3_Dialogue.TriggerDialogue();
                    break;
                case 3:
                    challengeCount5Over4_Dialogue.TriggerDialogue();
                    break;
                case 4:
                    challengeCount5Over5_Dialogue.TriggerDialogue();
                    break;
            }  
        }
          

        }
    }


    public void CurtainsClose()
    {
        StartCoroutine(CurtainCloseAnimationStart());
    }

    /// <summary>
    /// The end menu waits the same two seconds as the close animation, so it appears once the
    /// curtains have shut. The score is read at that moment, not when CurtainsClose was called.
    /// </summary>
    IEnumerator CurtainCloseAnimationStart()
    {
         curtainsAnimator.SetTrigger("CurtainClose");
        yield return new WaitForSeconds(2f);
            GameManager.instance.EndMenu.SetActive(true);
            GameManager.instance.endScoreText.text="Score : "+GameManager.instance.score;
    }

    public void NightmareModeClearCurtainsClose()
    {
        StartCoroutine(GameClearCurtainCloseAnimation());
    }
    IEnumerator GameClearCurtainCloseAnimation()
    {
        curtainsAnimator.SetTrigger("CurtainClose");
        yield return new WaitForSeconds(2f);
        // Loads by build index, so the scene order in the build settings decides which scene
        // opens.
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Speaks one of eleven lines every thirty seconds: twenty seconds before the line and ten
    /// after. The first line comes twenty seconds after Start. Range(0, 11) gives 0..10, one value
    /// per case.
    /// </summary>
    public IEnumerator RandomDialogue()
    {
        yield return new WaitForSeconds(20f);
            switch(Random.Range(0, 11))
            {
                case 0:
                        randomText1.TriggerDialogue();
                        break;   
                case 1:
                        randomText2.TriggerDialogue();
                        break;   
                case 2:
                        randomText3.TriggerDialogue();
                        break;   
                case 3:
                        randomText4.TriggerDialogue();
                        break;   
                case 4:
                        randomText5.TriggerDialogue();
                        break;   
                case 5:
                        randomText6.TriggerDialogue();
                        break;   
                case 6:
                        randomText7.TriggerDialogue();
                        break;   
                case 7:
                        randomText8.TriggerDialogue();
                        break;   
                case 8:
                        randomText9.TriggerDialogue();
                        break;   
                case 9:
                        randomText10.TriggerDialogue();
                        break;   
                case 10:
                        randomText11.TriggerDialogue();
                        break;   
            }  
            yield return new WaitForSeconds(10f);
            StartCoroutine("RandomDialogue");
    }

    public void ReturnToMain()
    {
        // The interstitial call is made just before the scene load. Index 0 is whatever scene the
        // build settings put first.
        AdMobManager.instance.ShowInterstitialAd();
        SceneManager.LoadScene(0);
    }
    public void Restart()
    {
        // Reloads build index 1 after the interstitial call, the same order as ReturnToMain.
        AdMobManager.instance.ShowInterstitialAd();
        SceneManager.LoadScene(1);
    }
}
