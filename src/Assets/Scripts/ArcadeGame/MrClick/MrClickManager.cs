using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MrClickManager : MonoBehaviour
{
    public static MrClickManager instance = null;
    public DialogueTrigger angryClick_Dialogue;
    public DialogueTrigger nightmareStart_Dialogue;
    public DialogueTrigger nightmareModeClear_Dialogue;

    /// <summary>
    /// The first instance claims the static slot. A later one returns early and leaves the slot
    /// pointing at the first.
    /// </summary>
    private void Awake()
    {
        if(instance != null)
        {
            return;
        }
        instance = this;
    }

    void Start()
    {
        // All three fields must be assigned in the Inspector, because an unassigned one throws
        // here. GetComponent returns the first DialogueTrigger on that object.
        angryClick_Dialogue = angryClick_Dialogue.GetComponent <DialogueTrigger>();
        nightmareStart_Dialogue = nightmareStart_Dialogue.GetComponent<DialogueTrigger>();
        nightmareModeClear_Dialogue = nightmareModeClear_Dialogue.GetComponent<DialogueTrigger>();
    }

    /// <summary>
    /// This ends every coroutine on this component. That includes AngryClick or NightmareModeClear
    /// if one is partway through, and the buttons stay in whatever state that sequence had reached.
    /// </summary>
    public void StopRush()
    {
        StopAllCoroutines();
    }


    // 1番生存者の連打 //

    public void A1RushCall()
    {
        // This starts the 184 s A1 schedule. Each timer below counts from this call, not from the
        // one before it, so every delay is an absolute time within the pattern.
        StartCoroutine("A1Rush");
        StartCoroutine(A1RushTwelveSeconds());
        StartCoroutine(A1RushThirtySevenSeconds());
        StartCoroutine(A1RushOneMinuteOneSecond());
        StartCoroutine(A1RushOneMinuteFourtySevenSeconds());
        StartCoroutine(A1RushTwoMinuteTwelveSeconds());
        StartCoroutine(A1RushTwoMinuteThirtyTwoSeconds());
        StartCoroutine(A1RushTwoMinuteThirtyFiveSeconds());
        StartCoroutine(A1RushThreeMinuteFourSeconds());
    }

    // 1. ランダムコール
    private IEnumerator A1Rush()
    {
        // Random.Range with int arguments excludes the upper bound, so this picks 0 to 7. Each of
        // buttons 1, 3, 6, 8, 9, 11, 14 and 16 is equally likely. One hit every 0.65 s is about
        // 1.5 hits a second.
        switch (Random.Range(0, 8))
        {
            case 0:
                GameManager.btn1_life++;
                break;
            case 1:
                GameManager.btn3_life++;
                break;
            case 2:
                GameManager.btn6_life++;
                break;
            case 3:
                GameManager.btn8_life++;
                break;
            case 4:
                GameManager.btn9_life++;
                break;
            case 5:
                GameManager.btn11_life++;
                break;
            case 6:
                GameManager.btn14_life++;
                break;
            case 7:
                GameManager.btn16_life++;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.65f);
        // Each pass ends by starting a new coroutine under the same name, which keeps
        // StopCoroutine("A1Rush") able to end the loop. Another StartCoroutine("A1Rush") while
        // this loop runs adds a second loop beside it; it does not replace the first. The other
        // self-restarting loops follow the same rule.
        StartCoroutine("A1Rush");
    }
    // 2. 12.4秒後
    private IEnumerator A1RushTwelveSeconds()
    {
        yield return new WaitForSeconds(12.4f);
        StartCoroutine("A1Rush6");
        StartCoroutine("A1Rush2");
    }
    private IEnumerator A1Rush2()
    {
        // This draws from buttons 2, 4, 5, 7, 10, 12, 13 and 15, the complement of A1Rush's set.
        // Together the two loops reach all 16 buttons.
        switch (Random.Range(0, 8))
        {
            case 0:
                GameManager.btn2_life++;
                break;
            case 1:
                GameManager.btn4_life++;
                break;
            case 2:
                GameManager.btn5_life++;
                break;
            case 3:
                GameManager.btn7_life++;
                break;
            case 4:
                GameManager.btn10_life++;
                break;
            case 5:
                GameManager.btn12_life++;
                break;
            case 6:
                GameManager.btn13_life++;
                break;
            case 7:
                GameManager.btn15_life++;
                break;
            case 8:
                GameManager.btn15_life++;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.65f);
        StartCoroutine("A1Rush2");
    }
    // 3. 37.5秒後
    private IEnumerator A1RushThirtySevenSeconds()
    {
        yield return new WaitForSeconds(37.5f);
        StopCoroutine("A1Rush");
        StopCoroutine("A1Rush2");
        StartCoroutine("A1Rush3");
    }
    // 4. 61秒後
    private IEnumerator A1RushOneMinuteOneSecond()
    {
        yield return new WaitForSeconds(61);
        // A1Rush3 is still running, so from 61 s the random loop and the 3.2 s sweep overlap until
        // 107.5 s.
        StartCoroutine("A1Rush");
    }
    private IEnumerator A1Rush3()
    {
        // This picks one of two fixed sweeps of 11 hits. Eight hits are 0.35 s apart and three are
        // 0.1 s apart, and with the 0.1 s pause below each pass takes 3.2 s.
        switch (Random.Range(0, 2))
        {
            case 0:
                GameManager.btn1_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn3_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn6_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn8_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn9_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn11_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn14_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn16_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn14_life++;
                yield return new WaitForSeconds(0.1f);
                GameManager.btn11_life++;
                yield return new WaitForSeconds(0.1f);
                GameManager.btn8_life++;
                yield return new WaitForSeconds(0.1f);
                break;
            case 1:
                GameManager.btn2_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn4_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn5_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn7_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn10_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn12_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn13_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn15_life++;
                yield return new WaitForSeconds(0.35f);
                GameManager.btn15_life++;
                yield return new WaitForSeconds(0.1f);
                GameManager.btn10_life++;
                yield return new WaitForSeconds(0.1f);
                GameManager.btn5_life++;
                yield return new WaitForSeconds(0.1f);
                break;
        }
        yield return new WaitForSeconds(0.1f);
        StartCoroutine("A1Rush3");
    }
    // 5. 107.5秒後リセット
    private IEnumerator A1RushOneMinuteFourtySevenSeconds()
    {
        yield return new WaitForSeconds(107.5f);
        // A1Rush6 is not in this list, so it keeps adding to the counters through the reset below.
        // Only the random loops and the sweep stop here.
        StopCoroutine("A1Rush");
        StopCoroutine("A1Rush2");
        StopCoroutine("A1Rush3");
        GameManager.btn1_life = 0;
        GameManager.btn2_life = 0;
        GameManager.btn3_life = 0;
        GameManager.btn4_life = 0;
        GameManager.btn5_life = 0;
        GameManager.btn6_life = 0;
        GameManager.btn7_life = 0;
        GameManager.btn8_life = 0;
        GameManager.btn9_life = 0;
        GameManager.btn10_life = 0;
        GameManager.btn11_life = 0;
        GameManager.btn12_life = 0;
        GameManager.btn13_life = 0;
        GameManager.btn14_life = 0;
        GameManager.btn15_life = 0;
        GameManager.btn16_life = 0;
        // The board sits at zero for three seconds. A1Rush4 then starts at 110.5 s.
        yield return new WaitForSeconds(3);
        StartCoroutine("A1Rush4");
    }
    // 6. 132.4秒後
    private IEnumerator A1RushTwoMinuteTwelveSeconds()
    {
        yield return new WaitForSeconds(132.4f);
        StartCoroutine("A1Rush5");
    }
    private IEnumerator A1Rush4()
    {
        // Same buttons as A1Rush at a 0.55 s step, about 1.8 hits a second.
        switch (Random.Range(0, 8))
        {
            case 0:
                GameManager.btn1_life++;
                break;
            case 1:
                GameManager.btn3_life++;
                break;
            case 2:
                GameManager.btn6_life++;
                break;
            case 3:
                GameManager.btn8_life++;
                break;
            case 4:
                GameManager.btn9_life++;
                break;
            case 5:
                GameManager.btn11_life++;
                break;
            case 6:
                GameManager.btn14_life++;
                break;
            case 7:
                GameManager.btn16_life++;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.55f);
        StartCoroutine("A1Rush4");
    }
    private IEnumerator A1Rush5()
    {
        // Same buttons as A1Rush2 at a 0.55 s step.
        switch (Random.Range(0, 8))
        {
            case 0:
                GameManager.btn2_life++;
                break;
            case 1:
                GameManager.btn4_life++;
                break;
            case 2:
                GameManager.btn5_life++;
                break;
            case 3:
                GameManager.btn7_life++;
                break;
            case 4:
                GameManager.btn10_life++;
                break;
            case 5:
                GameManager.btn12_life++;
                break;
            case 6:
                GameManager.btn13_life++;
                break;
            case 7:
                GameManager.btn15_life++;
                break;
            case 8:
                GameManager.btn15_life++;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.55f);
        StartCoroutine("A1Rush5");
    }
    // 7. 対称ボタン反復
    private IEnumerator A1Rush6()
    {
        // This hits the pairs 1/16, 2/15, 3/14 and 4/13. Four 0.5 s steps plus a 2 s rest make a 4
        // s cycle with 8 hits.
        GameManager.btn1_life++;
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn2_life++;
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn3_life++;
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn4_life++;
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(2);
        StartCoroutine("A1Rush6");
    }
    // 8. 152.4秒後 対角線着弾
    private IEnumerator A1RushTwoMinuteThirtyTwoSeconds()
    {
        // A single run with no loop. Buttons 1, 6, 11 and 16 are hit 0.2 s apart, 0.8 s in all.
        yield return new WaitForSeconds(152.4f);
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.2f);
    }
    private IEnumerator A1RushTwoMinuteThirtyFiveSeconds()
    {
        yield return new WaitForSeconds(155.4f);
        // A1Rush6 from 12.4 s is never stopped before this point. From 155.4 s two A1Rush6 loops
        // run side by side, out of phase.
        StartCoroutine("A1Rush6");
    }
    // 9. 3分4秒後禁止
    private IEnumerator A1RushThreeMinuteFourSeconds()
    {
        yield return new WaitForSeconds(184);
        // StopAllCoroutines has to run before AngryClick is started, or it would end AngryClick
        // too. It does not cut off the rest of this method, so the next line still runs once every
        // loop of the A1 pattern has ended.
        StopAllCoroutines();
        StartCoroutine(AngryClick());
    }


    // 2番生存者の連打 //

    public void A2RushCall()
    {
        // N7Rush runs from 0 s to 180 s.
        StartCoroutine("N7Rush");
        StartCoroutine(A2ThirtySeconds());
        StartCoroutine(A2OneMinute());
        StartCoroutine(A2TwoMinute());
        StartCoroutine(A2ThreeMinute());
    }

    // 1. 30秒後
    private IEnumerator A2ThirtySeconds()
    {
        yield return new WaitForSeconds(30);
        StartCoroutine("A1Rush");
        StartCoroutine("A1Rush2");
    }
    // 2. 1分後
    private IEnumerator A2OneMinute()
    {
        yield return new WaitForSeconds(60);
        // A1Rush from 30 s keeps running to the end. N1Rush joins it here.
        StopCoroutine("A1Rush2");
        StartCoroutine("N1Rush");
    }
    // 3. 2分後
    private IEnumerator A2TwoMinute()
    {
        yield return new WaitForSeconds(120);
        // N2Rush2's 5.8 s pass joins N7Rush, A1Rush and N1Rush for the last minute.
        StartCoroutine("N2Rush2");
    }
    // 4. 3分後禁止
    private IEnumerator A2ThreeMinute()
    {
        yield return new WaitForSeconds(180);
        // Same order rule as the other end timers. Stop first, then AngryClick, which is then the
        // only coroutine left on this component.
        StopAllCoroutines();
        StartCoroutine(AngryClick());
    }


    // 3番生存者の連打 //

    public void A3RushCall()
    {
        StartCoroutine("N1Rush");
        StartCoroutine(A3ThirtySeconds());
        StartCoroutine(A3SeventyFiveSeconds());
        StartCoroutine(A3135Seconds());
        StartCoroutine(A3ThreeMinute());
    }

    // 1. 30秒後
    private IEnumerator A3ThirtySeconds()
    {
        yield return new WaitForSeconds(30);
        // This is started from an IEnumerator, not by name, so StopCoroutine("N3Rush2") can never
        // end it. It runs until the StopAllCoroutines at 180 s.
        StartCoroutine(N3Rush2());
    }
    // 2. 75秒後
    private IEnumerator A3SeventyFiveSeconds()
    {
        yield return new WaitForSeconds(75);
        StartCoroutine("N4Rush");
    }
    // 3. 135秒後
    private IEnumerator A3135Seconds()
    {
        yield return new WaitForSeconds(135);
        StartCoroutine("A1Rush");
    }
    // 4. 3分後禁止
    private IEnumerator A3ThreeMinute()
    {
        yield return new WaitForSeconds(180);
        // Same order rule. This also ends N3Rush2, which was started by reference and so cannot be
        // ended by name.
        StopAllCoroutines();
        StartCoroutine(AngryClick());
    }


    // 4番生存者の連打 //

    public void A4RushCall()
    {
        StartCoroutine("N7Rush");
        StartCoroutine(A4TwentyEightSeconds());
        StartCoroutine(A4SixtyFourSeconds());
        StartCoroutine(A4120Seconds());
        StartCoroutine(A4ThreeMinute());
    }

    // 1. 28秒後
    private IEnumerator A4TwentyEightSeconds()
    {
        yield return new WaitForSeconds(28);
        // A1Rush5 joins N7Rush from 28 s.
        StartCoroutine("A1Rush5");
    }
    // 2. 64秒後
    private IEnumerator A4SixtyFourSeconds()
    {
        yield return new WaitForSeconds(64);
        StartCoroutine("N1Rush2");
    }
    // 3. 120秒後
    private IEnumerator A4120Seconds()
    {
        yield return new WaitForSeconds(120);
        StartCoroutine("A1Rush6");
    }
    // 4. 3分後禁止
    private IEnumerator A4ThreeMinute()
    {
        yield return new WaitForSeconds(180);
        // Same order rule. Stop first, then start AngryClick.
        StopAllCoroutines();
        StartCoroutine(AngryClick());
    }


    // 6番生存者の連打 //

    public void A6RushCall()
    {
        StartCoroutine(A6ThreeMinute());
        StartCoroutine(A6NinetySeconds());
        StartCoroutine("A1Rush6");
        StartCoroutine("A1Rush");
        StartCoroutine("A1Rush2");
    }

    // 1. 90秒後
    private IEnumerator A6NinetySeconds()
    {
        yield return new WaitForSeconds(90);
        StopCoroutine("A1Rush");
        StopCoroutine("A1Rush2");
        StartCoroutine("N7Rush");
        StartCoroutine("A1Rush4");
        StartCoroutine("A1Rush5");
        // A1Rush6 from 0 s is still running, so this adds a second loop beside it.
        StartCoroutine("A1Rush6");
    }
    // 4. 3分後禁止
    private IEnumerator A6ThreeMinute()
    {
        yield return new WaitForSeconds(180);
        // Same order rule. This also ends both A1Rush6 loops, the one started at 0 s and the one
        // started at 90 s.
        StopAllCoroutines();
        StartCoroutine(AngryClick());
    }


    // 分禁モード -> 激昂したクリック //

    private IEnumerator AngryClick()
    {
        // normalClear is set and the music stopped before the first wait, so both hold even if the
        // sequence is stopped later. Timeline: 1 s, a 1.5 s button cascade, 7 s of dialogue, 4 s
        // of eye effect, 7 s of dialogue, then a 1.5 s cascade. That is about 22 s before the
        // timer restarts.
        GameManager.instance.normalClear = 1;
        SoundManager.instance.soundManagerAudio.Stop();

        // 激昂したクリック前の設定
        PerformanceManager.instance.mrClickAnimationStop();
        yield return new WaitForSeconds(1);
        CameraShake.instance.AngryClickShake();
        GameManager.instance.Btn1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn3.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn4.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn5.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn6.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn7.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn8.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn9.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn10.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn11.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn12.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn13.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn14.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn15.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn16.SetActive(false);
        // Counters are zeroed only after the last button is hidden, about 2.5 s in.
        GameManager.btn1_life = 0;
        GameManager.btn2_life = 0;
        GameManager.btn3_life = 0;
        GameManager.btn4_life = 0;
        GameManager.btn5_life = 0;
        GameManager.btn6_life = 0;
        GameManager.btn7_life = 0;
        GameManager.btn8_life = 0;
        GameManager.btn9_life = 0;
        GameManager.btn10_life = 0;
        GameManager.btn11_life = 0;
        GameManager.btn12_life = 0;
        GameManager.btn13_life = 0;
        GameManager.btn14_life = 0;
        GameManager.btn15_life = 0;
        GameManager.btn16_life = 0;
        angryClick_Dialogue.TriggerDialogue();
        yield return new WaitForSeconds(7f);
        
        // 激昂したクリック
        GameManager.instance.nightmareEffectCanvas.SetActive(true);
        yield return new WaitForSeconds(3f);
        GameManager.instance.nightmareEffectCanvas.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance.eyeLightEffect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance.leftLightEye.SetActive(true);
        GameManager.instance.rightLightEye.SetActive(true);
        GameManager.instance.eyeLightEffect.SetActive(false);

        // 激昂したクリック後
        GameManager.life = 3;
        GameManager.instance.life1_Image.SetActive(true);
        GameManager.instance.life2_Image.SetActive(true);
        GameManager.instance.life3_Image.SetActive(true);
        GameManager.instance.life1_state = true;
        GameManager.instance.life2_state = true;
        GameManager.instance.life3_state = true;
        nightmareStart_Dialogue.TriggerDialogue();
        yield return new WaitForSeconds(7f);
        GameManager.instance.Btn1.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn3.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn4.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn5.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn6.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn7.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn8.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn9.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn10.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn11.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn12.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn13.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn14.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn15.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn16.SetActive(true);
        // Music and the timer start only once all 16 buttons are active again.
        SoundManager.instance.NrandomStart();
        Timer.instance.InitializeTimer();

        // ★毎回MRクリックのアニメーションを起動する
        PerformanceManager.instance.mrClickAnimationBool = false;
        PerformanceManager.instance.MRClickAnimation();
    }


    // 悪夢モードの初演出 //

    public void NightmareModeON(){
        StartCoroutine(NightmareModeStart());
    }

    private IEnumerator NightmareModeStart(){
        // Same visual as the middle of AngryClick: 3 s of effect canvas, 0.5 s gap, 0.5 s of eye
        // glow, then both eyes stay on. 4 s in all.
        GameManager.instance.nightmareEffectCanvas.SetActive(true);
        yield return new WaitForSeconds(3f);
        GameManager.instance.nightmareEffectCanvas.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance.eyeLightEffect.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GameManager.instance.leftLightEye.SetActive(true);
        GameManager.instance.rightLightEye.SetActive(true);
        GameManager.instance.eyeLightEffect.SetActive(false);
    }

    // 1番悪夢生存者の連打 //

    public void N1RushCall(){
        // All timers count from this call. The loop changes at 10, 19, 30, 50, 70, 80 and 90 s,
        // and the pattern ends at 120 s.
        StartCoroutine("N1Rush");
        StartCoroutine(N1TenSeconds());
        StartCoroutine(N1TwoMinute());
        StartCoroutine(N1NineteenSeconds());
        StartCoroutine(N1ThirtySeconds());
        StartCoroutine(N1FiftySeconds());
        StartCoroutine(N1SeventySeconds());
        StartCoroutine(N1EightySeconds());
        StartCoroutine(N1NinetySeconds());
    }

    // 1. 00
    private IEnumerator N1Rush(){
        // 16 hits at 0.4 s, odd buttons first and then even, 6.4 s per pass.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.4f);
        StartCoroutine("N1Rush");
    }
    private IEnumerator N1Rush2(){
        // Even buttons in swapped pairs. 8 × 0.4 s gives 3.2 s per pass.
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.4f);
        StartCoroutine("N1Rush2");
    }
    // 2. 10秒後
    private IEnumerator N1TenSeconds()
    {
        yield return new WaitForSeconds(10);
        StartCoroutine("N1Rush2");
    }
    private IEnumerator N1Rush3(){
        // Button 3 is hit twice. Each pass takes 0.3 + 3 × 0.4 + 1 = 2.5 s.
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(1f);
        StartCoroutine("N1Rush3");
    }
    // 3. 19秒後
    private IEnumerator N1NineteenSeconds()
    {
        yield return new WaitForSeconds(19);
        StopCoroutine("N1Rush2");
        StartCoroutine("N1Rush3");
    }
    private IEnumerator N1Rush4(){
        // Steps alternate between 0.3 s and 0.4 s. Each button is hit once, and 8 × 0.7 gives 5.6
        // s per pass.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.4f);
        StartCoroutine("N1Rush4");
    }
    // 4. 30秒後
    private IEnumerator N1ThirtySeconds()
    {
        yield return new WaitForSeconds(30);
        StopCoroutine("N1Rush3");
        // N1Rush has run since 0 s and ends here together with N1Rush3.
        StopCoroutine("N1Rush");
        StartCoroutine("N1Rush4");
    }
    // 5. 50秒後
    private IEnumerator N1FiftySeconds()
    {
        // From here until N1Rush2 restarts at 70 s, no loop in this pattern adds to any counter.
        yield return new WaitForSeconds(50);
        StopCoroutine("N1Rush4");
    }
    // 6. 70秒後
    private IEnumerator N1SeventySeconds()
    {
        yield return new WaitForSeconds(70);
        StartCoroutine("N1Rush2");
    }
    // 7. 80秒後
    private IEnumerator N1EightySeconds()
    {
        yield return new WaitForSeconds(80);
        StopCoroutine("N1Rush2");
        StartCoroutine("N1Rush4");
    }
    // 8. 90秒後
    private IEnumerator N1NinetySeconds()
    {
        yield return new WaitForSeconds(90);
        StopCoroutine("N1Rush4");
        // N1Rush3 runs from here to the end at 120 s.
        StartCoroutine("N1Rush3");
    }
    // 9. 120秒後禁止
    private IEnumerator N1TwoMinute(){
        yield return new WaitForSeconds(120);
        // Stop everything first, then start NightmareModeClear. In the other order the clear
        // sequence would be stopped as soon as it began.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 2番悪夢生存者の連打 //

    public void N2RushCall(){
        StartCoroutine("N2Rush");
        StartCoroutine(N2TwoSeconds());
        StartCoroutine(N2TwelveSeconds());
        StartCoroutine(N2TwentyThreeSeconds());
        StartCoroutine(N2ThirtyTwoSeconds());
        StartCoroutine(N2FourtySevenSeconds());
        StartCoroutine(N2FiftySevenSeconds());
        StartCoroutine(N2FiftyNineSeconds());
        StartCoroutine(N2SeventySeconds());
        StartCoroutine(N2EightyThreeSeconds());
        StartCoroutine(N2NinetyFourSeconds());
        StartCoroutine(N2OneMinuteFiftyFiveSeconds());
    }

    // 1. 00
    private IEnumerator N2Rush(){
        // One pass of 2.4 s: three groups of 0.1 + 0.1 + 0.4, then 4 × 0.15. It does not restart
        // itself, so each start plays it once.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.15f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.15f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.15f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.15f);
    }
    private IEnumerator N2TwoSeconds()
    {
        // A1Rush joins at 2.5 s, right after N2Rush's 2.4 s pass.
        yield return new WaitForSeconds(2.5f);
        StartCoroutine("A1Rush");
    }
    private IEnumerator N2Rush2(){
        // 16 hits with 3.8 s of steps plus a 2 s rest, 5.8 s per pass. Buttons 7 and 10 are hit
        // twice.
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(2);
        StartCoroutine("N2Rush2");
    }
    // 2. 12秒後
    private IEnumerator N2TwelveSeconds()
    {
        yield return new WaitForSeconds(12);
        StartCoroutine("N2Rush2");
    }
    // 3. 23.5秒後
    private IEnumerator N2TwentyThreeSeconds()
    {
        yield return new WaitForSeconds(23.5f);
        StopCoroutine("N2Rush2");
        StartCoroutine("N1Rush");
    }
    private IEnumerator N2Rush3(){
        // Five quick 0.1 s hits on buttons 2 and 3, six hits at 0.3 s, then a 1 s rest, 3.3 s per
        // pass.
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.1f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(1);
        StartCoroutine("N2Rush3");
    }
    // 4. 32秒後
    private IEnumerator N2ThirtyTwoSeconds()
    {
        // This replaces the N1Rush loop started at 23.5 s with N2Rush3.
        yield return new WaitForSeconds(32);
        StopCoroutine("N1Rush");
        StartCoroutine("N2Rush3");
    }
    // 5. 47秒後
    private IEnumerator N2FourtySevenSeconds()
    {
        yield return new WaitForSeconds(47);
        StopCoroutine("N2Rush");
        StartCoroutine("A1Rush2");
    }
    // 6. 57秒後
    private IEnumerator N2FiftySevenSeconds()
    {
        // N2Rush plays one more single pass here.
        yield return new WaitForSeconds(57);
        StopCoroutine("A1Rush");
        StopCoroutine("N2Rush3");
        StartCoroutine("N2Rush");
    }
    // 7. 59秒後
    private IEnumerator N2FiftyNineSeconds()
    {
        yield return new WaitForSeconds(59);
        StartCoroutine("N2Rush2");
    }
    // 8. 70秒後
    private IEnumerator N2SeventySeconds()
    {
        yield return new WaitForSeconds(70);
        StopCoroutine("N2Rush2");
    }
    // 9. 83秒後
    private IEnumerator N2EightyThreeSeconds()
    {
        yield return new WaitForSeconds(83);
        StopCoroutine("N2Rush3");
        // Stopping first leaves only one N2Rush3 loop if one is still running at 83 s.
        StartCoroutine("N2Rush3");
    }
    // 10. 94秒後
    private IEnumerator N2NinetyFourSeconds()
    {
        yield return new WaitForSeconds(94);
        StartCoroutine("A1Rush5");
    }
    // 11. 115秒後禁止
    private IEnumerator N2OneMinuteFiftyFiveSeconds(){
        yield return new WaitForSeconds(115);
        // Same order rule as the other nightmare patterns, but this one ends at 115 s.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 3番悪夢生存者の連打 //

    public void N3RushCall(){
        // N3Rush is started by reference and restarts itself the same way, so only the
        // StopAllCoroutines in N3TwoMinute can end it. N3Rush2 and N3Rush4 follow the same rule.
        StartCoroutine(N3Rush());
        StartCoroutine(N3TenSeconds());
        StartCoroutine(N3TwentyOneSeconds());
        StartCoroutine(N3ThirtyFourSeconds());
        StartCoroutine(N3FourtyTwoSeconds());
        StartCoroutine(N3SixtyFourSeconds());
        StartCoroutine(N3EightyFiveSeconds());
        StartCoroutine(N3OneHundredSixSeconds());
        StartCoroutine(N3TwoMinute());
    }

    // 1. 00
    private IEnumerator N3Rush(){
        // Buttons 1 to 4 at 0.2 s, then a 0.5 s rest, 1.1 s per pass.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.5f);
        // Restarting by reference keeps every new pass out of reach of StopCoroutine by name.
        StartCoroutine(N3Rush());
    }
    // 2. 10秒後
    private IEnumerator N3TenSeconds()
    {
        yield return new WaitForSeconds(10);
        // Started by reference, so this loop runs until 120 s.
        StartCoroutine(N3Rush2());
    }
    private IEnumerator N3Rush2(){
        // Buttons 5, 10 and 15, 0.9 s per pass.
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.3f);
        StartCoroutine(N3Rush2());
    }
    // 3. 21秒後
    private IEnumerator N3TwentyOneSeconds()
    {
        yield return new WaitForSeconds(21);
        StartCoroutine("N3Rush3");
    }
    private IEnumerator N3Rush3(){
        // 0.3 + 0.5 + 0.3 + 0.5 + 0.3 + 1.5 gives 3.4 s per pass.
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(1.5f);
        StartCoroutine("N3Rush3");
    }
    // 4. 34秒後
    private IEnumerator N3ThirtyFourSeconds()
    {
        yield return new WaitForSeconds(34);
        // Started by reference like N3Rush2. It hits button 13 once a second until 120 s.
        StartCoroutine(N3Rush4());
    }
    private IEnumerator N3Rush4(){
        GameManager.btn13_life++;
        yield return new WaitForSeconds(1f);
        StartCoroutine(N3Rush4());
    }
    // 5. 42秒後
    private IEnumerator N3FourtyTwoSeconds()
    {
        yield return new WaitForSeconds(42);
        StartCoroutine("N3Rush5");
    }
    private IEnumerator N3Rush5(){
        // 7 × 0.3 + 1 gives 3.1 s per pass over eight buttons.
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(1);
        StartCoroutine("N3Rush5");
    }
    // 6. 64秒後
    private IEnumerator N3SixtyFourSeconds()
    {
        yield return new WaitForSeconds(64);
        // After this only N3Rush, N3Rush2, N3Rush4 and the new N3Rush6 are running.
        StopCoroutine("N3Rush5");
        StopCoroutine("N3Rush3");
        StartCoroutine("N3Rush6");
    }
    private IEnumerator N3Rush6(){
        // One hit on button 12 each second. It is started by name so that N3EightyFiveSeconds can
        // stop it.
        GameManager.btn12_life++;
        yield return new WaitForSeconds(1);
        StartCoroutine("N3Rush6");
    }
    // 7. 85秒後
    private IEnumerator N3EightyFiveSeconds()
    {
        yield return new WaitForSeconds(85);
        StopCoroutine("N3Rush6");
        StartCoroutine("N3Rush3");
    }
    // 8. 106秒後
    private IEnumerator N3OneHundredSixSeconds()
    {
        yield return new WaitForSeconds(106);
        StartCoroutine("N3Rush5");
    }
    private IEnumerator N3TwoMinute(){
        yield return new WaitForSeconds(120);
        // Same order rule. This is the only point where N3Rush, N3Rush2 and N3Rush4 end, since
        // they were started by reference.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 4番悪夢生存者の連打 //

    public void N4RushCall(){
        StartCoroutine("A1Rush");
        StartCoroutine(N4NineSeconds());
        StartCoroutine(N4SixteenSeconds());
        StartCoroutine(N4ThirtySeconds());
        StartCoroutine(N4ThirtyTwoSeconds());
        StartCoroutine(N4FiftyTwoSeconds());
        StartCoroutine(N4SixtyTwoSeconds());
        StartCoroutine(N4SeventyThreeSeconds());
        StartCoroutine(N4EightyThreeSeconds());
        StartCoroutine(N4TwoMinute());
    }
    // 1. 9秒後
    private IEnumerator N4NineSeconds()
    {
        yield return new WaitForSeconds(9);
        StartCoroutine("A1Rush6");
    }
    // 2. 16秒後
    private IEnumerator N4SixteenSeconds()
    {
        yield return new WaitForSeconds(16);
        StartCoroutine("N4Rush");
    }
    private IEnumerator N4Rush(){
        // Button 5 twice, then 10, 7 and 12. Each pass takes 0.3 + 3 × 0.5 + 1 = 2.8 s.
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(1f);
        StartCoroutine("N4Rush");
    }
    // 3. 30秒後
    private IEnumerator N4ThirtySeconds()
    {
        yield return new WaitForSeconds(30);
        // Ends A1Rush6 from 9 s and A1Rush from 0 s. N4Rush from 16 s keeps running.
        StopCoroutine("A1Rush6");
        StopCoroutine("A1Rush");
        // Started by reference. It plays one pass of 16 hits at 0.3 s steps, 4.5 s in all, and
        // does not restart.
        StartCoroutine(N4Rush2());
    }
    private IEnumerator N4Rush2(){
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
    }
    // 4. 32秒後
    private IEnumerator N4ThirtyTwoSeconds()
    {
        yield return new WaitForSeconds(32);
        StartCoroutine("A1Rush4");
        StartCoroutine("A1Rush5");
    }
    // 5. 52秒後
    private IEnumerator N4FiftyTwoSeconds()
    {
        yield return new WaitForSeconds(52);
        // This ends the 20 s stretch of A1Rush4 and A1Rush5.
        StopCoroutine("A1Rush4");
        StopCoroutine("A1Rush5");
        StartCoroutine("N2Rush2");
    }
    // 6. 62秒後
    private IEnumerator N4SixtyTwoSeconds()
    {
        yield return new WaitForSeconds(62);
        // N4Rush has been running since 16 s, so this adds a second N4Rush loop beside the first
        // until 83 s.
        StartCoroutine("N4Rush");
    }
    // 7. 73秒後
    private IEnumerator N4SeventyThreeSeconds()
    {
        yield return new WaitForSeconds(73);
        StartCoroutine("A1Rush");
    }
    // 8. 83秒後
    private IEnumerator N4EightyThreeSeconds()
    {
        yield return new WaitForSeconds(83);
        StopCoroutine("A1Rush");
        StopCoroutine("N2Rush2");
        // Stopping by name ends every coroutine started under that name. This ends both N4Rush
        // loops, the one from 16 s and the one from 62 s.
        StopCoroutine("N4Rush");
        StartCoroutine("A1Rush4");
        StartCoroutine("A1Rush5");
    }
    // 9. 120秒後禁止
    private IEnumerator N4TwoMinute(){
        yield return new WaitForSeconds(120);
        // Same order rule. Stop first, then start NightmareModeClear.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 5番悪夢生存者の連打 //

    public void N5RushCall(){
        // Four random loops run from 0 s to 120 s, two at 0.55 s and two at 0.65 s. That is about
        // 1.8 × 2 + 1.5 × 2, close to 6.7 hits a second across the board.
        StartCoroutine("A1Rush4");
        StartCoroutine("A1Rush5");
        StartCoroutine(N5TwoMinute());
        StartCoroutine("A1Rush");
        StartCoroutine("A1Rush2");
    }
    // 1. 120秒後禁止
    private IEnumerator N5TwoMinute(){
        yield return new WaitForSeconds(120);
        // Same order rule. This ends all four random loops together.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 6番悪夢生存者の連打 //

    public void N6RushCall(){
        StartCoroutine(N6Rush());
        StartCoroutine(N6SeventeenSeconds());
        StartCoroutine(N6ThirtyOneSeconds());
        StartCoroutine(N6FourtyThreeSeconds());
        StartCoroutine(N6SeventySeconds());
        StartCoroutine(N6EightySeconds());
        StartCoroutine(N6EightySixSeconds());
        StartCoroutine(N6TwoMinute());
    }

    // 1. 00
    private IEnumerator N6Rush(){
        // One pass whose gaps shrink from 2 s to 0.3 s, 8.3 s in all. It hands over to N6Rush2 by
        // name so that N6SeventeenSeconds can stop it.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(2f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(1.5f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(1.1f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(.9f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(.7f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(.5f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(.4f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(.3f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(.3f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(.3f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(.3f);
        GameManager.btn16_life++;
        StartCoroutine("N6Rush2");
    }
    private IEnumerator N6Rush2(){
        // One pass with no restart. Twelve hits in a 0.5, 0.4, 0.3 s rhythm take 4.8 s.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn8_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.3f);
    }
    // 2. 17秒後
    private IEnumerator N6SeventeenSeconds()
    {
        yield return new WaitForSeconds(17);
        StopCoroutine("N6Rush2");
        // A1Rush runs from 17 s until 70 s.
        StartCoroutine("A1Rush");
    }
    // 3. 31秒後
    private IEnumerator N6ThirtyOneSeconds()
    {
        yield return new WaitForSeconds(31);
        StartCoroutine("A1Rush6");
    }
    // 4. 43秒後
    private IEnumerator N6FourtyThreeSeconds()
    {
        yield return new WaitForSeconds(43);
        StopCoroutine("A1Rush6");
        StartCoroutine("A1Rush2");
    }
    // 5. 70秒後
    private IEnumerator N6SeventySeconds()
    {
        yield return new WaitForSeconds(70);
        StopCoroutine("A1Rush");
        StopCoroutine("A1Rush2");
        StartCoroutine("N4Rush");
    }
    // 6. 80秒後
    private IEnumerator N6EightySeconds()
    {
        yield return new WaitForSeconds(80);
        // N3Rush3 runs for 6 s, from 80 s to 86 s.
        StartCoroutine("N3Rush3");
    }
    // 7. 86秒後
    private IEnumerator N6EightySixSeconds()
    {
        yield return new WaitForSeconds(86);
        StopCoroutine("N3Rush3");
        StopCoroutine("N4Rush");
        StartCoroutine("A1Rush4");
        StartCoroutine("A1Rush6");
    }
    // 8. 120秒後禁止
    private IEnumerator N6TwoMinute(){
        yield return new WaitForSeconds(120);
        // Same order rule. Stop first, then start NightmareModeClear.
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }


    // 7番悪夢生存者の連打 //

    public void N7RushCall(){
        StartCoroutine("N7Rush");
        StartCoroutine(N7FifteenSeconds());
        StartCoroutine(N7ThirtySeconds());
        StartCoroutine(N7FourtyFiveSeconds());
        StartCoroutine(N7SeventySevenSeconds());
        StartCoroutine(N7TwoMinuteTwoSeconds());
    }

    // 1. 2分後
    private IEnumerator N7TwoMinuteTwoSeconds(){
        // Ends at 122 s, two seconds later than the other nightmare patterns. The same order rule
        // applies below.
        yield return new WaitForSeconds(122);
        StopAllCoroutines();
        StartCoroutine(NightmareModeClear());
    }
    // 2. 15秒後
    private IEnumerator N7FifteenSeconds()
    {
        yield return new WaitForSeconds(15);
        StartCoroutine("A1Rush");
    }
    // 3. 30秒後
    private IEnumerator N7ThirtySeconds()
    {
        yield return new WaitForSeconds(30);
        // N7Rush has run since 0 s, so from 30 s two random loops run and the board takes about
        // two hits a second. The stop at 45 s ends both.
        StartCoroutine("N7Rush");
    }
    // 4. 45秒後
    private IEnumerator N7FourtyFiveSeconds()
    {
        yield return new WaitForSeconds(45);
        StopCoroutine("A1Rush");
        StopCoroutine("N7Rush");
        StartCoroutine("N7Rush2");
    }
    private IEnumerator N7Rush2(){
        // 25 hits with 8.8 s of steps per pass. Several buttons are hit twice.
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.8f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn3_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn9_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn14_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn15_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.6f);
        GameManager.btn2_life++;
        yield return new WaitForSeconds(0.4f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn5_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.2f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn12_life++;
        yield return new WaitForSeconds(0.5f);
        GameManager.btn1_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn4_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn13_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn16_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn6_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn7_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn10_life++;
        yield return new WaitForSeconds(0.3f);
        GameManager.btn11_life++;
        yield return new WaitForSeconds(0.3f);
        StartCoroutine("N7Rush2");
    }
    // 6. 77秒後
    private IEnumerator N7SeventySevenSeconds()
    {
        yield return new WaitForSeconds(77);
        StopCoroutine("N7Rush2");
        StartCoroutine("A1Rush5");
        StartCoroutine("A1Rush4");
    }


    // 悪夢モードクリア -> 激昂したクリック //

    private IEnumerator NightmareModeClear()
    {
        // Lives are reset to 3 right away. The buttons are hidden over 1.5 s, then the counters
        // are zeroed and the music stopped. The dialogue follows 0.5 s later and the curtains
        // close 9 s after that, 11 s in all.
        PerformanceManager.instance.mrClickAnimationStop();
        CameraShake.instance.AngryClickShake();
        GameManager.life = 3;
        GameManager.instance.Btn1.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn2.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn3.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn4.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn5.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn6.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn7.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn8.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn9.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn10.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn11.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn12.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn13.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn14.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn15.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        GameManager.instance.Btn16.SetActive(false);
        GameManager.btn1_life = 0;
        GameManager.btn2_life = 0;
        GameManager.btn3_life = 0;
        GameManager.btn4_life = 0;
        GameManager.btn5_life = 0;
        GameManager.btn6_life = 0;
        GameManager.btn7_life = 0;
        GameManager.btn8_life = 0;
        GameManager.btn9_life = 0;
        GameManager.btn10_life = 0;
        GameManager.btn11_life = 0;
        GameManager.btn12_life = 0;
        GameManager.btn13_life = 0;
        GameManager.btn14_life = 0;
        GameManager.btn15_life = 0;
        GameManager.btn16_life = 0;
        // nightmareClear is set only after the cascade, 1.5 s in. A stop during the cascade leaves
        // it unset.
        GameManager.instance.nightmareClear = 1;
        SoundManager.instance.soundManagerAudio.Stop();
        yield return new WaitForSeconds(0.5f);
        nightmareModeClear_Dialogue.TriggerDialogue();
        yield return new WaitForSeconds(9);
        PerformanceManager.instance.NightmareModeClearCurtainsClose();
    }

    // RushType

    // 1. BasicRush
    private IEnumerator N7Rush(){
        // Range 0 to 15 reaches all 16 buttons with equal chance, one hit a second.
        switch(Random.Range(0,16)){
            case 0:
                GameManager.btn1_life++;
                break;
            case 1:
                GameManager.btn2_life++;;
                break;
            case 2:
                GameManager.btn3_life++;
                break;
            case 3:
                GameManager.btn4_life++;
                break;
            case 4:
                GameManager.btn5_life++;
                break;
            case 5:
                GameManager.btn6_life++;
                break;
            case 6:
                GameManager.btn7_life++;
                break;
            case 7:
                GameManager.btn8_life++;
                break;
            case 8:
                GameManager.btn9_life++;
                break;
            case 9:
                GameManager.btn10_life++;
                break;
            case 10:
                GameManager.btn11_life++;
                break;
            case 11:
                GameManager.btn12_life++;
                break;
            case 12:
                GameManager.btn13_life++;
                break;
            case 13:
                GameManager.btn14_life++;
                break;
            case 14:
                GameManager.btn15_life++;
                break;
            case 15:
                GameManager.btn16_life++;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(1f);
        StartCoroutine("N7Rush");
    }
}
