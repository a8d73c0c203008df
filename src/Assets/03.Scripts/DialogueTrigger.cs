/*
 * Hands its sentences to the shared DialogueManager instance to start showing them or stop showing
 * them.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public string[] sentences;

    public void TriggerDialogue()
    {
        DialogueManager.instance.StartDialogue(this);
    }

    public void StopDialogue()
    {
        DialogueManager.instance.EndDialogue(this);
    }
}
