/*
 * Click gives item 1008 once water has arrived and the knapsack consumes the item with this
 * trigger's ID.
 */
using UnityEngine;

public class BathtubTrigger : BaseTrigger
{
    private bool haswater;

    void Start () {
    }

    protected override void OnClick()
    {
        if (haswater && Knapsack.Instance.UserAndDestory(this.ID))
        {
            Knapsack.Instance.GetItemByID(1008);
            AudioManager.Instance.GetPlayByAudioClip(this.Clip);
        }       
    }

    public void GetWater()
    {
        // Water counts only if this object is active when GetWater is called.
        if (this.gameObject.activeSelf)
        {
            haswater = true;
        }
    }

}
