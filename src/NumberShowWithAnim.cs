/*
 * Shows a number in a Text and animates each change by counting from the shown value to the new
 * one over one second, playing a sound. A coroutine started on enable and stopped on disable
 * drives updates; the base DoUpdate ends at once, and subclasses override it to poll a value.
 * FreshFlag blocks new changes until the running count finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using DarkTonic.MasterAudio;

public class NumberShowWithAnim : MonoBehaviour
{
    public Text text;
    int money = 232;
    bool firstEnter = true;
    bool FreshFlag = true;
    Coroutine updateRoutine;
    // Use this for initialization
    void Start()
    {

    }
    public static class CoroutineUtil
    {
        /// <summary>
        /// Waits by real time, so it still advances when the time scale is zero.
        /// </summary>
        public static IEnumerator WaitForRealSeconds(float time)
        {
            float start = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < start + time)
            {
                yield return null;
            }
        }
    }
    public virtual void OnEnable()
    {
        StartUpdate();
    }

    public virtual void OnDisable()
    {
        StopUpdate();
    }
    public void StartUpdate()
    {
        updateRoutine = StartCoroutine(DoUpdate());
    }

    public void StopUpdate()
    {
        if (updateRoutine != null)
        {
            StopCoroutine(updateRoutine);
            updateRoutine = null;
        }
    }

    public virtual IEnumerator DoUpdate()
    {
        yield return null;
        yield break;
    }

    public void FreashCoins(int targetNumber)
    {
        if (!FreshFlag)
        { return; }
        if (firstEnter)
        {
            // The first call shows the value directly, without animation.
            text.text = targetNumber.ToString();
            money = targetNumber;
            firstEnter = false;
        }

        if (targetNumber != money)
        {
            FreshFlag = false;

            money = targetNumber;
            // The start value is parsed back from the displayed text, so the text must hold a
            // plain integer.
            int oldmoney = int.Parse(text.text);

            StartCoroutine(DoAnim(text, oldmoney, targetNumber, 1, () =>
            {
                FreshFlag = true;
            }));
            MasterAudio.PlaySound("GetReward");
            return;
        }

    }

    public IEnumerator DoAnim(Text numberText, int from, int to, float time = 2, System.Action callback = null)
    {
        float timer = 0;
        while (timer <= time)
        {

            if (TimeManager.scale == 0)
            {
                timer += Time.unscaledDeltaTime;
            }
            else
            {
                timer += Time.deltaTime;
            }


            // Example: from 100 to 200 over 1s, timer 0.25 shows 125; the line after the loop sets
            // the exact target.
            numberText.text = ((int)((from) + Mathf.Min(timer / time, 1) * (to - from))).ToString();
            yield return null;
        }

        numberText.text = to.ToString();

        if (callback != null)
            callback();

    }
}
