/*
 * Runs one round of a sixteen-button game. Each button has a counter from 0 to 3 that Update draws
 * as a tint and a number sprite, and each click scores 100 points per counter level before
 * lowering the counter. Clicking a button whose counter is already 0 sends it negative, and Update
 * turns that into the loss of one shared life unless a grace window from the last miss is still
 * open. Each drop in life is handled once through ClickMiss, which takes 500 points, shakes the
 * camera and panel, and fades a heart; at zero lives it starts a lose sequence that closes the
 * curtains a few seconds later. Having all sixteen counters lit at the same time is a second way
 * to lose. Start resets the static counters and flags for each round, coroutines handle the
 * delayed music, grace window and flashing, and the option panel pauses time and audio.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// Holds round state in a mix of instance fields and public statics. The statics keep their values
/// across a scene reload, so Start re-initialises every counter and the life count instead of
/// relying on field initialisers.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the first GameManager that wakes while the slot is empty.
    /// </summary>
    public static GameManager instance = null;

    /// <summary>
    /// Awake runs before any Start in the scene, so other objects' Start methods can already reach
    /// this object through the static field.
    /// </summary>
    void Awake()
    {
        // A later GameManager leaves the stored instance in place. Unity's equality operator
        // treats a destroyed object as null, so once the previous object is gone, the copy in a
        // reloaded scene takes the slot.
        if (instance != null)
        {
            return;
        }
        instance = this;
    }

    // 인앱 결제
    public int normalClear
    {
        // Each read goes straight to PlayerPrefs, so the value is shared across scenes and
        // sessions, and a key that was never written reads as 0.
        get
        {
            return PlayerPrefs.GetInt("NormalClear", 0);
        }

        // Each assignment writes through to PlayerPrefs; the object caches nothing.
        set
        {
            PlayerPrefs.SetInt("NormalClear", value);
        }
    }
    /// <summary>
    /// Same read and write pattern as normalClear, under its own key.
    /// </summary>
    public int nightmareClear
    {
        get
        {
            return PlayerPrefs.GetInt("NightmareClear", 0);
        }

        set
        {
            PlayerPrefs.SetInt("NightmareClear", value);
        }
    }
    /// <summary>
    /// Same read and write pattern as normalClear, under its own key.
    /// </summary>
    public int noAds
    {
        get
        {
            return PlayerPrefs.GetInt("NoAds", 0);
        }

        set
        {
            PlayerPrefs.SetInt("NoAds", value);
        }
    }

    /// <summary>
    /// Static so other classes can read or change it. Start sets it to 3 or 4, and each negative
    /// button counter lowers it by one. Update reacts once per level through the lifeN_state flags.
    /// </summary>
    public static int life; // 버튼 라이프, Life가 0이 되면 라이트가 잠깐꺼졌다 켜지고 라이프 회복
    /// <summary>
    /// Can fall below zero, because each ClickMiss subtracts 500 whatever the current total is.
    /// </summary>
    public int score;

    /// <summary>
    /// True for 1.5 seconds after each ClickMiss. While it is set, a negative button counter costs
    /// no life and stays negative until the flag clears.
    /// </summary>
    bool graceTime;

    /// <summary>
    /// Set the first time every button counter is at least 1 in the same frame. After that the
    /// all-lit lose cannot fire again, and the zero-life branch of Update no longer calls
    /// ClickMiss.
    /// </summary>
    bool allTurnOnLight;

    public Text scoreText;
    public Text endScoreText;

    /// <summary>
    /// Start replaces these with the Animator on the matching lifeN_Image, so the Inspector value
    /// is not the one used.
    /// </summary>
    public Animator life1_Animator;
    public Animator life2_Animator;
    public Animator life3_Animator;
    public Animator life4_Animator;

    /// <summary>
    /// Filled in Start from Btn1 to Btn16. Update tints these to show each counter.
    /// </summary>
    Image btn1_Image;
    Image btn2_Image;
    Image btn3_Image;
    Image btn4_Image;
    Image btn5_Image;
    Image btn6_Image;
    Image btn7_Image;
    Image btn8_Image;
    Image btn9_Image;
    Image btn10_Image;
    Image btn11_Image;
    Image btn12_Image;
    Image btn13_Image;
    Image btn14_Image;
    Image btn15_Image;
    Image btn16_Image;

    /// <summary>
    /// Shown on a button's number overlay for counter values 1, 2 and 3. At value 0 the overlay is
    /// made fully transparent instead.
    /// </summary>
    public Sprite number1;
    public Sprite number2;
    public Sprite number3;

    public Image btn1_number;
    public Image btn2_number;
    public Image btn3_number;
    public Image btn4_number;
    public Image btn5_number;
    public Image btn6_number;
    public Image btn7_number;
    public Image btn8_number;
    public Image btn9_number;
    public Image btn10_number;
    public Image btn11_number;
    public Image btn12_number;
    public Image btn13_number;
    public Image btn14_number;
    public Image btn15_number;
    public Image btn16_number;

    /// <summary>
    /// GraceTimeFlash tints this image so the panel blinks during grace time.
    /// </summary>
    public Image ShakePanel;
    public Animator panelShakeUIAnimator;

    /// <summary>
    /// Used only when a first-challenge round ends with zero lives, through FirstYouLose.
    /// </summary>
    public DialogueTrigger firstYouLose_Dialogue;

    /// <summary>
    /// YouLose picks one of this and Lose1 to Lose9 at random, ten choices in all.
    /// </summary>
    public DialogueTrigger YouLose_Dialogue;

    /// <summary>
    /// Started by ClickMiss for a miss that leaves at least one life, and stopped again by YouLose.
    /// </summary>
    public DialogueTrigger HeartBroken_Dialogue;

    public DialogueTrigger Lose1_Dialogue;
    public DialogueTrigger Lose2_Dialogue;
    public DialogueTrigger Lose3_Dialogue;
    public DialogueTrigger Lose4_Dialogue;
    public DialogueTrigger Lose5_Dialogue;
    public DialogueTrigger Lose6_Dialogue;
    public DialogueTrigger Lose7_Dialogue;
    public DialogueTrigger Lose8_Dialogue;
    public DialogueTrigger Lose9_Dialogue;

    /// <summary>
    /// Start hides these at the beginning of every round.
    /// </summary>
    public GameObject nightmareEffectCanvas;
    public GameObject eyeLightEffect;
    public GameObject leftLightEye;
    public GameObject rightLightEye;

    /// <summary>
    /// Both hidden in Start. OptionPanelOn shows OptionMenu and Resume hides it again.
    /// </summary>
    public GameObject EndMenu;
    public GameObject OptionMenu;

    /// <summary>
    /// Toggle objects. The handlers below keep one of them visible: SoundOn when SoundManager.sound
    /// is 1, SoundOff when it is 0.
    /// </summary>
    public GameObject SoundOff;
    public GameObject SoundOn;

    /// <summary>
    /// Heart icons. HeartActiveFalse hides one two seconds after its animator gets the ClickMiss
    /// trigger, and Update shows all four again whenever life is 4.
    /// </summary>
    public GameObject life1_Image;
    public GameObject life2_Image;
    public GameObject life3_Image;
    public GameObject life4_Image;

    /// <summary>
    /// Start reads the Image from each of these into btnN_Image.
    /// </summary>
    public GameObject Btn1;
    public GameObject Btn2;
    public GameObject Btn3;
    public GameObject Btn4;
    public GameObject Btn5;
    public GameObject Btn6;
    public GameObject Btn7;
    public GameObject Btn8;
    public GameObject Btn9;
    public GameObject Btn10;
    public GameObject Btn11;
    public GameObject Btn12;
    public GameObject Btn13;
    public GameObject Btn14;
    public GameObject Btn15;
    public GameObject Btn16;

    /// <summary>
    /// Start overwrites these, so values set in the Inspector do not carry into play.
    /// </summary>
    public Color white;
    public Color green;
    public Color yellow;
    public Color red;

    /// <summary>
    /// Per-button counters, public static so other code can raise them. Update clamps values of 4
    /// or more down to 3. A click at 0 makes the value -1, which Update turns into a life loss.
    /// </summary>
    public static int btn1_life;
    public static int btn2_life;
    public static int btn3_life;
    public static int btn4_life;
    public static int btn5_life;
    public static int btn6_life;
    public static int btn7_life;
    public static int btn8_life;
    public static int btn9_life;
    public static int btn10_life;
    public static int btn11_life;
    public static int btn12_life;
    public static int btn13_life;
    public static int btn14_life;
    public static int btn15_life;
    public static int btn16_life;

    /// <summary>
    /// Each flag stays true until Update has reacted to the drop to its level: life4 at 3, life3 at
    /// 2, life2 at 1, life1 at 0 or below. This way ClickMiss runs once per heart even though the
    /// life test repeats every frame.
    /// </summary>
    public bool life1_state = true;
    public bool life2_state = true;
    public bool life3_state = true;
    public bool life4_state = true;

    /// <summary>
    /// Prepares a fresh round. The static counters and life must be reset here because statics keep
    /// their values from the previous round across a scene reload.
    /// </summary>
    void Start()
    { 
        // timeScale is global and survives scene loads. Without this, a round loaded after the
        // option panel froze time would start paused.
        Time.timeScale = 1f;

        nightmareEffectCanvas.SetActive(false);
        eyeLightEffect.SetActive(false);
        leftLightEye.SetActive(false);
        rightLightEye.SetActive(false);

        EndMenu.SetActive(false);
        OptionMenu.SetActive(false);

        // Runs alongside the rest of Start; the music begins 12.3 seconds of scaled time later.
        StartCoroutine(BgmStart());

        // Starts the watchdog that closes a stuck grace window every five seconds for as long as
        // this object runs coroutines.
        StartCoroutine(GraceTimeCheck());

        // The TitleManager value picks three or four lives. With 0 the fourth heart is hidden, and
        // because life then never reaches 4, Update never shows it again. Any other value leaves
        // life at whatever the static held from before.
        if(TitleManager.instance.review == 0)
        {
            life = 3;
            life4_Image.SetActive(false);
        }     
        else if(TitleManager.instance.review == 1)
        {
            life = 4;
        }
        
        // All sixteen counters start unlit, which also keeps the all-lit check from firing on the
        // first frame.
        btn1_life = 0;
        btn2_life = 0;
        btn3_life = 0;
        btn4_life = 0;
        btn5_life = 0;
        btn6_life = 0;
        btn7_life = 0;
        btn8_life = 0;
        btn9_life = 0;
        btn10_life = 0;
        btn11_life = 0;
        btn12_life = 0;
        btn13_life = 0;
        btn14_life = 0;
        btn15_life = 0;
        btn16_life = 0;

        score = 0;

        graceTime = false;

        // Restoring the flags lets each heart react again this round. life4_state must be false
        // with three lives: if it were true, the first Update would see life 3 with the flag set
        // and run ClickMiss at once.
        life1_state = true;
        life2_state = true;
        life3_state = true; 

        if(TitleManager.instance.review == 0)
        {
            life4_state = false;
        }
        else if(TitleManager.instance.review == 1)
        {
            life4_state = true;
        }
        // 이 두개는 씬 리로드하면 turelight작동이 안되서 별도로 만듬

        allTurnOnLight = false;

        // Each reassignment looks up the first component of that type on the same GameObject, so
        // the field ends up pointing at that component.
        scoreText = scoreText.GetComponent<Text>();
        endScoreText = endScoreText.GetComponent<Text>();

        panelShakeUIAnimator = panelShakeUIAnimator.GetComponent<Animator>();

        // The heart animators come from the heart images, not from the Inspector fields.
        life1_Animator = life1_Image.GetComponent<Animator>();
        life2_Animator = life2_Image.GetComponent<Animator>();
        life3_Animator = life3_Image.GetComponent<Animator>();
        life4_Animator = life4_Image.GetComponent<Animator>(); // 처음에 3 죽을때 4개 남으니까



        // Same lookup as above: each dialogue field resolves to the first DialogueTrigger on its
        // own GameObject.
        firstYouLose_Dialogue = firstYouLose_Dialogue.GetComponent<DialogueTrigger>();

        YouLose_Dialogue = YouLose_Dialogue.GetComponent<DialogueTrigger>();

        Lose1_Dialogue = Lose1_Dialogue.GetComponent<DialogueTrigger>();
        Lose2_Dialogue = Lose2_Dialogue.GetComponent<DialogueTrigger>();
        Lose3_Dialogue = Lose3_Dialogue.GetComponent<DialogueTrigger>();
        Lose4_Dialogue = Lose4_Dialogue.GetComponent<DialogueTrigger>();
        Lose5_Dialogue = Lose5_Dialogue.GetComponent<DialogueTrigger>();
        Lose6_Dialogue = Lose6_Dialogue.GetComponent<DialogueTrigger>();
        Lose7_Dialogue = Lose7_Dialogue.GetComponent<DialogueTrigger>();
        Lose8_Dialogue = Lose8_Dialogue.GetComponent<DialogueTrigger>();
        Lose9_Dialogue = Lose9_Dialogue.GetComponent<DialogueTrigger>();

        ShakePanel = ShakePanel.GetComponent<Image>();

        // Number overlays whose sprite and alpha Update changes every frame.
        btn1_number = btn1_number.GetComponent<Image>();
        btn2_number = btn2_number.GetComponent<Image>();
        btn3_number = btn3_number.GetComponent<Image>();
        btn4_number = btn4_number.GetComponent<Image>();
        btn5_number = btn5_number.GetComponent<Image>();
        btn6_number = btn6_number.GetComponent<Image>();
        btn7_number = btn7_number.GetComponent<Image>();
        btn8_number = btn8_number.GetComponent<Image>();
        btn9_number = btn9_number.GetComponent<Image>();
        btn10_number = btn10_number.GetComponent<Image>();
        btn11_number = btn11_number.GetComponent<Image>();
        btn12_number = btn12_number.GetComponent<Image>();
        btn13_number = btn13_number.GetComponent<Image>();
        btn14_number = btn14_number.GetComponent<Image>();
        btn15_number = btn15_number.GetComponent<Image>();
        btn16_number = btn16_number.GetComponent<Image>();

        // The tint targets for Update, one per button, in the same order as the counters.
        btn1_Image = Btn1.GetComponent<Image>();
        btn2_Image = Btn2.GetComponent<Image>();
        btn3_Image = Btn3.GetComponent<Image>();
        btn4_Image = Btn4.GetComponent<Image>();
        btn5_Image = Btn5.GetComponent<Image>();
        btn6_Image = Btn6.GetComponent<Image>();
        btn7_Image = Btn7.GetComponent<Image>();
        btn8_Image = Btn8.GetComponent<Image>();
        btn9_Image = Btn9.GetComponent<Image>();
        btn10_Image = Btn10.GetComponent<Image>();
        btn11_Image = Btn11.GetComponent<Image>();
        btn12_Image = Btn12.GetComponent<Image>();
        btn13_Image = Btn13.GetComponent<Image>();
        btn14_Image = Btn14.GetComponent<Image>();
        btn15_Image = Btn15.GetComponent<Image>();
        btn16_Image = Btn16.GetComponent<Image>();

        // These are the tints Update applies to buttons at counter values 0 to 3.
        white = new Color(255, 255, 255, 255);
        green = new Color(0, 255, 0, 255);
        yellow = new Color(255, 255, 0, 255);
        red = new Color(255, 0, 0, 255);
    }

    /// <summary>
    /// Runs every frame in three stages, and the order matters. First the life check reacts to a
    /// life value lowered in an earlier frame, then the all-lit check may end the round, then each
    /// button's counter is either charged as a life loss or drawn. A life lost in the button stage
    /// is therefore handled on the next frame.
    /// </summary>
    void Update()
    {
        // The score text is rebuilt every frame, so changes from clicks and ClickMiss appear
        // without any other call.
        scoreText.text = "Score : " + score;
        
        // 버튼 목숨
        if (life == 4)
        {
            // While life is 4 all hearts stay visible, which undoes any earlier hide by
            // HeartActiveFalse.
            life1_Image.SetActive(true);
            life2_Image.SetActive(true);
            life3_Image.SetActive(true);
            life4_Image.SetActive(true);
        }
        else if (life == 3 && life4_state)
        {
            // Clearing the flag before ClickMiss makes this branch fire only once for the 4-to-3
            // loss. If two lives go in one frame, say 4 to 2, only the life3 branch runs, so
            // ClickMiss and its 500-point penalty happen once.
            life4_state = false;

            ClickMiss();
        }
        else if (life == 2 && life3_state)
        {
            life3_state = false;

            ClickMiss();
        }
        else if (life == 1 && life2_state)
        {
            life2_state = false;

            ClickMiss();
        }
        else if (life <= 0 && life1_state)
        {
            if (!allTurnOnLight) // 전부 켜버리면 플래쉬하고 7초뒤에 Youlose같은 대사. "더 늦을 필요는 없었는데"같은 대사
            {
                MrClickManager.instance.StopRush();// 7초동안 갔다가 뒤로 돌아가지 않도록
                // Clamped to 0 because ClickMiss tests life == 0 exactly. Two negative counters in
                // one frame at one life give -1; without the clamp, neither the last heart's
                // animation nor the lose sequence would start.
                life = 0;

                // Clearing every counter here keeps the all-lit check below from also firing after
                // a zero-life loss.
                btn1_life = 0;
                btn2_life = 0;
                btn3_life = 0;
                btn4_life = 0;
                btn5_life = 0;
                btn6_life = 0;
                btn7_life = 0;
                btn8_life = 0;
                btn9_life = 0;
                btn10_life = 0;
                btn11_life = 0;
                btn12_life = 0;
                btn13_life = 0;
                btn14_life = 0;
                btn15_life = 0;
                btn16_life = 0;

                // Cleared before ClickMiss so later frames with life still at 0 do not repeat the
                // lose sequence.
                life1_state = false;

                ClickMiss();
            }
        }

        // Every counter must be 1 or more in the same frame; a single zero or negative counter
        // blocks this. It is checked after the life stage, so a zero-life loss in this frame has
        // already reset the counters.
        if (!allTurnOnLight && btn1_life >= 1 && btn2_life >= 1 && btn3_life >= 1 && btn4_life >= 1 && btn5_life >= 1 && btn6_life >= 1 && btn7_life >= 1 && btn8_life >= 1 && btn9_life >= 1 && btn10_life >= 1 && btn11_life >= 1 && btn12_life >= 1 && btn13_life >= 1 && btn14_life >= 1 && btn15_life >= 1 && btn16_life >= 1)
        {
            // Set first so that later frames cannot start YouLose again.
            allTurnOnLight = true;

            MrClickManager.instance.StopRush();

            // All four heart animators are triggered here without ClickMiss. This path has no
            // score penalty, no grace window and no heart hiding, and the fourth heart's animator
            // is triggered even when only three lives were given.
            life4_Animator.SetTrigger("ClickMiss");
            life3_Animator.SetTrigger("ClickMiss");
            life2_Animator.SetTrigger("ClickMiss");
            life1_Animator.SetTrigger("ClickMiss");

            // Goes straight to YouLose even on the first challenge. In that case YouLose picks no
            // lose line but still closes the curtains after seven seconds.
            StartCoroutine(YouLose());
        }

        // 버튼 0,1,2,3
        if (btn1_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            // A counter below zero means the button was clicked at 0. Each such counter takes one
            // life, so two in one frame take two. During grace time no branch below matches a
            // negative value, so the counter stays negative and is charged on the first frame
            // after graceTime clears.
            life--;
            btn1_life = 0;
        }
        else if (btn1_life == 0)
        {
            // Counter 0 gives a white tint and a fully transparent number overlay.
            btn1_Image.color = white;
            btn1_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn1_life == 1)
        {
            // Counters 1 to 3 select green, yellow or red with the matching number sprite. For
            // example, a counter raised to 2 shows yellow with number2.
            btn1_Image.color = green;
            btn1_number.sprite = number1;
            btn1_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn1_life == 2)
        {
            btn1_Image.color = yellow;
            btn1_number.sprite = number2;
            btn1_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn1_life == 3)
        {
            btn1_Image.color = red;
            btn1_number.sprite = number3;
            btn1_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn1_life >= 4)
        {
            // A counter above 3 is held at 3 and drawn red on the next frame, so raising it past 3
            // gives no extra points when clicked.
            btn1_life = 3;
        }

        // Button 2 follows the same rules as button 1. Each button block runs on its own, so
        // several buttons can cost a life in the same frame.
        if (btn2_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn2_life = 0;
        }
        else if (btn2_life == 0)
        {
            btn2_Image.color = white;
            btn2_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn2_life == 1)
        {
            btn2_Image.color = green;
            btn2_number.sprite = number1;
            btn2_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn2_life == 2)
        {
            btn2_Image.color = yellow;
            btn2_number.sprite = number2;
            btn2_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn2_life == 3)
        {
            btn2_Image.color = red;
            btn2_number.sprite = number3;
            btn2_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn2_life >= 4)
        {
            btn2_life = 3;
        }

        if (btn3_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn3_life = 0;
        }
        else if (btn3_life == 0)
        {
            btn3_Image.color = white;
            btn3_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn3_life == 1)
        {
            btn3_Image.color = green;
            btn3_number.sprite = number1;
            btn3_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn3_life == 2)
        {
            btn3_Image.color = yellow;
            btn3_number.sprite = number2;
            btn3_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn3_life == 3)
        {
            btn3_Image.color = red;
            btn3_number.sprite = number3;
            btn3_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn3_life >= 4)
        {
            btn3_life = 3;
        }

        if (btn4_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn4_life = 0;
        }
        else if (btn4_life == 0)
        {
            btn4_Image.color = white;
            btn4_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn4_life == 1)
        {
            btn4_Image.color = green;
            btn4_number.sprite = number1;
            btn4_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn4_life == 2)
        {
            btn4_Image.color = yellow;
            btn4_number.sprite = number2;
            btn4_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn4_life == 3)
        {
            btn4_Image.color = red;
            btn4_number.sprite = number3;
            btn4_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn4_life >= 4)
        {
            btn4_life = 3;
        }

        if (btn5_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn5_life = 0;
        }
        else if (btn5_life == 0)
        {
            btn5_Image.color = white;
            btn5_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn5_life == 1)
        {
            btn5_Image.color = green;
            btn5_number.sprite = number1;
            btn5_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn5_life == 2)
        {
            btn5_Image.color = yellow;
            btn5_number.sprite = number2;
            btn5_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn5_life == 3)
        {
            btn5_Image.color = red;
            btn5_number.sprite = number3;
            btn5_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn5_life >= 4)
        {
            btn5_life = 3;
        }

        if (btn6_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn6_life = 0;
        }
        else if (btn6_life == 0)
        {
            btn6_Image.color = white;
            btn6_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn6_life == 1)
        {
            btn6_Image.color = green;
            btn6_number.sprite = number1;
            btn6_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn6_life == 2)
        {
            btn6_Image.color = yellow;
            btn6_number.sprite = number2;
            btn6_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn6_life == 3)
        {
            btn6_Image.color = red;
            btn6_number.sprite = number3;
            btn6_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn6_life >= 4)
        {
            btn6_life = 3;
        }

        if (btn7_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn7_life = 0;
        }
        else if (btn7_life == 0)
        {
            btn7_Image.color = white;
            btn7_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn7_life == 1)
        {
            btn7_Image.color = green;
            btn7_number.sprite = number1;
            btn7_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn7_life == 2)
        {
            btn7_Image.color = yellow;
            btn7_number.sprite = number2;
            btn7_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn7_life == 3)
        {
            btn7_Image.color = red;
            btn7_number.sprite = number3;
            btn7_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn7_life >= 4)
        {
            btn7_life = 3;
        }

        if (btn8_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn8_life = 0;
        }
        else if (btn8_life == 0)
        {
            btn8_Image.color = white;
            btn8_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn8_life == 1)
        {
            btn8_Image.color = green;
            btn8_number.sprite = number1;
            btn8_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn8_life == 2)
        {
            btn8_Image.color = yellow;
            btn8_number.sprite = number2;
            btn8_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn8_life == 3)
        {
            btn8_Image.color = red;
            btn8_number.sprite = number3;
            btn8_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn8_life >= 4)
        {
            btn8_life = 3;
        }

        if (btn9_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn9_life = 0;
        }
        else if (btn9_life == 0)
        {
            btn9_Image.color = white;
            btn9_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn9_life == 1)
        {
            btn9_Image.color = green;
            btn9_number.sprite = number1;
            btn9_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn9_life == 2)
        {
            btn9_Image.color = yellow;
            btn9_number.sprite = number2;
            btn9_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn9_life == 3)
        {
            btn9_Image.color = red;
            btn9_number.sprite = number3;
            btn9_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn9_life >= 4)
        {
            btn9_life = 3;
        }

        if (btn10_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn10_life = 0;
        }
        else if (btn10_life == 0)
        {
            btn10_Image.color = white;
            btn10_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn10_life == 1)
        {
            btn10_Image.color = green;
            btn10_number.sprite = number1;
            btn10_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn10_life == 2)
        {
            btn10_Image.color = yellow;
            btn10_number.sprite = number2;
            btn10_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn10_life == 3)
        {
            btn10_Image.color = red;
            btn10_number.sprite = number3;
            btn10_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn10_life >= 4)
        {
            btn10_life = 3;
        }

        if (btn11_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn11_life = 0;
        }
        else if (btn11_life == 0)
        {
            btn11_Image.color = white;
            btn11_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn11_life == 1)
        {
            btn11_Image.color = green;
            btn11_number.sprite = number1;
            btn11_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn11_life == 2)
        {
            btn11_Image.color = yellow;
            btn11_number.sprite = number2;
            btn11_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn11_life == 3)
        {
            btn11_Image.color = red;
            btn11_number.sprite = number3;
            btn11_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn11_life >= 4)
        {
            btn11_life = 3;
        }

        if (btn12_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn12_life = 0;
        }
        else if (btn12_life == 0)
        {
            btn12_Image.color = white;
            btn12_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn12_life == 1)
        {
            btn12_Image.color = green;
            btn12_number.sprite = number1;
            btn12_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn12_life == 2)
        {
            btn12_Image.color = yellow;
            btn12_number.sprite = number2;
            btn12_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn12_life == 3)
        {
            btn12_Image.color = red;
            btn12_number.sprite = number3;
            btn12_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn12_life >= 4)
        {
            btn12_life = 3;
        }

        if (btn13_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn13_life = 0;
        }
        else if (btn13_life == 0)
        {
            btn13_Image.color = white;
            btn13_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn13_life == 1)
        {
            btn13_Image.color = green;
            btn13_number.sprite = number1;
            btn13_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn13_life == 2)
        {
            btn13_Image.color = yellow;
            btn13_number.sprite = number2;
            btn13_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn13_life == 3)
        {
            btn13_Image.color = red;
            btn13_number.sprite = number3;
            btn13_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn13_life >= 4)
        {
            btn13_life = 3;
        }

        if (btn14_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn14_life = 0;
        }
        else if (btn14_life == 0)
        {
            btn14_Image.color = white;
            btn14_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn14_life == 1)
        {
            btn14_Image.color = green;
            btn14_number.sprite = number1;
            btn14_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn14_life == 2)
        {
            btn14_Image.color = yellow;
            btn14_number.sprite = number2;
            btn14_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn14_life == 3)
        {
            btn14_Image.color = red;
            btn14_number.sprite = number3;
            btn14_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn14_life >= 4)
        {
            btn14_life = 3;
        }

        if (btn15_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn15_life = 0;
        }
        else if (btn15_life == 0)
        {
            btn15_Image.color = white;
            btn15_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn15_life == 1)
        {
            btn15_Image.color = green;
            btn15_number.sprite = number1;
            btn15_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn15_life == 2)
        {
            btn15_Image.color = yellow;
            btn15_number.sprite = number2;
            btn15_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn15_life == 3)
        {
            btn15_Image.color = red;
            btn15_number.sprite = number3;
            btn15_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn15_life >= 4)
        {
            btn15_life = 3;
        }

        // The last counter is handled like the others. Because this stage comes after the life
        // check, a life taken here is handled on the next frame.
        if (btn16_life < 0 && !graceTime) // 그레이스타임 중일때는 게임패널만 흔들기. 라이프 안떨어짐
        {
            life--;
            btn16_life = 0;
        }
        else if (btn16_life == 0)
        {
            btn16_Image.color = white;
            btn16_number.color = new Color(0, 0, 0, 0);
        }
        else if (btn16_life == 1)
        {
            btn16_Image.color = green;
            btn16_number.sprite = number1;
            btn16_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn16_life == 2)
        {
            btn16_Image.color = yellow;
            btn16_number.sprite = number2;
            btn16_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn16_life == 3)
        {
            btn16_Image.color = red;
            btn16_number.sprite = number3;
            btn16_number.color = new Color(255, 255, 255, 255);
        }
        else if (btn16_life >= 4)
        {
            btn16_life = 3;
        }
    }

        /// <summary>
        /// Scores 100 points per counter level, then lowers the counter by one. At 3 a click adds
        /// 300 and leaves 2; at 1 it adds 100 and leaves 0. At 0 it scores nothing and leaves -1,
        /// which Update turns into a life loss. Several clicks on a negative counter during grace
        /// time just push it lower, and Update still charges only one life when it resets the
        /// counter to 0.
        /// </summary>
        public void Btn1_Click()
        {
            if (btn1_life == 3)
            {
                score = score + 300;
            }
            else if (btn1_life == 2)
            {
                score = score + 200;
            }
            else if (btn1_life == 1)
            {
                score = score + 100;
            }

            btn1_life--;
        }
        /// <summary>
        /// Same scoring and decrement as Btn1_Click, applied to counter 2.
        /// </summary>
        public void Btn2_Click()
        {
            if (btn2_life == 3)
            {
                score = score + 300;
            }
            else if (btn2_life == 2)
            {
                score = score + 200;
            }
            else if (btn2_life == 1)
            {
                score = score + 100;
            }

            btn2_life--;
        }
        public void Btn3_Click()
        {
            if (btn3_life == 3)
            {
                score = score + 300;
            }
            else if (btn3_life == 2)
            {
                score = score + 200;
            }
            else if (btn3_life == 1)
            {
                score = score + 100;
            }

            btn3_life--;
        }
        public void Btn4_Click()
        {
            if (btn4_life == 3)
            {
                score = score + 300;
            }
            else if (btn4_life == 2)
            {
                score = score + 200;
            }
            else if (btn4_life == 1)
            {
                score = score + 100;
            }

            btn4_life--;
        }
        public void Btn5_Click()
        {
            if (btn5_life == 3)
            {
                score = score + 300;
            }
            else if (btn5_life == 2)
            {
                score = score + 200;
            }
            else if (btn5_life == 1)
            {
                score = score + 100;
            }

            btn5_life--;
        }
        public void Btn6_Click()
        {
            if (btn6_life == 3)
            {
                score = score + 300;
            }
            else if (btn6_life == 2)
            {
                score = score + 200;
            }
            else if (btn6_life == 1)
            {
                score = score + 100;
            }

            btn6_life--;
        }
        public void Btn7_Click()
        {
            if (btn7_life == 3)
            {
                score = score + 300;
            }
            else if (btn7_life == 2)
            {
                score = score + 200;
            }
            else if (btn7_life == 1)
            {
                score = score + 100;
            }

            btn7_life--;
        }
        public void Btn8_Click()
        {
            if (btn8_life == 3)
            {
                score = score + 300;
            }
            else if (btn8_life == 2)
            {
                score = score + 200;
            }
            else if (btn8_life == 1)
            {
                score = score + 100;
            }

            btn8_life--;
        }
        public void Btn9_Click()
        {
            if (btn9_life == 3)
            {
                score = score + 300;
            }
            else if (btn9_life == 2)
            {
                score = score + 200;
            }
            else if (btn9_life == 1)
            {
                score = score + 100;
            }

            btn9_life--;
        }
        public void Btn10_Click()
        {
            if (btn10_life == 3)
            {
                score = score + 300;
            }
            else if (btn10_life == 2)
            {
                score = score + 200;
            }
            else if (btn10_life == 1)
            {
                score = score + 100;
            }

            btn10_life--;
        }
        public void Btn11_Click()
        {
            if (btn11_life == 3)
            {
                score = score + 300;
            }
            else if (btn11_life == 2)
            {
                score = score + 200;
            }
            else if (btn11_life == 1)
            {
                score = score + 100;
            }

            btn11_life--;
        }
        public void Btn12_Click()
        {
            if (btn12_life == 3)
            {
                score = score + 300;
            }
            else if (btn12_life == 2)
            {
                score = score + 200;
            }
            else if (btn12_life == 1)
            {
                score = score + 100;
            }

            btn12_life--;
        }
        public void Btn13_Click()
        {
            if (btn13_life == 3)
            {
                score = score + 300;
            }
            else if (btn13_life == 2)
            {
                score = score + 200;
            }
            else if (btn13_life == 1)
            {
                score = score + 100;
            }

            btn13_life--;
        }
        public void Btn14_Click()
        {
            if (btn14_life == 3)
            {
                score = score + 300;
            }
            else if (btn14_life == 2)
            {
                score = score + 200;
            }
            else if (btn14_life == 1)
            {
                score = score + 100;
            }

            btn14_life--;
        }
        public void Btn15_Click()
        {
            if (btn15_life == 3)
            {
                score = score + 300;
            }
            else if (btn15_life == 2)
            {
                score = score + 200;
            }
            else if (btn15_life == 1)
            {
                score = score + 100;
            }

            btn15_life--;
        }
        /// <summary>
        /// Same scoring and decrement as Btn1_Click, applied to the last counter.
        /// </summary>
        public void Btn16_Click()
        {
            if (btn16_life == 3)
            {
                score = score + 300;
            }
            else if (btn16_life == 2)
            {
                score = score + 200;
            }
            else if (btn16_life == 1)
            {
                score = score + 100;
            }

            btn16_life--;
        }

        /// <summary>
        /// Opens a 1.5-second window in scaled time during which negative counters cost no life,
        /// and starts the panel flash alongside it. If ClickMiss runs again inside the window, the
        /// earlier coroutine still clears the flag when its own wait ends, so the later window can
        /// end early.
        /// </summary>
        IEnumerator GraceTime()
        {
            graceTime = true;

            StartCoroutine(GraceTimeFlash());

            yield return new WaitForSeconds(1.5f);

            graceTime = false;
        }

        IEnumerator GraceTimeCheck() // 혹시모를 그레이스타임이 끝나지 않는 경우 대비
        {
            // Every five seconds of scaled time, any grace window still open is closed, even one
            // that started a moment earlier.
            yield return new WaitForSeconds(5f);

            if (graceTime)
            {
                graceTime = false;
            }

            // Starts a new copy of itself as this one finishes, so the check repeats for the rest
            // of the round.
            StartCoroutine(GraceTimeCheck());
        }

        /// <summary>
        /// Handles one lost life. Update calls it after lowering life, so life already holds the
        /// new count, and each branch below names the heart that was just lost: 3 means the fourth
        /// heart, 0 means the first and ends the round. The 500-point penalty, grace window and
        /// camera shake apply whatever the life value is.
        /// </summary>
        public void ClickMiss()
        {
            score = score - 500; // 점수 깎기, 판자 흔들기

            // The grace window starts after life has already dropped. It holds back the next
            // negative counter for 1.5 seconds instead of letting it cost another life at once.
            StartCoroutine(GraceTime());

            CameraShake.instance.StartShake();

            if (life >= 1) // 마지막 life일때 youlose 별도 출력, 대사 이동.
            {
                // While lives remain, any challenge-count dialogue still running is stopped so the
                // heartbroken line can play in its place.
                PerformanceManager.instance.challengeCount2_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount3_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount4_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount5_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount10_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount30_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount50_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount100_Dialogue.StopDialogue();

                PerformanceManager.instance.challengeCount5Over1_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount5Over2_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount5Over3_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount5Over4_Dialogue.StopDialogue();
                PerformanceManager.instance.challengeCount5Over5_Dialogue.StopDialogue();

                // Plays only when a life remains. The zero-life case gets its lose dialogue from
                // FirstYouLose or YouLose instead.
                HeartBroken_Dialogue.TriggerDialogue();
            }

        // The panel shake plays on every miss, including the last one.
        panelShakeUIAnimator.SetTrigger("ClickMiss");

        // A life of 4 or below 0 matches no branch, so no heart animates or hides.
        if (life == 3)
        {
            life4_Animator.SetTrigger("ClickMiss");
            StartCoroutine(HeartActiveFalse());
        }
        else if (life == 2)
        {
            life3_Animator.SetTrigger("ClickMiss");
            StartCoroutine(HeartActiveFalse());
        }
        else if (life == 1)
        {
            life2_Animator.SetTrigger("ClickMiss");
            StartCoroutine(HeartActiveFalse());
        }
        else if (life == 0)
        {
            // Only this branch leads on to ending the round.
            life1_Animator.SetTrigger("ClickMiss");
            StartCoroutine(HeartActiveFalse());


            if (TitleManager.challengeCount == 1) // 첫 도전일때 특별대사
            {
                StartCoroutine(FirstYouLose());
            }
            else // life0이되면 별도 대사, 일정시간 뒤 endmenu, 일정시간 뒤 커튼올리기
            {
                StartCoroutine(YouLose());
            }
        }
    }

        /// <summary>
        /// Reads life before the two-second wait and hides the heart for that value, so a change to
        /// life during the wait does not change which heart goes. The delay lets the heart's
        /// ClickMiss animation run before the object is deactivated, because deactivating it stops
        /// its Animator.
        /// </summary>
        IEnumerator HeartActiveFalse()
        {
          if(life == 2)
          {
            yield return new WaitForSeconds(2);

            life3_Image.SetActive(false);
          }
          else if(life == 1)
          {
            yield return new WaitForSeconds(2);

            life2_Image.SetActive(false);
          }
          else if(life == 0)
          {
            yield return new WaitForSeconds(2);

            life1_Image.SetActive(false);
          }
          else if(life == 3)
          {
            yield return new WaitForSeconds(2);

            life4_Image.SetActive(false);
          }
        }

    IEnumerator FirstYouLose() // 첫 도전때 Lose
    {
        // Stops the music, the tutorial dialogue and any queued dialogue sentences before the
        // first-challenge lose line plays. The curtains then close after five seconds of scaled
        // time, and this wait pauses while timeScale is 0.
        SoundManager.instance.soundManagerAudio.Stop();

        PerformanceManager.instance.tutorial_Dialogue.StopDialogue();

        DialogueManager.instance.sentences.Clear();

        firstYouLose_Dialogue.TriggerDialogue();

        yield return new WaitForSeconds(5f);

        PerformanceManager.instance.CurtainsClose();
    }

    /// <summary>
    /// Ends a round. The music and every running dialogue are silenced so that only the chosen lose
    /// line is heard, then the curtains close after seven seconds of scaled time.
    /// </summary>
    IEnumerator YouLose()
    {
        SoundManager.instance.soundManagerAudio.Stop();

        PerformanceManager.instance.challengeCount2_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount3_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount4_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount5_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount10_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount30_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount50_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount100_Dialogue.StopDialogue();

        PerformanceManager.instance.challengeCount5Over1_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount5Over2_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount5Over3_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount5Over4_Dialogue.StopDialogue();
        PerformanceManager.instance.challengeCount5Over5_Dialogue.StopDialogue();

        // The heartbroken line from an earlier miss is cut as well.
        HeartBroken_Dialogue.StopDialogue();

        // Asks PerformanceManager to stop its RandomDialogue coroutine by name, then stops each
        // random text dialogue one by one.
        PerformanceManager.instance.StopCoroutine("RandomDialogue");
        PerformanceManager.instance.randomText1.StopDialogue();
        PerformanceManager.instance.randomText2.StopDialogue();
        PerformanceManager.instance.randomText3.StopDialogue();
        PerformanceManager.instance.randomText4.StopDialogue();
        PerformanceManager.instance.randomText5.StopDialogue();
        PerformanceManager.instance.randomText6.StopDialogue();
        PerformanceManager.instance.randomText7.StopDialogue();
        PerformanceManager.instance.randomText8.StopDialogue();
        PerformanceManager.instance.randomText9.StopDialogue();
        PerformanceManager.instance.randomText10.StopDialogue();
        PerformanceManager.instance.randomText11.StopDialogue();

        // On the first challenge no lose line is picked. That case reaches YouLose only through
        // the all-lit path, because ClickMiss sends a first-challenge zero-life loss to
        // FirstYouLose.
        if(TitleManager.challengeCount != 1)
        {
            // The integer overload of Random.Range excludes its upper bound, so this gives 0 to 9
            // and each of the ten lines has an equal chance. For example, 0 plays YouLose_Dialogue
            // and 9 plays Lose9_Dialogue.
            switch (Random.Range(0,10))
            {
                case 0 :
                YouLose_Dialogue.TriggerDialogue();
                break;

                case 1 :
                Lose1_Dialogue.TriggerDialogue();
                break;

                case 2 :
                Lose2_Dialogue.TriggerDialogue();
                break;

                case 3 :
                Lose3_Dialogue.TriggerDialogue();
                break;

                case 4 :
                Lose4_Dialogue.TriggerDialogue();
                break;

                case 5 :
                Lose5_Dialogue.TriggerDialogue();
                break;

                case 6 :
                Lose6_Dialogue.TriggerDialogue();
                break;

                case 7 :
                Lose7_Dialogue.TriggerDialogue();
                break;

                case 8 :
                Lose8_Dialogue.TriggerDialogue();
                break;

                case 9 :
                Lose9_Dialogue.TriggerDialogue();
                break;
            }
        }

        // Scaled time: while the option panel holds timeScale at 0, this wait does not advance.
        yield return new WaitForSeconds(7f);

        PerformanceManager.instance.CurtainsClose();
    }

    /// <summary>
    /// Waits 12.3 seconds of scaled time, then starts the first track whose SoundManager flag is
    /// set. The random and numbered A options are checked before the N options. If no flag is set,
    /// no music starts; if several are set, only the earliest in this order plays.
    /// </summary>
    IEnumerator BgmStart()
    {
        yield return new WaitForSeconds(12.3f);
        if (SoundManager.aRandom)
        {
            SoundManager.instance.ArandomStart();
        }
        else if (SoundManager.a1bool)
        {
            SoundManager.instance.A1Start();
        }
        else if (SoundManager.a2bool)
        {
            SoundManager.instance.A2Start();
        }
        else if (SoundManager.a3bool)
        {
            SoundManager.instance.A3Start();
        }
        else if (SoundManager.a4bool)
        {
            SoundManager.instance.A4Start();
        }
        else if (SoundManager.a5bool)
        {
            SoundManager.instance.A5Start();
        }
        else if (SoundManager.a6bool)
        {
            SoundManager.instance.A6Start();
        }
        else if (SoundManager.a7bool)
        {
            SoundManager.instance.A7Start();
        }
        else if (SoundManager.nRandom)
        {
            SoundManager.instance.NrandomStart();
        }
        else if (SoundManager.n1bool)
        {
            SoundManager.instance.N1Start();
        }
        else if (SoundManager.n2bool)
        {
            SoundManager.instance.N2Start();
        }
        else if (SoundManager.n3bool)
        {
            SoundManager.instance.N3Start();
        }
        else if (SoundManager.n4bool)
        {
            SoundManager.instance.N4Start();
        }
        else if (SoundManager.n5bool)
        {
            SoundManager.instance.N5Start();
        }
        else if (SoundManager.n6bool)
        {
            SoundManager.instance.N6Start();
        }
        else if (SoundManager.n7bool)
        {
            SoundManager.instance.N7Start();
        }
    }

    /// <summary>
    /// Sets SoundManager.sound to 1 and makes SoundOn the visible toggle, matching what
    /// OptionPanelOn shows for a value of 1.
    /// </summary>
    public void SoundOffButton()
    {
        SoundManager.instance.sound = 1;
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
    }

    /// <summary>
    /// The reverse of SoundOffButton: sets the value to 0 and makes SoundOff the visible toggle.
    /// </summary>
    public void SoundOnButton()
    {
        SoundManager.instance.sound = 0;
        SoundOff.SetActive(true);
        SoundOn.SetActive(false);
    }

    /// <summary>
    /// Setting timeScale to 0 freezes every scaled-time wait above, and pausing the audio source
    /// keeps its playback position for Resume. The toggle is synced to the stored sound value each
    /// time the panel opens; a value other than 0 or 1 leaves both toggles as they were.
    /// </summary>
    public void OptionPanelOn()
    {
        Time.timeScale = 0f;

        SoundManager.instance.soundManagerAudio.Pause();

        OptionMenu.SetActive(true);

        if(SoundManager.instance.sound == 1)
        {
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }
        else if(SoundManager.instance.sound == 0)
        {
            SoundOff.SetActive(true);
            SoundOn.SetActive(false);
        }
    }

    /// <summary>
    /// Undoes OptionPanelOn: hides the menu, restores normal time, and continues the audio from
    /// where it was paused.
    /// </summary>
    public void Resume()
    {
        OptionMenu.SetActive(false);

        Time.timeScale = 1f;

        SoundManager.instance.soundManagerAudio.UnPause();
    }

    /// <summary>
    /// Three on/off cycles of 0.125 seconds each, 0.75 seconds in all, so the blinking stops
    /// halfway through the 1.5-second grace window. The visible step sets alpha to 100/255, about
    /// 0.39.
    /// </summary>
    IEnumerator GraceTimeFlash()
    {
        ShakePanel.color = new Color(255, 255, 255, 100 / 255f);
        yield return new WaitForSeconds(0.125f);
        ShakePanel.color = new Color(255, 255, 255, 0);
        yield return new WaitForSeconds(0.125f);
        ShakePanel.color = new Color(255, 255, 255, 100 / 255f);
        yield return new WaitForSeconds(0.125f);
        ShakePanel.color = new Color(255, 255, 255, 0);
        yield return new WaitForSeconds(0.125f);
        ShakePanel.color = new Color(255, 255, 255, 100 / 255f);
        yield return new WaitForSeconds(0.125f);
        ShakePanel.color = new Color(255, 255, 255, 0);
        yield return new WaitForSeconds(0.125f);
    }

    /// <summary>
    /// Application.Quit closes a built player. In the Unity editor it has no effect.
    /// </summary>
    public void GameExit()
    {
        Application.Quit();
    }
}
