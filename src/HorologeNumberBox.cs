/*
 * Clock-and-dial lock. The hour and minute hands each turn 30° per click and count 1–12, and four
 * digit wheels cycle through 0–1, 0–9, 0–3 and 0–9. Every click starts Check, which waits 1 s and
 * opens when the hands and digits all match, then saves and shows an interstitial. restTime counts
 * down each frame; it limits hand clicks to one per 0.25 s and is raised to 2 s on success.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class HorologeNumberBox : BaseTrigger
{
    public AudioClip clickClip;
    public Transform hour;
    public Transform minute;

    public int hourNum;
    public int minuteNum;

    public int rightHour;
    public int rightMinute;

    public int[] numArray;
    public int[] rightNumArray;


    public Text[] textArray;

    /// <summary>
    /// Starting at 0.25 also ignores hand clicks during the first quarter second.
    /// </summary>
    public float restTime = 0.25f;

    /// <summary>
    /// Set during the 1 s wait before opening; the digit wheels drop clicks while it is set.
    /// </summary>
    bool isOpening;

    void Awake()
    {
        if(GameManager.save)
        {
            Load();
        }
    }

    void Update()
    {
        restTime -= Time.deltaTime;
    }

    public void OnClickHour()
    {
        if(restTime > 0) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);

        // Twelve clicks of −30° make a full turn, matching the 1–12 counter.
        hour.DORotate(hour.rotation.eulerAngles + new Vector3(0, 0, -30f), 0.2f);

        restTime = 0.25f;

        hourNum++;
        // Wraps 12 back to 1; the count never reaches 0, so a rightHour of 0 cannot match.
        if(hourNum == 13)
        {
            hourNum = 1;
        }

        StartCoroutine(Check());
    }

    public void OnClickMinute()
    {
        if(restTime > 0) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);

        minute.DORotate(minute.rotation.eulerAngles + new Vector3(0, 0, -30f), 0.2f);

        restTime = 0.25f;

        minuteNum++;
        if(minuteNum == 13)
        {
            minuteNum = 1;
        }

        StartCoroutine(Check());
    }

    public void OnClickNum0()
    {
        if(isOpening) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[0]++;
        // Modulo 2, so this wheel goes 0 → 1 → 0.
        numArray[0] = numArray[0] % 2;
        textArray[0].text = numArray[0].ToString();

        StartCoroutine(Check());
    }

    public void OnClickNum1()
    {
        if(isOpening) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[1]++;
        numArray[1] = numArray[1] % 10;
        textArray[1].text = numArray[1].ToString();

        StartCoroutine(Check());
    }

    public void OnClickNum2()
    {
        if(isOpening) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[2]++;
        // Modulo 4: 3 wraps to 0.
        numArray[2] = numArray[2] % 4;
        textArray[2].text = numArray[2].ToString();

        StartCoroutine(Check());
    }

    public void OnClickNum3()
    {
        if(isOpening) { return; }

        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[3]++;
        numArray[3] = numArray[3] % 10;
        textArray[3].text = numArray[3].ToString();

        StartCoroutine(Check());
    }

    protected override void OnOpen()
    {
        Save();
        BaseOpen();
        AudioManager.Instance.GetPlayByAudioClip(Clip);
		AdmobInterface.instance.ShowInterstitialIE ();
    }

    IEnumerator Check()
    {
        bool isok = true;
        // The loop runs over numArray's length, so rightNumArray must be at least that long.
        for(int i = 0; i < numArray.Length; i++)
        {
            if(numArray[i] != rightNumArray[i])
            {
                isok = false;
                break;
            }
        }

        if(hourNum == rightHour && minuteNum == rightMinute && isok)
        {
            // restTime 2 blocks hand clicks through the wait and for a second after it, while
            // isOpening blocks the digit wheels for the 1 s wait only.
            restTime = 2f;
            isOpening = true;
            yield return new WaitForSeconds(1f);
            isOpening = false;
            OnOpen();
        }
    }
}
