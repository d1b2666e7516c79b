// Stand-in for the DOTween plug-in (DG.Tweening): the two tweens the game starts, moved frame by
// frame by the Engine until done or until their transform is destroyed.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public class Tweener
    {
        internal int loops = 1;
        internal LoopType loopType;

        public Tweener SetLoops(int loops, LoopType loopType)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.rotation.eulerAngles;
            // Euler angles are interpolated as plain numbers here, whereas DOTween's default
            // rotate mode takes the shortest way round.
            return Run(target, duration, p => target.rotation = Quaternion.Euler(Vector3.Lerp(from, endValue, p)));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            return Run(target, duration, p => target.localScale = Vector3.Lerp(from, new Vector3(endValue, endValue, endValue), p));
        }

        static Tweener Run(Transform target, float duration, Action<float> apply)
        {
            Tweener tweener = new Tweener();
            float elapsed = 0;
            Engine.tweens.Add(() =>
            {
                if (target == null) return false;
                elapsed += Time.deltaTime;
                float k = Math.Min(elapsed / duration, tweener.loops);
                int loop = Math.Min((int)k, tweener.loops - 1);
                float p = k - loop;
                // Progress is applied linearly here, whereas DOTween eases with OutQuad by
                // default.
                apply(tweener.loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - p : p);
                return k < tweener.loops;
            });
            return tweener;
        }
    }
}
