/*
 * Overlay that is shown while the DV item is in use. ShowDV sets visibility from
 * Knapsack.UserItem(ID), and each change raises OnDVEquip so listeners can re-check IsDV.
 */
using UnityEngine;
using System;

public class DVMask : MonoBehaviour
{
    public static DVMask Instance;

    public event Action OnDVEquip;

    public int ID;

    private void Awake()
    {
        Instance = this;

        // Instance is set first, so the overlay can be found while it starts hidden.
        gameObject.SetActive(false);
    }

    public void ShowDV()
    {
        if(Knapsack.Instance.UserItem(ID))
        {
            gameObject.SetActive(true);
            if(OnDVEquip != null)
            {
                OnDVEquip();
            }
        }
        else
        {
            gameObject.SetActive(false);
            if(OnDVEquip != null)
            {
                OnDVEquip();
            }
        }
    }

    public bool IsDV()
    {
        // The equipped state is the object's own active flag.
        return gameObject.activeSelf;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
        if(OnDVEquip != null)
        {
            OnDVEquip();
        }
    }
}
