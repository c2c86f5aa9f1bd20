// Stand-in for DOTween: Ease.Linear, Transform.DOMove and SetEase, each move running over its duration
// on the clock of the Unity stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening.Plugins.Options { }

namespace DG.Tweening
{
    public enum Ease { Linear }

    public class Tween { }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration)
        {
            PlayerLoop.Run(Move(target, endValue, duration));
            return new Tween();
        }

        static IEnumerator Move(Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            long begin = PlayerLoop.time;
            float done = 0;
            while (done < 1)
            {
                done = Math.Min(1, (PlayerLoop.time - begin) / (duration * 1000));
                target.position = start + (endValue - start) * done;
                yield return null;
            }
        }

        // Linear, the only ease, is the one that every move follows.
        public static Tween SetEase(this Tween tween, Ease ease) => tween;
    }
}
