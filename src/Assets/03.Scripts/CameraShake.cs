/*
 * Plays camera shake animations by firing Animator triggers; the first instance to wake becomes
 * the shared instance, and later instances are ignored.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static CameraShake instance;

    public Animator cameraAnimator;

    void Awake()
    {
        if (instance != null)
        {
            return;
        }

        instance = this;
    }

    public void StartShake() // 클릭 미스
    {
        cameraAnimator.SetTrigger("Shake");
    }

    public void AngryClickShake() // 격앙된 클릭
    {
        cameraAnimator.SetTrigger("AngryClickShake");
    }
}
