/*
 * Four-digit lock. Each wheel button advances its digit 0–9 with wrap-around. CheckWin compares
 * the digits with rightNumArray and opens on a match, saving and showing an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class CodeBox : BaseTrigger
{
    public Text[] textList;
    public AudioClip clickClip;

    private int[] numList = new int[4];
    [SerializeField]
    private int[] rightNumArray = new int[4];

    void Awake()
    {
        if(GameManager.save)
        {
            Load();
        }
    }

    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(this.Clip);
        BaseOpen();
        Save();
		AdmobInterface.instance.ShowInterstitialIE ();
    }

    public void OnNumClick(int i)
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // The digit is read from the label, so the label must hold an integer. numList changes
        // only on clicks: a label "0" becomes 1 after one click and 0 again after its tenth.
        int num = int.Parse(textList[i].text);
        num++;
        if(num == 10)
        {
            num = 0;
        }

        numList[i] = num;
        textList[i].text = num.ToString();
    }

    public void CheckWin()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // Only the first four entries are compared.
        if(numList[0] == rightNumArray[0] && numList[1] == rightNumArray[1] && numList[2] == rightNumArray[2] && numList[3] == rightNumArray[3])
        {
            OnOpen();
        }
    }
}
