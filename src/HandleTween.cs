using UnityEngine;
using DG.Tweening;

/// <summary>
/// Turns the door handle down and back when the door is tried without its key.
/// </summary>
public class HandleTween : MonoBehaviour
{
    public void DoRotate()
    {
        transform.DORotate(new Vector3(0, 0, -30f), 0.2f).SetLoops(2, LoopType.Yoyo);
    }
}
