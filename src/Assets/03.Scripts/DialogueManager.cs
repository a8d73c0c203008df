/*
 * Shows a DialogueTrigger's sentences one at a time in a Text, each for three seconds, and then
 * clears the text. Starting another trigger replaces the current dialogue. Ending a dialogue only
 * acts on the trigger now being shown, so a stop call from an older trigger leaves a newer
 * dialogue running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    public static DialogueManager instance;

    public Text dialogueText;
    public Queue<string> sentences = new Queue<string>();

    DialogueTrigger showingDialogue;

    void Awake()
    {
        if (instance != null)
        {
            return;
        }

        instance = this;
    }

    public void StartDialogue(DialogueTrigger dialogue) // 보여주던 대사는 새 대사로 바뀜
    {
        // Stops the previous display loop first, so two coroutines never dequeue from the same
        // queue.
        StopAllCoroutines();
        showingDialogue = dialogue;
        sentences.Clear();
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        StartCoroutine(DisplaySentences());
    }

    IEnumerator DisplaySentences()
    {
        while (sentences.Count > 0)
        {
            dialogueText.text = sentences.Dequeue();
            yield return new WaitForSeconds(3f);
        }
        EndDialogue(showingDialogue);
    }

    public void EndDialogue(DialogueTrigger dialogue) // 보여주고 있는 대사일 때만 멈춤
    {
        if (showingDialogue == dialogue)
        {
            StopAllCoroutines();
            sentences.Clear();
            dialogueText.text = "";
            showingDialogue = null;
        }
    }
}
